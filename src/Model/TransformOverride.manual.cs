/*
 * Builds transform override messages that target either every instance of a source or a single
 * instance, and turns them into their public sync model through SyncTransformOverride.
 */
using Unity.Reflect.Internal;

namespace Unity.Reflect.Model
{
    internal sealed partial class TransformOverrideData : IData, IDataToSyncModel
    {
        /// <summary>
        /// An override of every instance of a source.
        /// </summary>
        internal TransformOverrideData(IdData id, string name, string sourceId, TransformData transform) : this()
        {
            Id = id;
            // Generated protobuf string setters reject null, so a missing name is stored as empty.
            Name = name ?? string.Empty;
            SourceId = sourceId;
            Transform = transform;
        }

        /// <summary>
        /// An override of one instance.
        /// </summary>
        internal TransformOverrideData(IdData id, string name, IdData instanceId, TransformData transform) : this()
        {
            Id = id;
            Name = name ?? string.Empty;
            InstanceId = instanceId;
            Transform = transform;
        }

        public ISyncModel ToSyncModel() => SyncTransformOverride.FromData(this);
    }
}
