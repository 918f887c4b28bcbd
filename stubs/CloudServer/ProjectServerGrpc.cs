// Stand-in for the cloud project server (not a real one): its gRPC services, answered from ProjectServerState.
using System;
using System.Linq;
using System.Threading.Tasks;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Unity.Reflect.ProjectServer.Services;

namespace CloudServer
{
    static class ProjectServerGrpc
    {
        public static Server Start(ProjectServerState state)
        {
            var server = new Server
            {
                Services =
                {
                    AuthenticationService.BindService(new Authentication(state)),
                    PublisherService.BindService(new Publisher(state)),
                    ViewerService.BindService(new Viewer(state)),
                    LinkSharingService.BindService(new LinkSharing(state))
                },
                Ports = { new ServerPort("127.0.0.1", 0, ServerCredentials.Insecure) }
            };
            server.Start();
            return server;
        }

        /// <summary>The token of an "authorization" header value, or null when it carries none.</summary>
        internal static string BearerToken(string value)
        {
            const string k_Prefix = "Bearer ";
            return value != null && value.StartsWith(k_Prefix, StringComparison.OrdinalIgnoreCase) ? value.Substring(k_Prefix.Length).Trim() : null;
        }

        static Task<T> Call<T>(ProjectServerState state, ServerCallContext context, Func<UserEntry, T> action)
        {
            try
            {
                return Task.FromResult(action(state.Authenticate(BearerToken(context.RequestHeaders.GetValue("authorization")))));
            }
            catch (StandInException e)
            {
                var code = e.Failure switch
                {
                    Failure.Unauthenticated => StatusCode.Unauthenticated,
                    Failure.Forbidden => StatusCode.PermissionDenied,
                    Failure.NotFound => StatusCode.NotFound,
                    Failure.Conflict => StatusCode.AlreadyExists,
                    _ => StatusCode.InvalidArgument
                };
                throw new RpcException(new Status(code, e.Message));
            }
        }

        sealed class Authentication : AuthenticationService.AuthenticationServiceBase
        {
            readonly ProjectServerState m_State;

            public Authentication(ProjectServerState state) => m_State = state;

            public override Task<UserInfo> GetUserInfo(Empty request, ServerCallContext context)
                => Call(m_State, context, u => m_State.UserInfo(u));

            public override Task<RequestLicenseResponse> RequestLicense(Empty request, ServerCallContext context)
                => Call(m_State, context, u => new RequestLicenseResponse { License = m_State.RequestLicense(u) });

            public override Task<SyncServerAccessTokenResponse> GetSyncServerAccessToken(SyncServerAccessTokenRequest request, ServerCallContext context)
                => Call(m_State, context, u => new SyncServerAccessTokenResponse { Token = m_State.IssueSyncToken(u, request.ServerId) });
        }

        sealed class Publisher : PublisherService.PublisherServiceBase
        {
            readonly ProjectServerState m_State;

            public Publisher(ProjectServerState state) => m_State = state;

            public override Task<Project> CreateProject(CreateProjectRequest request, ServerCallContext context)
                => Call(m_State, context, u => m_State.CreateProject(u, request.ProjectName, request.OrganizationId));

            public override Task<ListProjectsResponse> ListProjects(Empty request, ServerCallContext context)
                => Call(m_State, context, u => m_State.ListProjects(u));

            public override Task<ListSyncServersResponse> ListSyncServers(ListSyncServersRequest request, ServerCallContext context)
                => Call(m_State, context, u => m_State.ListSyncServers(u));
        }

        sealed class Viewer : ViewerService.ViewerServiceBase
        {
            readonly ProjectServerState m_State;

            public Viewer(ProjectServerState state) => m_State = state;

            public override Task<ListViewerProjectsResponse> ListProjects(ListViewerProjectsRequest request, ServerCallContext context)
                => Call(m_State, context, u => m_State.ListViewerProjects(u));
        }

        sealed class LinkSharing : LinkSharingService.LinkSharingServiceBase
        {
            readonly ProjectServerState m_State;

            public LinkSharing(ProjectServerState state) => m_State = state;

            public override Task<GetProjectInfoResponse> GetProjectInfo(GetProjectInfoRequest request, ServerCallContext context)
                => Call(m_State, context, u => new GetProjectInfoResponse { HostedProject = m_State.ProjectFromLink(u, request.LinkToken) });

            public override Task<GetLinkResponse> GetLink(GetLinkRequest request, ServerCallContext context)
                => Call(m_State, context, u => m_State.Link(u, request.HostedProjectId?.ServerId, request.HostedProjectId?.ProjectId));

            public override Task<GetLinkResponse> SetLinkPermission(SetLinkPermissionRequest request, ServerCallContext context)
                => Call(m_State, context, u => m_State.Link(u, request.HostedProjectId?.ServerId, request.HostedProjectId?.ProjectId, request.Permission));
        }
    }
}
