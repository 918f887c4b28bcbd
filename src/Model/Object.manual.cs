/*
 * Lets the received object, instance and prefab messages each turn into their public model by
 * handing themselves to that model's FromData.
 */
using Unity.Reflect.Internal;

namespace Unity.Reflect.Model
{
    internal sealed partial class ObjectData : IData, IDataToSyncModel
    {
        public ISyncModel ToSyncModel() => SyncObject.FromData(this);
    }

    internal sealed partial class ObjectDataInstance : IData, IDataToSyncModel
    {
        public ISyncModel ToSyncModel() => SyncObjectInstance.FromData(this);
    }

    internal sealed partial class PrefabData : IData, IDataToSyncModel
    {
        public ISyncModel ToSyncModel() => SyncPrefab.FromData(this);
    }
}
