/*
 * Places one SyncObject by its object id, with its own name, transform and optional metadata, and
 * converts that to and from ObjectDataInstance. Its single dependency key is the referenced
 * object's key, built from ObjectId.
 */
using System.Collections.Generic;
using Unity.Reflect.Data;
using Unity.Reflect.Internal;
using static Unity.Reflect.Services.Asset;

namespace Unity.Reflect.Model
{
    /// Represents a Object Instance in the Sync hierarchy
    [SyncModelDescriptor(ContentOneofCase.Instance, typeof(ObjectDataInstance), Extension, "instance", "instances", true, Priority = 50, SendInChunks = false, IsSendable = true)]
    public class SyncObjectInstance : ISyncModel
    {
        public const string Extension = ".SyncInstance";

        IData ISyncModelInternal.ToData()
        {
            return ToData();
        }

        /// <summary>
        /// Only the referenced object is listed; its mesh and materials are not added here.
        /// </summary>
        IEnumerable<PersistentKey> ISyncModelInternal.Dependencies => new[] { ObjectKey };

        public SyncId Id { get; } = SyncId.None;
        public string Name { get; set; }
        public SyncId ObjectId { get; set; } = SyncId.None;
        public SyncTransform Transform { get; set; } = SyncTransform.Identity;
        /// <summary>
        /// Metadata has no default and stays null unless it is set or read from data that carries
        /// metadata.
        /// </summary>
        public SyncMetadata Metadata { get; set; }

        public SyncObjectInstance(SyncId id, string name, SyncId objectId)
        {
            Id = id;
            Name = name;
            ObjectId = objectId;
        }

        /// <summary>
        /// This constructor leaves the object reference as SyncId.None, so ObjectKey then builds a
        /// key from that value.
        /// </summary>
        public SyncObjectInstance(SyncId id) : this(id, "", SyncId.None)
        {
        }

        internal static SyncObjectInstance FromData(ObjectDataInstance data)
        {
            if (data == null)
                return null;

			return new SyncObjectInstance(
				SyncId.FromData(data.Id),
				data.Name,
				SyncId.FromData(data.ObjectId))
			{                
				Metadata = SyncMetadata.FromData(data.Metadata),
                Transform = SyncTransform.FromData(data.Transform)
			};
        }
        
        internal PersistentKey ObjectKey => PersistentKey.GetKey<SyncObject>(ObjectId.Value);
        
        internal ObjectDataInstance ToData()
        {
            return new ObjectDataInstance
            {
                Id = Id.ToData(),
                Name = Name,
                ObjectId = ObjectId.ToData(),
                Transform = DataUtils.ToData(Transform),
                Metadata = Metadata?.ToData()
            };
        }
    }
}
