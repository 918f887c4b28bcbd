/*
 * Performs project server operations over REST. Each method builds one HttpRequestMessage for a
 * path under Address, adds the shared headers and a bearer token, and sends it through the
 * injected IRestHttpClient. It then checks the status and, when a result is returned, reads the
 * body, deserializes it into a JSON type and maps that to a model with ToProto. A non-success
 * status stops the sequence with an exception before any body is read. The state shared across
 * calls is the base class's Address and AppId plus the HTTP client, which the caller creates and
 * disposes.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Unity.Reflect.ProjectServer.Services;
using Unity.Reflect.Services.Models;
using Unity.Reflect.Utils;

namespace Unity.Reflect
{
    internal sealed class ProjectServerHttpClient : ProjectServerClient
    {
        /// <summary>
        /// Every request goes through this client, and this class never disposes it, so its
        /// lifetime belongs to the caller. PublisherConfig.Convert, for example, wraps both objects
        /// in using blocks.
        /// </summary>
        private readonly IRestHttpClient m_HttpClient;

        /// <summary>
        /// Derives the address from the region provider by asking CloudConfiguration for its HTTP
        /// form; appId and userDataFolder pass to the base unchanged.
        /// </summary>
        internal ProjectServerHttpClient(RegionUtils.Provider provider, string appId, IRestHttpClient httpClient, string userDataFolder = null) :
            base(CloudConfiguration.ProjectServerAddress(provider, Utils.Protocol.Http), appId, userDataFolder)
        {
            m_HttpClient = httpClient;
        }

        /// <summary>
        /// Takes an explicit address instead, so a caller can aim the client at a server without
        /// going through the region lookup.
        /// </summary>
        internal ProjectServerHttpClient(string address, string appId, IRestHttpClient httpClient, string userDataFolder = null) : base(address, appId, userDataFolder)
        {
            m_HttpClient = httpClient;
        }

        internal override async Task<UserInfo> GetUserInfoCore(string token)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Get, new Uri(Address, "/api/users/me")))
            {
                // Uses the parameterless overload; the access-token, refresh and seat requests
                // further down pass AppId instead.
                request.AddReflectHeaders();
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                // The using block disposes only the request; the response comes back from the
                // injected client and is read inside the block.
                var response = await m_HttpClient.GetResponse(request).ConfigureAwait(false);
                // Throws HttpRequestException for any non-2xx status, so a rejected token ends
                // here and no deserialization is attempted.
                response.EnsureSuccessStatusCode();
                var            text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // Parsing goes through the same injected client that sent the request, then
                // ToProto maps the JSON shape onto the returned model.
                UserInfoJSON userInfoJson = m_HttpClient.Deserialize<UserInfoJSON>(text);
                return userInfoJson.ToProto();
            }
        }

        internal override async Task<RequestLicenseResponse> RequestLicenseCore(UnityUser user)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Get, new Uri(Address, "/api/licenses/request")))
            {
                request.AddReflectHeaders();
                // The bearer token is read from the user object rather than passed in, so user
                // must be non-null.
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", user.AccessToken);
                var response = await m_HttpClient.GetResponse(request).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                var             text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                LicenseInfoJSON licenseInfo = m_HttpClient.Deserialize<LicenseInfoJSON>(text);
                // Only the License field of the new response is filled, from the parsed license.
                return new RequestLicenseResponse() { License = licenseInfo.ToProto() };
            }
        }

        internal override async Task<ListViewerProjectsResponse> ListViewerProjectsCore(string token)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Get, new Uri(Address, "/api/hostedprojects")))
            {
                request.AddReflectHeaders();
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                var response = await m_HttpClient.GetResponse(request).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                var responseText = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var responseJson = m_HttpClient.Deserialize<ListHostedProjectsResponseJSON>(responseText);
                // ToViewerProjectsProto, not ToProto, turns the hosted project list into the
                // viewer response.
                return responseJson.ToViewerProjectsProto();
            }
        }

        internal override async Task<ListProjectsResponse> ListProjectsAsync(string token)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Get, new Uri(Address, "/api/projects")))
            {
                request.AddReflectHeaders();
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                var response = await m_HttpClient.GetResponse(request).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                var responseText = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var responseJson = m_HttpClient.Deserialize<ListProjectsResponseJSON>(responseText);
                return responseJson.ToProto();
            }
        }

        internal override async Task<ListSyncServersResponse> ListSyncServersAsync(string token)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Get, new Uri(Address, "/api/servers")))
            {
                request.AddReflectHeaders();
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                var response = await m_HttpClient.GetResponse(request).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                var responseText = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // Each list endpoint has its own JSON response type, parsed and converted the same
                // way as the calls above.
                var responseJson = m_HttpClient.Deserialize<ListSyncServersResponseJSON>(responseText);
                return responseJson.ToProto();
            }
        }

        internal override SyncServerAccessTokenResponse GetSyncServerAccessToken(string token, string serverId, ProjectAccessType accessType)
        {
            // A null serverId interpolates as an empty string, giving /api/servers//access-token.
            using (var request = new HttpRequestMessage(HttpMethod.Get, new Uri(Address, $"/api/servers/{serverId}/access-token")))
            {
                request.AddReflectHeaders();
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                // Each await runs inside Task.Run, so its continuation does not need the caller's
                // synchronization context while this thread blocks on Result. Any failure
                // therefore arrives wrapped in an AggregateException.
                var response = Task.Run(async () => await m_HttpClient.GetResponse(request).ConfigureAwait(false)).Result;
                response.EnsureSuccessStatusCode();
                // Reading the body blocks the same way, after the status check has already passed.
                var responseText = Task.Run(async () => await response.Content.ReadAsStringAsync().ConfigureAwait(false)).Result;
                var responseJson = m_HttpClient.Deserialize<SyncServerAccessTokenResponseJSON>(responseText);
                return responseJson.ToProto();
            }
        }

        internal override async Task<SyncServerAccessTokenResponse> GetSyncServerAccessTokenAsync(string token, string serverId, ProjectAccessType accessType)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Get, new Uri(Address, $"/api/servers/{serverId}/access-token")))
            {
                request.AddReflectHeaders();
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                var response = await m_HttpClient.GetResponse(request).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                var responseText = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var responseJson = m_HttpClient.Deserialize<SyncServerAccessTokenResponseJSON>(responseText);
                return responseJson.ToProto();
            }
        }

        public override async Task<UnityProject> GetSharingProjectInfo(string cloudServiceAccessToken, string linkToken)
        {
            // linkToken forms the last path segment, so the project is found from the shared link
            // itself rather than from a project id.
            using (var request = new HttpRequestMessage(HttpMethod.Get, new Uri(Address, $"/api/hostedprojects/from-link/{linkToken}")))
            {
                request.AddReflectHeaders();
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", cloudServiceAccessToken);
                var response = await m_HttpClient.GetResponse(request).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                var responseText = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var responseJson = m_HttpClient.Deserialize<HostedProjectJSON>(responseText);
                // The parsed proto is wrapped in a UnityProject, with true always passed as the
                // second argument on this path.
                return new UnityProject(responseJson.ToProto(), true);
            }
        }

        public override async Task<SharingLinkInfo> GetSharingLinkInfo(string cloudServiceAccessToken, UnityProject project)
        {
            // Both the host's server id and the project id come from project, so project.Host must
            // be set.
            using (var request = new HttpRequestMessage(HttpMethod.Get, new Uri(Address, $"/api/servers/{project.Host.ServerId}/projects/{project.ProjectId}/link")))
            {
                request.AddReflectHeaders();
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", cloudServiceAccessToken);
                var response = await m_HttpClient.GetResponse(request).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                var responseText = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var responseJson = m_HttpClient.Deserialize<GetLinkResponseJSON>(responseText);
                return new SharingLinkInfo(responseJson.ToProto());
            }
        }

        public override async Task<SharingLinkInfo> UpdateSharingLinkPermission(string cloudServiceAccessToken, UnityProject project, LinkPermission permission)
        {
            // The enum member name goes into the path via ToString, so renaming a LinkPermission
            // member changes the URL sent. The POST carries no body.
            using (var request = new HttpRequestMessage(HttpMethod.Post, new Uri(Address, $"/api/servers/{project.Host.ServerId}/projects/{project.ProjectId}/link/permission/{permission.ToString()}")))
            {
                request.AddReflectHeaders();
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", cloudServiceAccessToken);
                var response = await m_HttpClient.GetResponse(request).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                var responseText = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var responseJson = m_HttpClient.Deserialize<GetLinkResponseJSON>(responseText);
                // The reply describes the updated link and is parsed exactly as in
                // GetSharingLinkInfo.
                return new SharingLinkInfo(responseJson.ToProto());
            }
        }

        public override async Task<AccessToken> CreateAccessToken(UnityProject project, string userLoginToken)
        {
            // Unlike the other project calls, the ids travel as query parameters, both taken from
            // project.
            using (var request = new HttpRequestMessage(HttpMethod.Get, new Uri(Address, $"/api/auth/access_token?project_id={project.ProjectId}&server_id={project.Host.ServerId}")))
            {
                // AppId goes into the headers for this request and for each later token, refresh
                // and seat request.
                request.AddReflectHeaders(AppId);
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", userLoginToken);
                var response = await m_HttpClient.GetResponse(request).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                var responseText = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var responseJson = m_HttpClient.Deserialize<AccessTokenResponseJSON>(responseText);
                return new AccessToken(responseJson.ToProto());
            }
        }

        public override async Task<AccessToken> CreateAccessToken(string linkToken, string userLoginToken)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Get, new Uri(Address, $"/api/auth/access_token?link_token={linkToken}")))
            {
                request.AddReflectHeaders(AppId);
                // A null, empty or whitespace login token sends the request with no Authorization
                // header, leaving the link token in the query as the only credential.
                if (!string.IsNullOrWhiteSpace(userLoginToken))
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", userLoginToken);
                }
                var response = await m_HttpClient.GetResponse(request).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                var responseText = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var responseJson = m_HttpClient.Deserialize<AccessTokenResponseJSON>(responseText);
                return new AccessToken(responseJson.ToProto());
            }
        }

        public override async Task<AccessToken> RefreshAccessToken(string refreshToken)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Get, new Uri(Address, $"/api/auth/refresh")))
            {
                request.AddReflectHeaders(AppId);
                // The refresh token itself is the bearer credential here; the reply has the same
                // JSON shape as the CreateAccessToken replies.
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", refreshToken);
                var response = await m_HttpClient.GetResponse(request).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                var            responseText = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var            responseJson = m_HttpClient.Deserialize<AccessTokenResponseJSON>(responseText);
                return new AccessToken(responseJson.ToProto());
            }
        }

        public override async Task KeepAliveFloatingSeat(string cloudServicesAccessToken)
        {
            // PUT on the seat path; nothing is read back, so success means only that the status
            // check passed.
            using (var request = new HttpRequestMessage(HttpMethod.Put, new Uri(Address, $"/api/auth/seat")))
            {
                request.AddReflectHeaders(AppId);
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", cloudServicesAccessToken);
                var response = await m_HttpClient.GetResponse(request).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
            }
        }

        public override async Task ReleaseFloatingSeat(string cloudServicesAccessToken)
        {
            // DELETE on the same seat path as the keep-alive; like it, only the status is checked.
            using (var request = new HttpRequestMessage(HttpMethod.Delete, new Uri(Address, $"/api/auth/seat")))
            {
                request.AddReflectHeaders(AppId);
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", cloudServicesAccessToken);
                var response = await m_HttpClient.GetResponse(request).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
            }
        }
    }
}
