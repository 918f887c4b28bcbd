using System;
using Unity.Reflect.Internal;
using Unity.Reflect.Model;
using Unity.Reflect.Source.Utils.Errors;

namespace Unity.Reflect.Utils
{
    /// <summary>
    /// Version of the data model (protobuf messages) this client reads and writes.
    /// </summary>
    static class ProtobufVersioning
    {
        public static Version Version { get; } = new Version(1, 0, 0, 0);

        public static string VersionExceptionMessage(Version version)
        {
            return $"The data was written with a newer data model than this client supports (version {version}). Update the client to read it.";
        }

        /// <summary>
        /// Throws ReflectVersionException when the data carries a version whose major number is
        /// higher than this client's; data without a version passes.
        /// </summary>
        public static void CheckVersion<T>(T data) where T : IData
        {
            if (data.GetType().GetProperty("Version")?.GetValue(data) is VersionData version && version.Major > Version.Major)
                throw new ReflectVersionException(VersionExceptionMessage(Version));
        }
    }
}
