/*
 * Builds the protobuf file descriptor for the camera schema from an embedded serialized
 * descriptor, and binds its single message type to CameraData so the Protobuf reflection API can
 * describe and parse that type.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Unity.Reflect.Model {

  /// <summary>Holder for reflection information generated from SyncServer/Camera.proto</summary>
  internal static class CameraReflection {
    #region Descriptor
    /// <summary>File descriptor for SyncServer/Camera.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Set only by the static constructor, and the runtime runs that constructor before Descriptor
    /// can return this field.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static CameraReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChdTeW5jU2VydmVyL0NhbWVyYS5wcm90bxIHUmVmbGVjdCK6AQoKQ2FtZXJh",
            "RGF0YRIMCgRuYW1lGAEgASgJEhQKDG9ydGhvZ3JhcGhpYxgCIAEoCBIRCglu",
            "ZWFyUGxhbmUYAyABKAISEAoIZmFyUGxhbmUYBCABKAISDAoEbGVmdBgFIAEo",
            "AhINCgVyaWdodBgGIAEoAhIOCgZib3R0b20YByABKAISCwoDdG9wGAggASgC",
            "Eg4KBmFzcGVjdBgJIAEoAhIMCgRzaXplGAogASgCEgsKA2ZvdhgLIAEoAkIW",
            "qgITVW5pdHkuUmVmbGVjdC5Nb2RlbGIGcHJvdG8z"));
      // No dependency descriptors are passed. The property names must follow the message's field
      // order so each field binds to the matching CameraData property.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Model.CameraData), global::Unity.Reflect.Model.CameraData.Parser, new[]{ "Name", "Orthographic", "NearPlane", "FarPlane", "Left", "Right", "Bottom", "Top", "Aspect", "Size", "Fov" }, null, null, null, null)
          }));
    }
    #endregion
  }
}
