using System;

namespace Unity.Reflect.Utils
{
    static class ActivityUtils
    {
        /// <summary>
        /// Current time in seconds since 1970-01-01 UTC.
        /// </summary>
        public static long NowUnixTime => DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }
}
