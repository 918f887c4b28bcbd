/*
 * An axis-aligned box given by its two corners, convertible to and from its BoundingBoxData
 * message.
 */
using System;
using System.Numerics;

namespace Unity.Reflect.Model
{
    /// <summary>
    /// An axis-aligned box given by its minimum and maximum corners.
    /// </summary>
    [Serializable]
    public struct SyncBoundingBox
    {
        public Vector3 Min { get; set; }
        public Vector3 Max { get; set; }

        public SyncBoundingBox(Vector3 min, Vector3 max)
        {
            Min = min;
            Max = max;
        }

        internal static SyncBoundingBox FromData(BoundingBoxData data)
        {
            // A missing message gives default, with both corners at the origin.
            return data == null ? default : new SyncBoundingBox(DataUtils.FromData(data.Min), DataUtils.FromData(data.Max));
        }

        internal BoundingBoxData ToData()
        {
            return new BoundingBoxData { Min = DataUtils.ToData(Min), Max = DataUtils.ToData(Max) };
        }
    }
}
