/*
 * Holds a camera's settings, which can be orthographic or not, with near and far planes, a box
 * given by left, right, bottom and top, aspect, size and Fov. FromData and ToData copy every field
 * one-to-one between this class and CameraData.
 */
namespace Unity.Reflect.Model
{
    /// <summary>
    /// A camera attached to an object.
    /// </summary>
    public class SyncCamera
    {
        public string Name { get; set; }
        public bool Orthographic { get; set; }
        public float NearPlane { get; set; }
        public float FarPlane { get; set; }
        public float Left { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }
        public float Top { get; set; }
        public float Aspect { get; set; }
        public float Size { get; set; }
        public float Fov { get; set; }

        public SyncCamera(string name)
        {
            Name = name;
        }

        internal static SyncCamera FromData(CameraData data)
        {
            // A missing camera message gives a null camera, not one with zeroed fields.
            if (data == null)
                return null;

            return new SyncCamera(data.Name)
            {
                Orthographic = data.Orthographic,
                NearPlane = data.NearPlane,
                FarPlane = data.FarPlane,
                Left = data.Left,
                Right = data.Right,
                Bottom = data.Bottom,
                Top = data.Top,
                Aspect = data.Aspect,
                Size = data.Size,
                Fov = data.Fov
            };
        }

        internal CameraData ToData()
        {
            // A null Name is written as an empty string, so it reads back as "" rather than null.
            return new CameraData
            {
                Name = Name ?? string.Empty,
                Orthographic = Orthographic,
                NearPlane = NearPlane,
                FarPlane = FarPlane,
                Left = Left,
                Right = Right,
                Bottom = Bottom,
                Top = Top,
                Aspect = Aspect,
                Size = Size,
                Fov = Fov
            };
        }
    }
}
