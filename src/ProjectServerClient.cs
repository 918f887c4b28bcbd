/*
 * Provides a project server client whose public operations (user info, viewer project listing,
 * license requests, remote host lookup, project access checks) run on abstract transport calls
 * that subclasses supply. Create returns a gRPC subclass when no REST client is passed, and an
 * HTTP subclass otherwise. When a user data folder is given, user info and viewer project list
 * responses are saved as protobuf files after each successful call. Those files are read back when
 * later calls fail with connection, authentication or compliance errors, so callers still get the
 * last known data. Cached user info older than thirty days is deleted at the start of each
 * GetUserInfo call.
 */
using Google.Protobuf;
using System;
using System.IO;
using System.Linq;
using Google.Protobuf.WellKnownTypes;
using System.Threading.Tasks;
using Unity.Reflect.ProjectServer.Services;
using Unity.Reflect.Services.Client;
using Unity.Reflect.Utils;
using AuthenticationException = System.Security.Authentication.AuthenticationException;
using Unity.Reflect.Source.Utils.Errors;
using static Unity.Reflect.ProjectServer.Services.AuthenticationService;
using static Unity.Reflect.ProjectServer.Services.PublisherService;
using static Unity.Reflect.ProjectServer.Services.ViewerService;
using static Unity.Reflect.ProjectServer.Services.LinkSharingService;

namespace Unity.Reflect
{
    /// <summary>
    /// Cloud Project Server Client API
    /// </summary>
    public abstract class ProjectServerClient : IDisposable
    {
        /// <summary>
        /// Application id handed to the transport through AppId; in the Unity Editor the fixed
        /// editor value replaces it.
        /// </summary>
        readonly string m_AppId;
        /// <summary>
        /// Age limit for cached user info files: TryPurgeCache deletes any whose last write time is
        /// older than now minus this span.
        /// </summary>
        static readonly TimeSpan s_UserInfoTTL = TimeSpan.FromDays(30);
        /// <summary>
        /// User info files are named "&lt;prefix&gt;-&lt;MD5 of token&gt;" and viewer project files
        /// "&lt;prefix&gt;-&lt;user id&gt;", so each token or user has its own file and a new
        /// response overwrites the old one.
        /// </summary>
        const string k_UserInfoFilePrefix = ".userinfo";
        const string k_UserHostedProjectsFilePrefix = ".userhostedprojects";
        /// <summary>
        /// Null or empty disables caching entirely: nothing is written, purged or read back.
        /// </summary>
        readonly string m_UserDataFolder;

        /// <summary>
        /// The cache fallbacks in GetUserInfo and ListProjects only catch ConnectionException,
        /// ComplianceException, AuthenticationException and UnauthorizedException, so an
        /// implementation must raise failures as these types for offline data to be served.
        /// </summary>
        internal abstract Task<UserInfo> GetUserInfoCore(string token);
        internal abstract Task<ListViewerProjectsResponse> ListViewerProjectsCore(string token);
        internal abstract Task<RequestLicenseResponse> RequestLicenseCore(UnityUser user);

        internal abstract Task<ListProjectsResponse> ListProjectsAsync(string token);
        internal abstract Task<ListSyncServersResponse> ListSyncServersAsync(string token);

        /// <summary>
        /// Blocking and awaitable variants of the same token request; GetRemoteHost uses the
        /// awaitable one.
        /// </summary>
        internal abstract SyncServerAccessTokenResponse GetSyncServerAccessToken(string token, string serverId, ProjectAccessType accessType);

        internal abstract Task<SyncServerAccessTokenResponse> GetSyncServerAccessTokenAsync(string token, string serverId, ProjectAccessType accessType);

        public abstract Task<UnityProject> GetSharingProjectInfo(string cloudServiceAccessToken, string linkToken);
        public abstract Task<SharingLinkInfo> GetSharingLinkInfo(string cloudServiceAccessToken, UnityProject project);
        public abstract Task<SharingLinkInfo> UpdateSharingLinkPermission(string cloudServiceAccessToken, UnityProject project, LinkPermission permission);
        public abstract Task<AccessToken> CreateAccessToken(UnityProject project, string userLoginToken);
        public abstract Task<AccessToken> CreateAccessToken(string linkToken, string userLoginToken);
        public abstract Task<AccessToken> RefreshAccessToken(string refreshToken);
        public abstract Task KeepAliveFloatingSeat(string cloudServicesAccessToken);
        public abstract Task ReleaseFloatingSeat(string cloudServicesAccessToken);

        protected Uri Address { get; private set; }
        internal string AppId => Compliance.IsUnityEditor ? "UNITY_EDITOR" : m_AppId; // To help debug Cloud Services issues with backend developers
        bool IsCacheEnabled => !string.IsNullOrEmpty(m_UserDataFolder);

        /// <summary>
        /// With a null httpClient a gRPC client is built and resolves its address from the
        /// provider; otherwise an HTTP client sends requests through the given REST client.
        /// </summary>
        public static ProjectServerClient Create(RegionUtils.Provider provider, string appId, string userDataFolder = null, IRestHttpClient httpClient = null)
        {
            return httpClient == null ?
                   new ProjectServerGrpcClient(provider, appId, userDataFolder) :
                   (ProjectServerClient)new ProjectServerHttpClient(provider, appId, httpClient, userDataFolder);
        }
        
        /// <summary>
        /// The address must be an absolute URI, because the base constructor parses it with new
        /// Uri.
        /// </summary>
        public static ProjectServerClient Create(string address, string appId, string userDataFolder = null, IRestHttpClient httpClient = null)
        {
            return httpClient == null ?
                   new ProjectServerGrpcClient(address, appId, userDataFolder) :
                   (ProjectServerClient)new ProjectServerHttpClient(address, appId, httpClient, userDataFolder);
        }

        /// <summary>
        /// Runs once, before the first instance or static member is used, so DNS resolution and
        /// proxy setup are done before any subclass opens a connection.
        /// </summary>
        static ProjectServerClient()
        {
            GrpcUtils.InitDnsResolver();
            GrpcUtils.SetupProxy(false);
        }

        /// <summary>
        /// Returned as the message of the collection that ListProjects builds on a compliance
        /// error.
        /// </summary>
        protected string ComplianceErrorMessage { get; private set; } = Compliance.IsUnityEditor ?
                "A Reflect subscription and Unity Pro are required to use Reflect." :
                "A Reflect subscription is required to use Reflect.";

        protected ProjectServerClient(string address, string appId, string userDataFolder = null)
        {
            // Throws UriFormatException for a relative or malformed address; subclasses read
            // Address to open their connection.
            Address = new Uri(address);
            m_UserDataFolder = userDataFolder;
            m_AppId = appId;
        }

        public void Dispose()
        {
            // The base Dispose(bool) does nothing; subclasses override it to release their
            // transport.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }
        
        /// <summary>
        /// Lists the user's sync servers and picks the one with the given id; Single throws
        /// InvalidOperationException if none or more than one matches. It then requests a
        /// PublishProject access token for that server and returns the server and token together.
        /// </summary>
        internal async Task<UnityProjectHost> GetRemoteHost(UnityUser user, string serverId)
        {
            ListSyncServersResponse remoteServersInfos = await ListSyncServersAsync(user.AccessToken).ConfigureAwait(false);
            SyncServer remoteServerInfo = remoteServersInfos.Servers.Single(s => s.ServerId == serverId);

            SyncServerAccessTokenResponse accessTokenResponse = await GetSyncServerAccessTokenAsync(user.AccessToken, remoteServerInfo.ServerId, ProjectAccessType.PublishProject).ConfigureAwait(false);
            return new UnityProjectHost(remoteServerInfo, accessTokenResponse.Token);
        }

        /// <summary>
        /// True if any project in the user's publisher list has this id. Nothing is cached here and
        /// failures reach the caller.
        /// </summary>
        internal async Task<bool> IsProjectAccessible(UnityUser user, string projectId)
        {
            var response = await ListProjectsAsync(user.AccessToken).ConfigureAwait(false);
            return response.Projects.Any(p => p.Id == projectId);
        }

        /// <summary>
        /// Purges stale cache files first, then fetches user info and caches it on success. On
        /// ConnectionException it falls back to this token's cached copy; any other exception, such
        /// as an authentication failure, propagates with no fallback.
        /// </summary>
        public async Task<UnityUser> GetUserInfo(string token)
        {
            string cacheFileName = $"{k_UserInfoFilePrefix}-{HashingUtils.MD5Hash(token)}";
            // The pattern ".userinfo-*" matches every token's file, so one call purges stale
            // entries for all users, not just this one.
            TryPurgeCache(k_UserInfoFilePrefix + "-*", s_UserInfoTTL);

            UserInfo userInfoResponse;
            try
            {
                userInfoResponse = await GetUserInfoCore(token).ConfigureAwait(false);
                CacheResponse(userInfoResponse, cacheFileName);
            }
            catch (ConnectionException)
            {
                userInfoResponse = LoadCachedResponse<UserInfo>(cacheFileName);
                if (userInfoResponse == null)
                    throw;
            }

            return Converter.ToApi(userInfoResponse, token);
        }

        /// <summary>
        /// Compliance, authentication and connection failures never throw here; they become a
        /// status on the returned collection, along with the user's last cached list or an empty
        /// one. Any other exception propagates.
        /// </summary>
        public async Task<UnityProjectCollection> ListProjects(UnityUser user)
        {
            var response = new ListViewerProjectsResponse();
            string cacheFileName = $"{k_UserHostedProjectsFilePrefix}-{user.UserId}";
            var status = UnityProjectCollection.StatusOption.Success;
            try
            {
                // Checked locally first: a non-compliant client makes no network call and neither
                // writes nor reads the cache.
                if (!Compliance.IsCompliant)
                {
                    status = UnityProjectCollection.StatusOption.ComplianceError;
                }
                else
                {
                    response = await ListViewerProjectsCore(user.AccessToken).ConfigureAwait(false);
                    CacheResponse(response, cacheFileName);
                }
            }
            catch (ComplianceException)
            {
                response = LoadCachedResponse<ListViewerProjectsResponse>(cacheFileName) ?? new ListViewerProjectsResponse();
                status = UnityProjectCollection.StatusOption.ComplianceError;
            }
            catch (Exception e) when (e is AuthenticationException || e is UnauthorizedException)
            {
                // Falls back to the cached list, or an empty one if there is none, and records why
                // the server could not be used.
                response = LoadCachedResponse<ListViewerProjectsResponse>(cacheFileName) ?? new ListViewerProjectsResponse();
                status = UnityProjectCollection.StatusOption.AuthenticationError;
            }
            catch (ConnectionException)
            {
                response = LoadCachedResponse<ListViewerProjectsResponse>(cacheFileName) ?? new ListViewerProjectsResponse();
                status = UnityProjectCollection.StatusOption.ConnectionError;
            }

            // A compliance error, whether found locally or thrown by the server, always yields an
            // empty collection carrying ComplianceErrorMessage.
            if (status == UnityProjectCollection.StatusOption.ComplianceError)
                return new UnityProjectCollection(Enumerable.Empty<UnityProject>(), status, ComplianceErrorMessage);

            // Projects are marked connected only when the list came fresh from the server;
            // projects served from the cache are flagged as not connected.
            bool connected = status == UnityProjectCollection.StatusOption.Success;
            return new UnityProjectCollection(response.Projects.Select(p => new UnityProject(p, connected)), status, string.Empty);
        }

        public async Task RequestLicense(UnityUser user)
        {
            // Adds the license info to the user information.
            var response = await RequestLicenseCore(user).ConfigureAwait(false);
            // A license of type None means no seat was granted; the exception leaves user.License
            // unchanged.
            if (response.License.Type == LicenseType.None)
            {
                throw new LicenseUnavailableException("No available license seats were found for this application.");
            }
            user.License = Converter.ToApi(response.License);
        }
        
        /// <summary>
        /// Deletes files matching the pattern in the user data folder when their last write is
        /// older than ttl. With a 30-day ttl, a file written 31 days ago is deleted and one written
        /// 29 days ago is kept.
        /// </summary>
        void TryPurgeCache(string filePattern, TimeSpan ttl)
        {
            if (!IsCacheEnabled)
                return;

            string[] files;
            try
            {
                files = Directory.GetFiles(m_UserDataFolder, filePattern);
            }
            catch (DirectoryNotFoundException)
            {
                // A folder that does not exist yet has nothing to purge. Other errors from
                // GetFiles are not caught and propagate.
                return;
            }

            foreach (string file in files)
            {
                FileInfo fileInfo = new FileInfo(file);
                if (fileInfo.LastWriteTimeUtc < DateTime.UtcNow - ttl)
                {
                    try
                    {
                        fileInfo.Delete();
                    }
                    catch (Exception e)
                    {
                        // A failed delete is only logged, so the loop goes on to the remaining
                        // files.
                        Logger.Warn("Failed to delete user data file '" + file + "': " + e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the message to a file in the user data folder, creating the folder if needed. A
        /// write IOException is swallowed, so a failed cache write never fails the call that
        /// produced the response, but errors from CreateDirectory are outside the try and
        /// propagate.
        /// </summary>
        protected void CacheResponse(IMessage message, string filename)
        {
            if (!IsCacheEnabled)
                return;

            Directory.CreateDirectory(m_UserDataFolder);
            try
            {
                FileUtils.SaveMessage(message, Path.Combine(m_UserDataFolder, filename));
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Returns default, which is null for protobuf message classes, when caching is off, the
        /// file or folder is missing, or the content cannot be parsed; a parse error is also
        /// logged. Callers treat null as having no cache.
        /// </summary>
        protected T LoadCachedResponse<T>(string filename) where T : IMessage
        {
            if (IsCacheEnabled)
            {
                try
                {
                    return FileUtils.ReadMessage<T>(Path.Combine(m_UserDataFolder, filename));
                }
                catch (FileNotFoundException)
                {
                }
                catch (System.IO.DirectoryNotFoundException)
                {
                }
                catch (InvalidProtocolBufferException e)
                {
                    Logger.Error($"Error occurred while loading cached data: {e}");
                }
            }
            return default;
        }

        public static string ProjectServerAddress(RegionUtils.Provider provider, Protocol protocol = Protocol.Grpc)
        {
            // Uses the environment currently configured for cloud services.
            return ProjectServerAddress(provider, Utils.CloudConfiguration.GetEnvironment(), protocol);
        }

        public static string ProjectServerAddress(RegionUtils.Provider provider, CloudEnvironment environment, Protocol protocol = Protocol.Grpc)
        {
            return CloudConfiguration.ProjectServerAddress(provider, environment, protocol);
        }

        protected static class CloudConfiguration
        {

            /// <summary>
            /// In Development the address comes from the system environment and must parse as an
            /// absolute URI, otherwise NotSupportedException is thrown. In other environments the
            /// protocol sets the service name and default port: gRPC uses "p" and 10010, HTTP uses
            /// "web.p" and 8080, and gRPC-Web uses "p" and 5555. These are passed to
            /// GetServiceAddress.
            /// </summary>
            public static string ProjectServerAddress(
                RegionUtils.Provider provider, CloudEnvironment environment, Protocol protocol = Protocol.Grpc)
            {
                if (environment == CloudEnvironment.Development)
                {
                    if (!Uri.TryCreate(Utils.CloudConfiguration.GetEnvFromSystemEnv(), UriKind.Absolute, out Uri envURI))
                        throw new NotSupportedException("Invalid URL provided");

                    // Uri.ToString can normalise the text, for example adding a trailing slash to
                    // a bare host, so the result may differ from the raw environment value.
                    return envURI.ToString();
                }

                int defaultPort = 10010;
                string serviceName = "p";

                if (protocol == Protocol.Http)
                {
                    serviceName = "web." + serviceName;
                    defaultPort = 8080;
                }
                else if (protocol == Protocol.GrpcWeb)
                {
                    defaultPort = 5555;
                }

                return Utils.CloudConfiguration.GetServiceAddress(provider, environment, serviceName, defaultPort, "project");
            }

            public static string ProjectServerAddress(RegionUtils.Provider provider, Protocol protocol = Protocol.Grpc)
            {
                return ProjectServerAddress(provider, Utils.CloudConfiguration.GetEnvironment(), protocol);
            }
        }
    }
}
