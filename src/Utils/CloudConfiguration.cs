using System;

namespace Unity.Reflect.Utils
{
    /// <summary>
    /// Cloud settings taken from the process environment, read again on each call.
    /// </summary>
    static class CloudConfiguration
    {
        const string k_EnvironmentVariable = "REFLECT_CLOUD_ENVIRONMENT";
        const string k_AddressVariable = "REFLECT_CLOUD_ADDRESS";

        /// <summary>
        /// The CloudEnvironment named, case-insensitively, by REFLECT_CLOUD_ENVIRONMENT; Production
        /// when it is unset or names none.
        /// </summary>
        public static CloudEnvironment GetEnvironment()
        {
            var name = Environment.GetEnvironmentVariable(k_EnvironmentVariable);
            foreach (CloudEnvironment environment in Enum.GetValues(typeof(CloudEnvironment)))
            {
                if (string.Equals(environment.ToString(), name, StringComparison.OrdinalIgnoreCase))
                    return environment;
            }
            return CloudEnvironment.Production;
        }

        /// <summary>
        /// The server address of the Development environment, from REFLECT_CLOUD_ADDRESS; null when
        /// unset.
        /// </summary>
        public static string GetEnvFromSystemEnv()
        {
            return Environment.GetEnvironmentVariable(k_AddressVariable);
        }

        /// <summary>
        /// Cloud address of a service, e.g. https://p.cloud-us.example:10010/project in Production
        /// and https://p-staging.cloud-us.example:10010/project in Staging.
        /// </summary>
        public static string GetServiceAddress(RegionUtils.Provider provider, CloudEnvironment environment, string serviceName, int defaultPort, string path)
        {
            var domain = provider == RegionUtils.Provider.China ? "cloud-cn.example" : "cloud-us.example";
            var suffix = environment == CloudEnvironment.Production ? string.Empty : "-" + environment.ToString().ToLowerInvariant();
            return $"https://{serviceName}{suffix}.{domain}:{defaultPort}/{path}";
        }
    }
}
