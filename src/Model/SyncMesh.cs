/*
 * Holds mesh geometry: per-vertex lists of positions, normals, uvs and colours, plus sub-meshes
 * that list triangle vertex indices. FromData and ToData convert each list element by element to
 * and from MeshData, and a mesh refers to no other models. The descriptor marks meshes to be sent
 * in chunks with priority 30, which differs from the materials' 20.
 */
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using Unity.Reflect.Data;
using Unity.Reflect.Internal;
using static Unity.Reflect.Services.Asset;

namespace Unity.Reflect.Model
{
    /// Represents a mesh in the Sync hierarchy. Vertices, normals, uvs and colors are per-vertex
    /// lists; each sub-mesh lists the vertex indices of its triangles.
    [SyncModelDescriptor(ContentOneofCase.Mesh, typeof(MeshData), Extension, "mesh", "meshes", false, Priority = 30, SendInChunks = true, IsSendable = true)]
    public class SyncMesh : ISyncModel
    {
        public const string Extension = ".SyncMesh";

        IData ISyncModelInternal.ToData()
        {
            return ToData();
        }

        /// <summary>
        /// A mesh names no other models, so it has no dependencies.
        /// </summary>
        IEnumerable<PersistentKey> ISyncModelInternal.Dependencies => Enumerable.Empty<PersistentKey>();

        public SyncId Id { get; } = SyncId.None;
        public string Name { get; set; }
        /// <summary>
        /// Every list starts empty rather than null, so a mesh with only an id and name converts
        /// without null checks.
        /// </summary>
        public List<Vector3> Vertices { get; set; } = new List<Vector3>();
        public List<Vector3> Normals { get; set; } = new List<Vector3>();
        public List<Vector2> Uvs { get; set; } = new List<Vector2>();
        public List<Vector3> Colors { get; set; } = new List<Vector3>();
        public List<SyncSubMesh> SubMeshes { get; set; } = new List<SyncSubMesh>();

        public SyncMesh(SyncId id, string name)
        {
            Id = id;
            Name = name;
        }

        public SyncMesh(SyncId id) : this(id, "")
        {
        }

        internal static SyncMesh FromData(MeshData data)
        {
            // A missing message gives a null mesh.
            if (data == null)
                return null;

            // Each vector list is rebuilt element by element, where a missing element message
            // becomes a zero vector; each sub-mesh copies its triangle indices.
            return new SyncMesh(SyncId.FromData(data.Id), data.Name)
            {
                Vertices = data.Vertices.Select(v => DataUtils.FromData(v)).ToList(),
                Normals = data.Normals.Select(v => DataUtils.FromData(v)).ToList(),
                Uvs = data.Uvs.Select(DataUtils.FromData).ToList(),
                Colors = data.Colors.Select(v => DataUtils.FromData(v)).ToList(),
                SubMeshes = data.SubMeshes.Select(s => new SyncSubMesh(s.Triangles)).ToList()
            };
        }

        internal MeshData ToData()
        {
            // A null name is written as "".
            var data = new MeshData
            {
                Id = Id.ToData(),
                Name = Name ?? string.Empty
            };
            data.Vertices.Set(Vertices.Select(DataUtils.ToData));
            data.Normals.Set(Normals.Select(DataUtils.ToData));
            data.Uvs.Set(Uvs.Select(DataUtils.ToData));
            data.Colors.Set(Colors.Select(DataUtils.ToData));
            // Each sub-mesh's index list becomes the Triangles of a new SubMeshData.
            data.SubMeshes.Set(SubMeshes.Select(s => new SubMeshData { Triangles = { s.Triangles } }));
            return data;
        }
    }

    /// <summary>
    /// The triangles of one sub-mesh, three vertex indices each.
    /// </summary>
    public class SyncSubMesh
    {
        /// <summary>
        /// Flat vertex indices, three per triangle: 0,1,2,0,2,3 is two triangles.
        /// </summary>
        public List<int> Triangles { get; set; }

        public SyncSubMesh(IEnumerable<int> triangles)
        {
            // ToList makes a new list, so later changes to the passed-in sequence do not reach
            // this sub-mesh.
            Triangles = triangles.ToList();
        }
    }
}
