/*
 * Holds the position, rotation and scale used by objects and instances, and converts value types
 * to their messages. SyncTransform.FromData fills each missing part with its identity value.
 * DataUtils holds the vector and transform conversions that the mesh, material, light and bounding
 * box models also use; for a missing vector message it returns zero, except where a caller passes
 * another fallback, as the scale here does.
 */
using System;
using System.Numerics;

namespace Unity.Reflect.Model
{
    /// <summary>
    /// Position, rotation and scale of an object, an instance or a transform override.
    /// </summary>
    [Serializable]
    public struct SyncTransform
    {
        /// <summary>
        /// A property that builds a new value on each read: zero position, identity rotation, unit
        /// scale.
        /// </summary>
        public static SyncTransform Identity => new SyncTransform(Vector3.Zero, Quaternion.Identity, Vector3.One);

        public Vector3 Position { get; set; }
        public Quaternion Rotation { get; set; }
        public Vector3 Scale { get; set; }

        public SyncTransform(Vector3 position, Quaternion rotation, Vector3 scale)
        {
            Position = position;
            Rotation = rotation;
            Scale = scale;
        }

        /// <summary>
        /// An absent transform is the identity.
        /// </summary>
        internal static SyncTransform FromData(TransformData data)
        {
            if (data == null)
                return Identity;

            // Each part falls back on its own: a message holding only position (1,2,3) gives
            // position (1,2,3), identity rotation and scale (1,1,1).
            var rotation = data.Rotation;
            return new SyncTransform(
                DataUtils.FromData(data.Position, Vector3.Zero),
                rotation == null ? Quaternion.Identity : new Quaternion(rotation.X, rotation.Y, rotation.Z, rotation.W),
                DataUtils.FromData(data.Scale, Vector3.One));
        }
    }

    /// <summary>
    /// Conversions from the model's value types to their messages.
    /// </summary>
    static class DataUtils
    {
        internal static TransformData ToData(SyncTransform transform)
        {
            // Always writes all three parts, so a transform written here needs none of the
            // fallbacks in FromData.
            var rotation = transform.Rotation;
            return new TransformData
            {
                Position = ToData(transform.Position),
                Rotation = new Float4Data { X = rotation.X, Y = rotation.Y, Z = rotation.Z, W = rotation.W },
                Scale = ToData(transform.Scale)
            };
        }

        internal static Float2Data ToData(Vector2 value) => new Float2Data { X = value.X, Y = value.Y };

        internal static Float3Data ToData(Vector3 value) => new Float3Data { X = value.X, Y = value.Y, Z = value.Z };

        internal static Float4Data ToData(Vector4 value) => new Float4Data { X = value.X, Y = value.Y, Z = value.Z, W = value.W };

        /// <summary>
        /// A missing message reads as (0,0).
        /// </summary>
        internal static Vector2 FromData(Float2Data data) => data == null ? Vector2.Zero : new Vector2(data.X, data.Y);

        /// <summary>
        /// The caller chooses the fallback for a missing message; the default is (0,0,0), and
        /// SyncTransform passes (1,1,1) for scale.
        /// </summary>
        internal static Vector3 FromData(Float3Data data, Vector3 absent = default) => data == null ? absent : new Vector3(data.X, data.Y, data.Z);

        /// <summary>
        /// A missing message reads as (0,0,0,0), with no caller-chosen fallback.
        /// </summary>
        internal static Vector4 FromData(Float4Data data) => data == null ? Vector4.Zero : new Vector4(data.X, data.Y, data.Z, data.W);
    }
}
