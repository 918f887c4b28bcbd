/*
 * Implements the project server client over gRPC. One channel, opened from the base Address in the
 * constructor, is shared by every call and shut down on Dispose. Each call builds a new service
 * client over a ServiceCallInvoker that carries the app id and an interceptor adding the caller's
 * token as the authorization header. Some calls go through ReflectGrpcUtils.GrpcCall,
 * GetUserInfoCore maps RpcException itself, and the rest return gRPC results and errors unchanged.
 */
using System;
using System.Threading.Tasks;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Unity.Reflect.Services.Client;
using Unity.Reflect.Source.Utils.Errors;
using static Unity.Reflect.ProjectServer.Services.AuthenticationService;
using static Unity.Reflect.ProjectServer.Services.PublisherService;
using static Unity.Reflect.ProjectServer.Services.ViewerService;
using static Unity.Reflect.ProjectServer.Services.LinkSharingService;
using Unity.Reflect.ProjectServer.Services;
using Unity.Reflect.Utils;
using AuthenticationException = System.Security.Authentication.AuthenticationException;

namespace Unity.Reflect
{
    /// <summary>
    /// Project Server Client using GRPC protocol.
    /// </summary>
    internal sealed class ProjectServerGrpcClient : ProjectServerClient
    {
        /// <summary>
        /// Shared by every service client this class creates; calls must not be made after Dispose
        /// shuts it down.
        /// </summary>
        readonly Channel m_Channel;
        /// <summary>
        /// Stops a second Dispose from shutting the channel down again.
        /// </summary>
        bool m_Disposed;

        /// <summary>
        /// Resolves the gRPC address for the provider in the current cloud environment before the
        /// channel is opened.
        /// </summary>
        internal ProjectServerGrpcClient(RegionUtils.Provider provider, string appId, string userDataFolder = null) : this(CloudConfiguration.ProjectServerAddress(provider), appId, userDataFolder) {}
        
        internal ProjectServerGrpcClient(string address, string appId, string userDataFolder = null) : base(address, appId, userDataFolder)
        {
            m_Channel = GrpcUtils.CreateChannel(Address);
        }

        /// <summary>
        /// Blocks until channel shutdown finishes. Shutdown only happens on the disposing path, and
        /// after the first call nothing further is done apart from the base call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
                if (disposing)
                {
                    m_Channel?.ShutdownAsync().Wait();
                }
                m_Disposed = true;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The token is captured by the interceptor's closure, so each invoker sends only the token
        /// its call was made with and nothing is shared between calls.
        /// </summary>
        ServiceCallInvoker CreateServiceCallInvoker(string token)
        {
            return new ServiceCallInvoker(
                m_Channel,
                AppId,
                new AuthInterceptor((context, metadata) => { GrpcUtils.AddAuthorizationHeader(metadata, token); }));
        }
        
        /// <summary>
        /// The call is awaited inside the try, so its failures are mapped below and a transient
        /// one reaches GetUserInfo's ConnectionException fallback.
        /// </summary>
        internal override async Task<UserInfo> GetUserInfoCore(string token)
        {
            try
            {
                var client = new AuthenticationServiceClient(CreateServiceCallInvoker(token));
                return await client.GetUserInfoAsync(new Empty()).ResponseAsync.ConfigureAwait(false);
            }
            catch (RpcException e)
            {
                // Unauthenticated becomes AuthenticationException, and transient failures become
                // ConnectionException, the only type GetUserInfo falls back to its cache for.
                if (e.StatusCode == StatusCode.Unauthenticated)
                {
                    throw new AuthenticationException("The access token is expired or invalid", e);
                }

                if (GrpcUtils.IsTransientException(e))
                {
                    throw new Source.Utils.Errors.ConnectionException("Connection to cloud services failed", e);
                }

                // Every other gRPC status is also reported as AuthenticationException, so it
                // propagates from GetUserInfo with no cache fallback.
                throw new AuthenticationException("The access token is expired or invalid", e);
            }
        }

        /// <summary>
        /// Returns the gRPC task directly, so an RpcException reaches RequestLicense's caller
        /// unmapped.
        /// </summary>
        internal override Task<RequestLicenseResponse> RequestLicenseCore(UnityUser user)
        {
            var client = new AuthenticationServiceClient(CreateServiceCallInvoker(user.AccessToken));
            return client.RequestLicenseAsync(new Empty()).ResponseAsync;
        }

        /// <summary>
        /// Awaits without ConfigureAwait(false), so the continuation resumes on the captured
        /// synchronization context; it completes with no result.
        /// </summary>
        internal async Task CreateProject(string token, string projectName, string orgId)
        {
            var client = new PublisherServiceClient(CreateServiceCallInvoker(token));
            var projectRequest = new CreateProjectRequest
            {
                ProjectName = projectName,
                OrganizationId = orgId
            };
            await client.CreateProjectAsync(projectRequest).ResponseAsync;
        }

        /// <summary>
        /// No error mapping here: an RpcException reaches IsProjectAccessible's caller as is.
        /// </summary>
        internal override async Task<ListProjectsResponse> ListProjectsAsync(string token)
        {
            var client = new PublisherServiceClient(CreateServiceCallInvoker(token));
            return await client.ListProjectsAsync(new Empty()).ResponseAsync.ConfigureAwait(false);
        }

        /// <summary>
        /// ListProjects only falls back to its cache for compliance, authentication and connection
        /// exception types, so offline listing depends on this call surfacing failures as those
        /// types.
        /// </summary>
        internal override async Task<ListViewerProjectsResponse> ListViewerProjectsCore(string token)
        {
            return await ReflectGrpcUtils.GrpcCall(async () =>
            {
                var client = new ViewerServiceClient(CreateServiceCallInvoker(token));
                var request = new ListViewerProjectsRequest
                {
                    Config = new ClientConfig
                    {
                        IncludeCloudSyncServer = true
                    }
                };
                // AsyncUnaryCall can be awaited directly; this yields the same response as
                // awaiting ResponseAsync.
                return await client.ListProjectsAsync(request);
            }).ConfigureAwait(false);
        }

        internal override async Task<ListSyncServersResponse> ListSyncServersAsync(string token)
        {
            var client = new PublisherServiceClient(CreateServiceCallInvoker(token));
            var request = new ListSyncServersRequest {Config = new ClientConfig {IncludeCloudSyncServer = true}};
            return await client.ListSyncServersAsync(request).ResponseAsync.ConfigureAwait(false);
        }

        /// <summary>
        /// Synchronous: blocks the calling thread until the server replies or the call fails.
        /// </summary>
        internal override SyncServerAccessTokenResponse GetSyncServerAccessToken(string token, string serverId, ProjectAccessType accessType)
        {
            var client = new AuthenticationServiceClient(CreateServiceCallInvoker(token));
            var request = new SyncServerAccessTokenRequest {AccessType = accessType, ServerId = serverId};
            return client.GetSyncServerAccessToken(request);
        }

        internal override async Task<SyncServerAccessTokenResponse> GetSyncServerAccessTokenAsync(string token, string serverId, ProjectAccessType accessType)
        {
            var client = new AuthenticationServiceClient(CreateServiceCallInvoker(token));
            var request = new SyncServerAccessTokenRequest {AccessType = accessType, ServerId = serverId};
            return await client.GetSyncServerAccessTokenAsync(request);
        }

        /// <summary>
        /// Resolves a sharing link token to its hosted project; the result is marked connected
        /// because it came straight from the server.
        /// </summary>
        public override Task<UnityProject> GetSharingProjectInfo(string cloudServiceAccessToken, string linkToken)
        {
            return ReflectGrpcUtils.GrpcCall(async () =>
            {
                var client = new LinkSharingServiceClient(CreateServiceCallInvoker(cloudServiceAccessToken));
                var request = new GetProjectInfoRequest
                {
                    LinkToken = linkToken
                };

                var projectResponse = await client.GetProjectInfoAsync(request);

                return new UnityProject(projectResponse.HostedProject, true);
            });
        }

        public override Task<SharingLinkInfo> GetSharingLinkInfo(string cloudServiceAccessToken, UnityProject project)
        {
            return ReflectGrpcUtils.GrpcCall(async () =>
            {
                var client = new LinkSharingServiceClient(CreateServiceCallInvoker(cloudServiceAccessToken));

                // The project is identified by its id together with its host's server id, so
                // project.Host must be set or building the request throws NullReferenceException.
                var request = new GetLinkRequest
                {
                   HostedProjectId = new HostedProjectId
                   {
                       ProjectId = project.ProjectId,
                       ServerId = project.Host.ServerId,
                   }
                };

                var response = await client.GetLinkAsync(request);

                return new SharingLinkInfo(response);
            });
        }

        public override Task<SharingLinkInfo> UpdateSharingLinkPermission(string cloudServiceAccessToken, UnityProject project, LinkPermission permission)
        {
            return ReflectGrpcUtils.GrpcCall(async () =>
            {
                var client = new LinkSharingServiceClient(CreateServiceCallInvoker(cloudServiceAccessToken));

                var request = new SetLinkPermissionRequest
                {
                    Permission = (LinkPermissionData)permission,
                    HostedProjectId = new HostedProjectId
                    {
                        ProjectId = project.ProjectId,
                        ServerId = project.Host.ServerId,
                    }
                };

                var response = await client.SetLinkPermissionAsync(request);

                return new SharingLinkInfo(response);
            });
        }

        public override Task<AccessToken> CreateAccessToken(UnityProject project, string userLoginToken)
        {
            throw new System.NotImplementedException();
        }

        public override Task<AccessToken> CreateAccessToken(string linkToken, string userLoginToken)
        {
            throw new System.NotImplementedException();
        }

        public override Task<AccessToken> RefreshAccessToken(string refreshToken)
        {
            throw new System.NotImplementedException();
        }

        public override Task KeepAliveFloatingSeat(string cloudServicesAccessToken)
        {
            throw new NotImplementedException();
        }

        public override Task ReleaseFloatingSeat(string cloudServicesAccessToken)
        {
            throw new NotImplementedException();
        }
    }
}
