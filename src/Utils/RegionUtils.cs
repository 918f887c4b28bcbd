using System.Globalization;

namespace Unity.Reflect.Utils
{
    public static class RegionUtils
    {
        /// <summary>
        /// Cloud provider that hosts the services for a region.
        /// </summary>
        public enum Provider
        {
            Usa,
            China
        }

        /// <summary>
        /// China when the system's region is China, Usa otherwise.
        /// </summary>
        public static Provider GetProvider()
        {
            return RegionInfo.CurrentRegion.TwoLetterISORegionName == "CN" ? Provider.China : Provider.Usa;
        }
    }
}
