/*
 * Describes a light's type, linear colour, intensity, range and spot angle, converted to and from
 * LightData field by field. The type crosses between the two enums as a plain numeric cast.
 */
using System.Numerics;

namespace Unity.Reflect.Model
{
    public enum SyncLightType
    {
        Directional = 0,
        Point = 1,
        Spot = 2
    }

    /// <summary>
    /// A light attached to an object. Color is linear RGB.
    /// </summary>
    public class SyncLight
    {
        public SyncLightType Type { get; set; }
        /// <summary>
        /// These defaults apply only to a light made by the constructor; FromData overwrites both.
        /// </summary>
        public Vector3 Color { get; set; } = Vector3.One;
        public float Intensity { get; set; } = 1;
        public float Range { get; set; }
        public float SpotAngle { get; set; }

        public SyncLight(SyncLightType type)
        {
            Type = type;
        }

        internal static SyncLight FromData(LightData data)
        {
            if (data == null)
                return null;

            // The numeric cast requires SyncLightType and LightType to use the same numbers:
            // Directional 0, Point 1, Spot 2.
            return new SyncLight((SyncLightType)data.Type)
            {
                Color = DataUtils.FromData(data.Color),
                Intensity = data.Intensity,
                Range = data.Range,
                SpotAngle = data.SpotAngle
            };
        }

        internal LightData ToData()
        {
            // A missing colour message reads back as (0,0,0), not the (1,1,1) default.
            return new LightData
            {
                Type = (LightType)Type,
                Color = DataUtils.ToData(Color),
                Intensity = Intensity,
                Range = Range,
                SpotAngle = SpotAngle
            };
        }
    }
}
