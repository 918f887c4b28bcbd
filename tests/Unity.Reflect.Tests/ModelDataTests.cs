/*
 * Builds a small texture, material, mesh, object and instance, then checks several things about
 * them. Each model must survive conversion to its protobuf message, to bytes and back through
 * DataModelUtils, and must report the keys of the models it references. Generated descriptors must
 * load, and assets, files and chunked messages must round-trip. Each factory method builds a fresh
 * model on every call, so expected values come from a second call rather than from a shared
 * object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using Google.Protobuf;
using Unity.Reflect.Data;
using Unity.Reflect.Internal;
using Unity.Reflect.Model;
using Unity.Reflect.Services;
using Unity.Reflect.Utils;
using Xunit;

namespace Unity.Reflect.Tests
{
    public class ModelDataTests
    {
        internal static SyncTexture Texture() => new SyncTexture(new SyncId("tex"), "Bricks") { Source = new byte[] { 1, 2, 3 }, ConvertToNormalMap = true };

        /// <summary>
        /// The albedo map refers to the id "tex", the same id Texture() uses, so this material's
        /// only dependency is that texture's key.
        /// </summary>
        internal static SyncMaterial Material() => new SyncMaterial(new SyncId("mat"), "Brick") { AlbedoMap = new SyncMap(new SyncId("tex")), Metallic = 0.5f, Tint = new Vector4(1, 0.5f, 0.25f, 1) };

        internal static SyncMesh Mesh() => new SyncMesh(new SyncId("mesh"), "Wall")
        {
            Vertices = { Vector3.Zero, Vector3.UnitX, Vector3.UnitY },
            Normals = { Vector3.UnitZ, Vector3.UnitZ, Vector3.UnitZ },
            Uvs = { Vector2.Zero, Vector2.UnitX, Vector2.UnitY },
            SubMeshes = { new SyncSubMesh(new[] { 0, 1, 2 }) }
        };

        /// <summary>
        /// The nested child carries its own material id, so the dependency list covers the child's
        /// references as well as the parent's.
        /// </summary>
        internal static SyncObject Object() => new SyncObject(new SyncId("obj"), "Wall object")
        {
            MeshId = new SyncId("mesh"),
            MaterialIds = { new SyncId("mat") },
            Light = new SyncLight(SyncLightType.Spot) { SpotAngle = 30 },
            Metadata = new SyncMetadata(new Dictionary<string, SyncParameter> { ["Height"] = new SyncParameter("3 m", "Dimensions", true) }),
            Children = { new SyncObject(new SyncId("child"), "Cap") { MaterialIds = { new SyncId("mat2") } } }
        };

        internal static SyncObjectInstance Instance(string id) => new SyncObjectInstance(new SyncId(id), "Wall " + id, new SyncId("obj"))
        {
            Transform = new SyncTransform(new Vector3(1, 2, 3), Quaternion.CreateFromYawPitchRoll(1, 0, 0), new Vector3(2, 2, 2))
        };

        /// <summary>
        /// Each model goes to its message, to bytes, and back through DataModelUtils as a viewer's
        /// cache reads it.
        /// </summary>
        static T RoundTrip<T>(T model) where T : ISyncModel
        {
            // ToData gives the protobuf message and ToByteArray its wire bytes, the same form a
            // cache stores.
            var bytes = model.ToData().ToByteArray();
            // The model's own persistent key tells DataModelUtils which model type to rebuild.
            // Offset 0 and the full length hand over the whole buffer, and the cast holds because
            // the key carries the original type.
            return (T)DataModelUtils.ConvertFromModelToSyncModel(PersistentKey.GetKey(model), bytes, 0, bytes.Length);
        }

        [Fact]
        public void ModelsComeBackFromTheirMessageBytes()
        {
            var texture = RoundTrip(Texture());
            Assert.Equal(("Bricks", true), (texture.Name, texture.ConvertToNormalMap));
            Assert.Equal(new byte[] { 1, 2, 3 }, texture.Source);

            var material = RoundTrip(Material());
            Assert.Equal(("Brick", "tex", 0.5f, new Vector4(1, 0.5f, 0.25f, 1)), (material.Name, material.AlbedoMap.TextureId.Value, material.Metallic, material.Tint));
            // NormalMap was never set, so it must come back null rather than as an empty map.
            Assert.Null(material.NormalMap);

            var mesh = RoundTrip(Mesh());
            // Mesh() is called again to get an independent expected copy, and the lists are
            // compared element by element.
            Assert.Equal(Mesh().Vertices, mesh.Vertices);
            Assert.Equal(Mesh().Normals, mesh.Normals);
            Assert.Equal(Mesh().Uvs, mesh.Uvs);
            Assert.Equal(new[] { 0, 1, 2 }, mesh.SubMeshes.Single().Triangles);

            var obj = RoundTrip(Object());
            Assert.Equal((new SyncId("mesh"), new SyncId("mat"), "Cap"), (obj.MeshId, obj.MaterialIds.Single(), obj.Children.Single().Name));
            Assert.Equal((SyncLightType.Spot, 30f), (obj.Light.Type, obj.Light.SpotAngle));
            Assert.Equal(("3 m", "Dimensions", true), (obj.Metadata["Height"].Value, obj.Metadata["Height"].ParameterGroup, obj.Metadata["Height"].Visible));
            // Camera was never set on the object, so it must still be null after the trip.
            Assert.Null(obj.Camera);

            var instance = RoundTrip(Instance("i1"));
            // Instance("i1") rebuilds the same transform from the same constants, so comparing
            // whole transforms checks position, rotation and scale together.
            Assert.Equal((new SyncId("obj"), Instance("i1").Transform), (instance.ObjectId, instance.Transform));
        }

        [Fact]
        public void DependenciesNameTheReferencedModels()
        {
            // Order matters here: the parent's mesh and material keys come first, followed by the
            // keys for the child's unset mesh and its material "mat2". This shows the child is
            // walked after the parent's own references.
            Assert.Equal(new[] { PersistentKey.GetKey<SyncMesh>("mesh"), PersistentKey.GetKey<SyncMaterial>("mat"), PersistentKey.GetKey<SyncMesh>(""), PersistentKey.GetKey<SyncMaterial>("mat2") },
                ((ISyncModelInternal)Object()).Dependencies);
            Assert.Equal(new[] { PersistentKey.GetKey<SyncTexture>("tex") }, ((ISyncModelInternal)Material()).Dependencies);
            Assert.Equal(new[] { PersistentKey.GetKey<SyncObject>("obj") }, ((ISyncModelInternal)Instance("i1")).Dependencies);
        }

        [Fact]
        public void DescriptorsLoadAndAnAssetSurvivesItsBytes()
        {
            // Every generated class whose name ends in Reflection and which has a static
            // Descriptor is found by reflection, and reading each Descriptor must yield a loaded,
            // non-null value.
            var reflections = typeof(ISyncModel).Assembly.GetTypes().Where(t => t.Name.EndsWith("Reflection") && t.GetProperty("Descriptor") != null);
            foreach (var reflection in reflections)
                Assert.NotNull(reflection.GetProperty("Descriptor").GetValue(null));

            // Asset wraps the mesh message in its oneof. The parsed bytes must equal the original
            // with the Mesh case set, and the message's JSON text must name the vertices field.
            var asset = Asset.FromData(Mesh().ToData());
            var parsed = Asset.Parser.ParseFrom(asset.ToByteArray());
            Assert.Equal(asset, parsed);
            Assert.Equal(Asset.ContentOneofCase.Mesh, parsed.ContentCase);
            Assert.Contains("\"vertices\"", parsed.ToString());
        }

        [Fact]
        public void FileUtilsSavesAndReadsAMessage()
        {
            // GetTempFileName creates an empty file; SaveMessage writes the mesh message into it
            // and ReadMessage<MeshData> parses it back for an equality check.
            var path = Path.GetTempFileName();
            FileUtils.SaveMessage(Mesh().ToData(), path);
            Assert.Equal(Mesh().ToData(), FileUtils.ReadMessage<MeshData>(path));
            File.Delete(path);
        }

        [Fact]
        public void MessageChunkingSplitsRejoinsAndRefusesOversizedMessages()
        {
            var data = Mesh().ToData();
            // Chunks are 10 bytes with a 1000-byte cap, so the count is the size divided by 10 and
            // rounded up; a 95-byte message, for example, gives (95 + 9) / 10 = 10 chunks.
            var chunks = data.GetMessageChunks(10, 1000).ToList();
            Assert.Equal((data.CalculateSize() + 9) / 10, chunks.Count);

            var unchunker = new MessageUnchunker<MeshData>();
            // Chunks are fed in order, and after every chunk is added, Message must equal the
            // original.
            chunks.ForEach(unchunker.AddChunk);
            Assert.Equal(data, unchunker.Message);

            // A 20-byte cap is below this message's size, so chunking throws. ToList enumerates
            // the sequence so that any deferred check runs, and the exception reports the full
            // serialized length.
            var tooLarge = Assert.Throws<ChunkedMessageTooLargeException>(() => data.GetMessageChunks(10, 20).ToList());
            Assert.Equal(data.CalculateSize(), tooLarge.MessageLength);
        }
    }
}
