using System;
using System.Collections.Generic;
using System.Linq;
using Unity.Reflect.ProjectServer.Services;

namespace Unity.Reflect
{
    /// <summary>
    /// A wrapper for the access token information used to identify the client.
    /// </summary>
    public class AccessToken
    {
        /// <summary>
        /// The Unity Accounts bearer token used by the client to authenticate with the Reflect service.  
        /// </summary>
        public string RefreshToken { get; private set; }
        /// <summary>
        /// The Unity Accounts bearer token used by the client to authenticate with the Cloud Services.  
        /// </summary>
        public string CloudServicesAccessToken { get; private set; }
        /// <summary>
        /// Token used by the client to authenticate with the Reflect synchronization service.  
        /// </summary>
        public string SyncServiceAccessToken { get; private set; }
        /// <summary>
        /// The length of the access token's validity.
        /// </summary>
        public TimeSpan AccessTokenExpiry { get; private set; }
        /// <summary>
        /// The length of time that the client should keep the floating seat alive
        /// </summary>
        public TimeSpan FloatingSeatDuration { get; private set; }
        /// <summary>
        /// The user who requested the generation of this token
        /// </summary>
        public UnityUser UnityUser { get; private set; }
        /// <summary>
        /// The project that the publisher is publishing to
        /// </summary>
        public UnityProject UnityProject { get; private set; }

        /// <summary>
        /// Stays null for tokens made with the public constructor. GetEntitlements then throws
        /// NullReferenceException unless UpdateAccessToken copied in a token built from a response.
        /// </summary>
        internal UserInfo UserInfo { get; private set; }

        /// <summary>
        /// Creates a new <see cref="AccessToken"/> instance
        /// </summary>
        public AccessToken() { }

        /// <summary>
        /// Updates the current access token with the information about the given access token
        /// </summary>
        /// <param name="accessToken">The given access token to retrieve information from</param>
        public void UpdateAccessToken(AccessToken accessToken)
        {
            // Every field is overwritten, including with nulls; references to the project, user
            // and user info are shared, not cloned.
            UnityProject = accessToken.UnityProject;
            UserInfo = accessToken.UserInfo;
            RefreshToken = accessToken.RefreshToken;
            CloudServicesAccessToken = accessToken.CloudServicesAccessToken;
            SyncServiceAccessToken = accessToken.SyncServiceAccessToken;
            AccessTokenExpiry = accessToken.AccessTokenExpiry;
            FloatingSeatDuration = accessToken.FloatingSeatDuration;
            UnityUser = accessToken.UnityUser;
        }

        /// <summary>
        /// Returns the list of the Ids corresponding to the user's license
        /// </summary>
        /// <returns>List of string containing the information about the entitlements</returns>
        public List<string> GetEntitlements()
        {
            // A new list is built on each call, so callers may modify it freely.
            return UserInfo.Entitlements.Select(ui => ui.EntitlementId).ToList();
        }

        internal AccessToken(AccessTokenResponse accessTokenResponse)
        {
            // The project is marked connected because it arrived with a live token response.
            this.UnityProject = new UnityProject(accessTokenResponse.HostedProject, true);
            UserInfo = accessTokenResponse.User;
            RefreshToken = accessTokenResponse.RefreshToken;
            CloudServicesAccessToken = accessTokenResponse.CloudServicesAccessToken;
            SyncServiceAccessToken = accessTokenResponse.SyncServiceAccessToken;
            AccessTokenExpiry = TimeSpan.FromSeconds(accessTokenResponse.AccessTokensExpireInSeconds);
            FloatingSeatDuration = TimeSpan.FromSeconds(accessTokenResponse.FloatingSeatKeepAliveInterval);
            // The user is derived from the response's user info with an empty token string.
            UnityUser = Services.Client.Converter.ToApi(accessTokenResponse.User, String.Empty);
        }
    }
}
