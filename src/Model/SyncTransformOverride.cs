/*
 * Records a transform that overrides one target, named either by a source id string or by an
 * instance id, and converts it to and from TransformOverrideData. ToData picks the target: a
 * non-empty SourceId wins and InstanceId is then ignored; otherwise InstanceId is written.
 */
using Unity.Reflect.Data;
using Unity.Reflect.Internal;
using static Unity.Reflect.Services.Asset;
using System.Collections.Generic;
using System.Linq;

namespace Unity.Reflect.Model
{
    /// Represents a transform override in the Sync hierarchy.
    [SyncModelDescriptor(ContentOneofCase.TransformOverride, typeof(TransformOverrideData), Extension, "transformOverride", "transformOverrides", true, Priority = 0, SendInChunks = false)]
    public class SyncTransformOverride : ISyncModel
    {
        public const string Extension = ".SyncTransformOverride";

        public string Name { get; set; }

        public string SourceId { get; set; }

        public SyncId InstanceId { get; set; }

        public SyncId Id { get; } = SyncId.None;

        public SyncTransform Transform { get; set; } = SyncTransform.Identity;

        /// <summary>
        /// Dependencies is public here and always empty, so an override does not list its target
        /// instance as a dependency.
        /// </summary>
        public IEnumerable<PersistentKey> Dependencies => Enumerable.Empty<PersistentKey>();

        IData ISyncModelInternal.ToData()
        {
            return ToData();
        }

        public SyncTransformOverride(SyncId id, string name, string sourceId, SyncId instanceId, SyncTransform transform)
        {
            Id = id;
            Name = name;
            SourceId = sourceId;
            InstanceId = instanceId;
            Transform = transform;
        }

        internal static SyncTransformOverride FromData(TransformOverrideData data)
        {
            if (data == null)
                return null;

            return new SyncTransformOverride(
                SyncId.FromData(data.Id),
                data.Name,
                data.SourceId,
                SyncId.FromData(data.InstanceId),
                SyncTransform.FromData(data.Transform));
        }

        internal TransformOverrideData ToData()
        {
            // For example, a null SourceId with InstanceId set takes the second constructor, while
            // SourceId "a" takes the first even when InstanceId is also set.
            return !string.IsNullOrEmpty(SourceId) ?
                new TransformOverrideData(Id.ToData(), Name, SourceId, DataUtils.ToData(Transform)):
                new TransformOverrideData(Id.ToData(), Name, InstanceId.ToData(), DataUtils.ToData(Transform));
        }
    }
}
