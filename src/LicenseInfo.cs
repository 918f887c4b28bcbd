using System;

namespace Unity.Reflect
{
    /// <summary>
    /// License information for a user
    /// </summary>
    [Serializable]
    public class LicenseInfo
    {
        /// <summary>
        /// The type of the license 
        /// </summary>
        public enum LicenseTypeOption
        {
            /// <summary>
            /// indicates that the user has a temporary license that will expire
            /// </summary>
            Trial,
            /// <summary>
            /// indicates that the user has a paid license that will last longer
            /// </summary>
            Paid
        }

        /// <summary>
        /// Expiry information for the license
        /// <value>True if the license expiry date is higher than the current date, false otherwise</value>
        /// </summary>
        public bool IsValid => Expiry > DateTime.UtcNow;

        /// <summary>
        /// Expiriation date for the license
        /// </summary>
        public DateTime Expiry { get; }

        /// <summary>
        /// The type of the license
        /// </summary>
        public LicenseTypeOption Type { get; }

        /// <summary>
        /// The expiry is compared against DateTime.UtcNow by IsValid, so it is expected to be in
        /// UTC. A local-time value would shift the validity window by the UTC offset.
        /// </summary>
        internal LicenseInfo(DateTime expiry, LicenseTypeOption type)
        {
            Expiry = expiry;
            Type = type;
        }
    }
}
