using System;
using Unity.Reflect.ProjectServer.Services;

namespace Unity.Reflect
{
    /// <summary>
    /// Contains account and license information for a user
    /// </summary>
    [Serializable]
    public class UnityUser
    {
        /// <summary>
        /// Uniquely identifies the user who is associated with the project
        /// </summary>
        public string AccessToken { get; }

        /// <summary>
        /// The readable name of the user, for display
        /// </summary>
        public string DisplayName { get; }

        /// <summary>
        /// The unique ID of the user
        /// </summary>
        public string UserId { get; }

        /// <summary>
        /// The URL of the user's account portal for logging out
        /// </summary>
        public Uri LogoutUrl { get; }

        /// <summary>
        /// The user's license information
        /// </summary>
        public LicenseInfo License { get; internal set; }

        /// <summary>
        /// The expiration timestamp of the access token
        /// </summary>
        public DateTime SessionExpiry { get; }

        /// <summary>
        /// Initializes a new <see cref="UnityUser"/> instance
        /// </summary>
        /// <param name="accessToken">The access token of the user</param>
        /// <param name="displayName">The display name of the user</param>
        /// <param name="userId">The user ID of the user</param>
        public UnityUser(string accessToken, string displayName, string userId)
        {
            // The public constructor leaves LogoutUrl null, SessionExpiry at DateTime.MinValue and
            // License null.
            AccessToken = accessToken;
            DisplayName = displayName;
            UserId = userId;
        }

        /// <summary>
        /// Initializes a new <see cref="UnityUser"/> instance
        /// </summary>
        /// <param name="accessToken">The access token of the user</param>
        /// <param name="displayName">The display name of the user</param>
        /// <param name="userId">The user ID of the user</param>
        /// <param name="logoutUrl">The url received upon the log out</param>
        /// <param name="sessionExpiry">The timestamp of the session expiration</param>
        internal UnityUser(string accessToken, string displayName, string userId, Uri logoutUrl, DateTime sessionExpiry)
            : this(accessToken, displayName, userId)
        {
            // Only this internal path sets the logout URL and session expiry.
            LogoutUrl = logoutUrl;
            SessionExpiry = sessionExpiry;
        }
    }
}
