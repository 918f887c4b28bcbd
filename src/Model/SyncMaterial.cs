/*
 * Describes a surface material: tint, albedo, alpha, normal, cutout, glossiness, metallic and
 * emission values, each of several paired with an optional map that points at a texture by id.
 * Dependencies turns every map that is set into a texture key, so a material depends on the
 * textures it samples. FromData and ToData copy each property one-to-one with MaterialData, and a
 * null map stays null in both directions. The descriptor attribute registers the message case, the
 * data type and the ".SyncMaterial" extension with the publishing machinery.
 */
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using Unity.Reflect.Data;
using Unity.Reflect.Internal;
using static Unity.Reflect.Services.Asset;

namespace Unity.Reflect.Model
{
    /// Represents a material in the Sync hierarchy. Its maps refer to SyncTexture ids, which are
    /// its dependencies.
    [SyncModelDescriptor(ContentOneofCase.Material, typeof(MaterialData), Extension, "material", "materials", false, Priority = 20, SendInChunks = false, IsSendable = true)]
    public class SyncMaterial : ISyncModel
    {
        /// <summary>
        /// The file extension given to the descriptor attribute above.
        /// </summary>
        public const string Extension = ".SyncMaterial";

        /// <summary>
        /// An explicit interface member, so the message conversion is reached only through
        /// ISyncModelInternal and stays out of the public surface.
        /// </summary>
        IData ISyncModelInternal.ToData()
        {
            return ToData();
        }

        /// <summary>
        /// Yields one texture key for each map that is set and whose texture id is not None, in the
        /// order albedo, alpha, normal, cutout, glossiness, metallic, emission. Repeats are kept: a
        /// texture used by two maps gives two equal keys. The example material, with only an albedo
        /// map, gives one key.
        /// </summary>
        IEnumerable<PersistentKey> ISyncModelInternal.Dependencies =>
            new[] { AlbedoMap, AlphaMap, NormalMap, CutoutMap, GlossinessMap, MetallicMap, EmissionMap }
                .Where(map => map != null && map.TextureId != SyncId.None)
                .Select(map => PersistentKey.GetKey<SyncTexture>(map.TextureId));

        /// <summary>
        /// Get-only; it is set once by the constructor.
        /// </summary>
        public SyncId Id { get; } = SyncId.None;
        public string Name { get; set; }
        /// <summary>
        /// The defaults of one for Tint, AlbedoColor, Alpha and NormalScale apply only when the
        /// constructor builds the material; FromData sets every property from the message.
        /// </summary>
        public Vector4 Tint { get; set; } = Vector4.One;
        public Vector4 AlbedoColor { get; set; } = Vector4.One;
        public SyncMap AlbedoMap { get; set; }
        public float AlbedoFade { get; set; }
        public float Alpha { get; set; } = 1;
        public SyncMap AlphaMap { get; set; }
        public SyncMap NormalMap { get; set; }
        public float NormalScale { get; set; } = 1;
        public SyncMap CutoutMap { get; set; }
        public float CutoutThreshold { get; set; }
        public float Glossiness { get; set; }
        public SyncMap GlossinessMap { get; set; }
        public float Metallic { get; set; }
        public SyncMap MetallicMap { get; set; }
        public Vector4 Emission { get; set; }
        public float EmissionTemperature { get; set; }
        public SyncMap EmissionMap { get; set; }
        public bool IsDoubleSided { get; set; }
        public bool HasVertexColors { get; set; }

        public SyncMaterial(SyncId id, string name)
        {
            Id = id;
            Name = name;
        }

        /// <summary>
        /// A material built without a name gets "".
        /// </summary>
        public SyncMaterial(SyncId id) : this(id, "")
        {
        }

        internal static SyncMaterial FromData(MaterialData data)
        {
            // A missing message gives a null material.
            if (data == null)
                return null;

            // Colour vectors come through DataUtils, where a missing Float4 message becomes zero,
            // so an absent tint reads back as (0,0,0,0) and not the (1,1,1,1) default.
            return new SyncMaterial(SyncId.FromData(data.Id), data.Name)
            {
                Tint = DataUtils.FromData(data.Tint),
                AlbedoColor = DataUtils.FromData(data.AlbedoColor),
                AlbedoMap = SyncMap.FromData(data.AlbedoMap),
                AlbedoFade = data.AlbedoFade,
                Alpha = data.Alpha,
                AlphaMap = SyncMap.FromData(data.AlphaMap),
                NormalMap = SyncMap.FromData(data.NormalMap),
                NormalScale = data.NormalScale,
                CutoutMap = SyncMap.FromData(data.CutoutMap),
                CutoutThreshold = data.CutoutThreshold,
                Glossiness = data.Glossiness,
                GlossinessMap = SyncMap.FromData(data.GlossinessMap),
                Metallic = data.Metallic,
                MetallicMap = SyncMap.FromData(data.MetallicMap),
                Emission = DataUtils.FromData(data.Emission),
                EmissionTemperature = data.EmissionTemperature,
                EmissionMap = SyncMap.FromData(data.EmissionMap),
                IsDoubleSided = data.IsDoubleSided,
                HasVertexColors = data.HasVertexColors
            };
        }

        internal MaterialData ToData()
        {
            // Unset maps are written as null through ?., and a null name is written as "".
            return new MaterialData
            {
                Id = Id.ToData(),
                Name = Name ?? string.Empty,
                Tint = DataUtils.ToData(Tint),
                AlbedoColor = DataUtils.ToData(AlbedoColor),
                AlbedoMap = AlbedoMap?.ToData(),
                AlbedoFade = AlbedoFade,
                Alpha = Alpha,
                AlphaMap = AlphaMap?.ToData(),
                NormalMap = NormalMap?.ToData(),
                NormalScale = NormalScale,
                CutoutMap = CutoutMap?.ToData(),
                CutoutThreshold = CutoutThreshold,
                Glossiness = Glossiness,
                GlossinessMap = GlossinessMap?.ToData(),
                Metallic = Metallic,
                MetallicMap = MetallicMap?.ToData(),
                Emission = DataUtils.ToData(Emission),
                EmissionTemperature = EmissionTemperature,
                EmissionMap = EmissionMap?.ToData(),
                IsDoubleSided = IsDoubleSided,
                HasVertexColors = HasVertexColors
            };
        }
    }

    /// <summary>
    /// A material map: the texture it samples.
    /// </summary>
    public class SyncMap
    {
        /// <summary>
        /// The id of the texture this map samples; None makes Dependencies skip the map.
        /// </summary>
        public SyncId TextureId { get; set; }

        public SyncMap(SyncId textureId)
        {
            TextureId = textureId;
        }

        internal static SyncMap FromData(MapData data)
        {
            // A missing map message gives a null map, and a missing texture id gives None.
            return data == null ? null : new SyncMap(SyncId.FromData(data.TextureId));
        }

        internal MapData ToData()
        {
            return new MapData { TextureId = TextureId.ToData() };
        }
    }
}
