using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Unity.Reflect.Utils
{
    static class PlatformUtils
    {
        /// <summary>
        /// The folder shared with the local sync service (its info file, the Logs folder): the
        /// common application data folder on Windows, the user's local application data folder
        /// elsewhere, each with a Unity/Reflect sub-folder. It is created if missing.
        /// </summary>
        public static string GetProgramData()
        {
            var root = Environment.GetFolderPath(RuntimeInformation.IsOSPlatform(OSPlatform.Windows)
                ? Environment.SpecialFolder.CommonApplicationData
                : Environment.SpecialFolder.LocalApplicationData);
            return Directory.CreateDirectory(Path.Combine(root, "Unity", "Reflect")).FullName;
        }
    }
}
