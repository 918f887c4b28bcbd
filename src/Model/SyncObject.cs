/*
 * Describes a reusable object with a mesh, material ids, transform, metadata, optional light,
 * camera and RPC, and a tree of child objects, and converts it to and from ObjectData. FromData
 * and ToData recurse through Children, so a whole subtree travels inside one message. Its
 * dependency keys are its mesh key, one material key per material id, and every key of its
 * descendants, gathered recursively. IsEmpty tells whether an object and its subtree carry any
 * content.
 */
using System.Linq;
using Unity.Reflect.Data;
using Unity.Reflect.Internal;
using System.Collections.Generic;
using static Unity.Reflect.Services.Asset;

namespace Unity.Reflect.Model
{
    /// Represents an Object in the Sync hierarchy
    [SyncModelDescriptor(ContentOneofCase.Object, typeof(ObjectData), Extension, "object", "prefabs", false, Priority = 40, SendInChunks = false, IsSendable = true)]
    public class SyncObject: ISyncModel
    {
        public const string Extension = ".SyncObject";

        IData ISyncModelInternal.ToData()
        {
            return ToData();
        }

        /// <summary>
        /// The mesh key is always included, even when MeshId is SyncId.None; an object with one
        /// material and one child that has no materials or children yields three keys: own mesh,
        /// the material, and the child's mesh.
        /// </summary>
        IEnumerable<PersistentKey> ISyncModelInternal.Dependencies => 
            new[]{MeshKey}.Concat(MaterialIds.Select(material => PersistentKey.GetKey<SyncMaterial>(material.Value)))
                .Concat(Children.SelectMany(c => ((ISyncModelInternal)c).Dependencies));

        public SyncId Id { get; } = SyncId.None;
        public string Name { get; set; }
        public SyncId MeshId { get; set; } = SyncId.None;
        public SyncMetadata Metadata { get; set; } = new SyncMetadata();
        public SyncTransform Transform { get; set; } = SyncTransform.Identity;
        public List<SyncId> MaterialIds { get; set; } = new List<SyncId>();
        
        public SyncLight Light { get; set; }
        public SyncCamera Camera { get; set; }
        public SyncRPC Rpc { get; set; }
        
        public List<SyncObject> Children { get; set; } = new List<SyncObject>();

        public SyncObject(SyncId id, string name)
        {
            Id = id;
            // These assignments repeat the property defaults, so objects built through either
            // constructor start with empty metadata and the identity transform.
            Metadata = new SyncMetadata();
            Name = name;
            Transform = SyncTransform.Identity;
        }

        public SyncObject(SyncId id) : this(id, "")
        {
        }

        internal static SyncObject FromData(ObjectData data)
        {
            if (data == null)
                return null;

			return new SyncObject(
				SyncId.FromData(data.Id),
				data.Name)
            {
                MeshId = SyncId.FromData(data.MeshId),
                Metadata = SyncMetadata.FromData(data.Metadata),
                Light = SyncLight.FromData(data.Light),
                Camera = SyncCamera.FromData(data.Camera),
                Rpc = SyncRPC.FromData(data.Rpc),
                Transform = SyncTransform.FromData(data.Transform),
                MaterialIds = data.MaterialIds.Select(SyncId.FromData).ToList(),
                Children = data.Children.Select(FromData).ToList()				
			};
        }

        internal ObjectData ToData()
        {
            var data = new ObjectData
            {
                Id = Id.ToData(),
                Name = Name,
                MeshId = MeshId.ToData()
            };

            // Optional parts are written only when set; Metadata can be null after FromData, hence
            // the null-conditional on it as well.
            data.Light = Light?.ToData();
            data.Camera = Camera?.ToData();
            data.Metadata = Metadata?.ToData();
            data.Transform = DataUtils.ToData(Transform);
            data.Rpc = Rpc?.ToData();
            
            data.MaterialIds.Set(MaterialIds.Select(x => x.ToData()));
            data.Children.Set(Children.Select(x=> x.ToData()));

            return data;
        }

        public bool IsEmpty()
        {
            // A mesh, light, RPC, camera, non-empty metadata or non-empty descendant each make the
            // object non-empty; name, transform and material ids are not checked.
            if (MeshId != SyncId.None)
                return false;

            if (Light != null)
                return false;

            if (Rpc != null)
                return false;

            if (Camera != null)
                return false;

            if (Metadata != null && Metadata.Any())
                return false;

            // A null Children list counts as having no children, and the check recurses, so a
            // chain of children that are all empty still yields true.
            if (Children != null)
            {
                foreach (var child in Children)
                {
                    if(!child.IsEmpty())
                        return false;
                }
            }

            return true;
        }

        internal PersistentKey MeshKey => PersistentKey.GetKey<SyncMesh>(MeshId.Value);
    }
}
