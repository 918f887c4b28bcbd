/*
 * Locates and reads the local sync service info JSON file in the platform program data directory.
 */
using System.IO;
using Unity.Reflect.Services;

namespace Unity.Reflect.Utils
{
    static class ServiceUtils
    {
        public static string GetLocalSyncServiceInfoPath()
        {
            var platformDataDirectory = PlatformUtils.GetProgramData();
            return Path.Combine(platformDataDirectory, ".syncServiceInfo.json");
        }

        public static ServiceInfo ReadLocalServiceInfo()
        {
            var path = GetLocalSyncServiceInfoPath();

            if (File.Exists(path))
            {
                using (var fileStream = File.OpenRead(path))
                {
                    return JsonConverter.Deserialize<ServiceInfo>(fileStream);
                }
            }

            // A missing file yields null rather than an exception. Errors while opening or
            // deserializing an existing file propagate to the caller.
            return null;
        }
    }
}
