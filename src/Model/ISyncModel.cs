using System.Collections.Generic;
using Unity.Reflect.Data;
using Unity.Reflect.Internal;

namespace Unity.Reflect.Model
{
    /// <summary>
    /// A model of the Sync hierarchy, identified by its id.
    /// </summary>
    public interface ISyncModel : ISyncModelInternal
    {
        SyncId Id { get; }
    }

    /// <summary>
    /// The conversion of a model to its message, and the keys of the models it refers to.
    /// </summary>
    public interface ISyncModelInternal
    {
        internal IData ToData();
        IEnumerable<PersistentKey> Dependencies { get; }
    }
}
