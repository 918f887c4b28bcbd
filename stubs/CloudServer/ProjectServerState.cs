// Stand-in for the cloud project server (not a real one): users, projects, tokens, links and seats, held in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Google.Protobuf.WellKnownTypes;
using Newtonsoft.Json;
using Unity.Reflect.ProjectServer.Services;

namespace CloudServer
{
    enum Failure
    {
        Unauthenticated,
        Forbidden,
        NotFound,
        BadRequest,
        Conflict
    }

    sealed class StandInException : Exception
    {
        public StandInException(Failure failure, string message) : base(message)
        {
            Failure = failure;
        }

        public Failure Failure { get; }
    }

    sealed class SettingsFile
    {
        public List<OrgEntry> Organizations { get; set; } = new List<OrgEntry>();
        public List<UserEntry> Users { get; set; } = new List<UserEntry>();
        public List<ProjectEntry> Projects { get; set; } = new List<ProjectEntry>();
    }

    sealed class OrgEntry
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    sealed class UserEntry
    {
        public string Token { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Organization { get; set; }
    }

    sealed class ProjectEntry
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Organization { get; set; }
        public List<string> Users { get; set; } = new List<string>();
    }

    sealed class ProjectServerState : ISyncAuthority
    {
        public const string k_SyncServerId = "7d3c1f52-0b8e-4a61-9c2d-5e4f8a9b6c10";
        const string k_SyncMachineName = "sync-stand-in";
        const int k_AccessTokenSeconds = 3600;
        const int k_SeatKeepAliveSeconds = 300;
        static readonly TimeSpan s_RefreshLifetime = TimeSpan.FromDays(30);
        static readonly TimeSpan s_LoginSessionLifetime = TimeSpan.FromDays(1);
        static readonly ProjectAccessType[] s_MemberAccess = { ProjectAccessType.ViewProject, ProjectAccessType.PublishProject, ProjectAccessType.ShareProject };
        static readonly ProjectAccessType[] s_LinkAccess = { ProjectAccessType.ViewProject };

        enum TokenKind
        {
            Cloud,
            Sync,
            Refresh
        }

        sealed class Session
        {
            public UserEntry User;
            public ProjectRecord Project;
            public bool Released;
        }

        sealed class Issued
        {
            public TokenKind Kind;
            public Session Session;
            public DateTime Expires;
        }

        sealed class ProjectRecord
        {
            public string Id, Name, OrganizationId, LinkToken;
            public HashSet<string> Members;
            public LinkPermissionData Permission;
            public readonly Dictionary<string, ProjectSource> Sources = new Dictionary<string, ProjectSource>();
        }

        readonly object m_Lock = new object();
        readonly Dictionary<string, OrgEntry> m_Orgs;
        readonly Dictionary<string, UserEntry> m_LoginUsers;
        readonly List<ProjectRecord> m_Projects;
        readonly Dictionary<string, Issued> m_Issued = new Dictionary<string, Issued>();
        int m_GuestCount;

        public ProjectServerState(string settingsPath)
        {
            var settings = JsonConvert.DeserializeObject<SettingsFile>(File.ReadAllText(settingsPath));
            m_Orgs = settings.Organizations.ToDictionary(o => o.Id);
            m_LoginUsers = settings.Users.ToDictionary(u => u.Token);
            m_Projects = settings.Projects.Select(p => NewProject(p.Id, p.Name, p.Organization, p.Users)).ToList();
        }

        public string SyncGrpcAddress { get; set; }
        public string SyncHttpAddress { get; set; }
        public string Address { get; set; }
        public IEnumerable<UserEntry> LoginUsers => m_LoginUsers.Values;

        static string NewToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(20)).ToLowerInvariant();

        static ProjectRecord NewProject(string id, string name, string orgId, IEnumerable<string> members)
        {
            return new ProjectRecord { Id = id, Name = name, OrganizationId = orgId ?? "", LinkToken = NewToken(), Members = new HashSet<string>(members ?? Enumerable.Empty<string>()) };
        }

        public UserEntry Authenticate(string token)
        {
            lock (m_Lock)
            {
                if (!string.IsNullOrEmpty(token) && m_LoginUsers.TryGetValue(token, out var user))
                    return user;
                return Valid(token, TokenKind.Cloud)?.User ?? throw new StandInException(Failure.Unauthenticated, "The access token is missing, expired or invalid");
            }
        }

        Session Valid(string token, TokenKind kind)
        {
            if (string.IsNullOrEmpty(token) || !m_Issued.TryGetValue(token, out var issued) || issued.Kind != kind)
                return null;
            if (issued.Session.Released || issued.Expires <= DateTime.UtcNow)
                return null;
            return issued.Session;
        }

        string Issue(Session session, TokenKind kind, TimeSpan lifetime)
        {
            var token = NewToken();
            m_Issued[token] = new Issued { Kind = kind, Session = session, Expires = DateTime.UtcNow + lifetime };
            return token;
        }

        bool Visible(UserEntry user, ProjectRecord project) => project.Members.Contains(user.Id) || project.Permission == LinkPermissionData.Public;

        public UserInfo UserInfo(UserEntry user)
        {
            var info = new UserInfo { Id = user.Id, Name = user.Name ?? "", Email = user.Email ?? "", SessionExpiry = Timestamp.FromDateTime(DateTime.UtcNow + s_LoginSessionLifetime) };
            if (user.Organization != null && m_Orgs.TryGetValue(user.Organization, out var org))
                info.Organizations.Add(new OrgInfo { Id = org.Id, Name = org.Name ?? "", AllowCreateNewProject = true, IsPrimaryOrg = true });
            return info;
        }

        public LicenseInfo RequestLicense(UserEntry user) => new LicenseInfo { Type = LicenseType.None };

        Project ToProject(UserEntry user, ProjectRecord project)
        {
            var result = new Project
            {
                Id = project.Id,
                Name = project.Name,
                OrganizationId = project.OrganizationId,
                OrganizationName = m_Orgs.TryGetValue(project.OrganizationId, out var org) ? org.Name ?? "" : "",
                LinkToken = project.LinkToken,
                Uri = LinkUri(project)
            };
            result.AccessList.Add(project.Members.Contains(user.Id) ? s_MemberAccess : s_LinkAccess);
            return result;
        }

        string LinkUri(ProjectRecord project) => $"{Address}/api/hostedprojects/from-link/{project.LinkToken}";

        SyncServer SyncServerFor(IEnumerable<string> projectIds)
        {
            var server = new SyncServer { ServerId = k_SyncServerId, MachineName = k_SyncMachineName, IsOnline = true, AllowPublishNewProjects = true };
            server.EndpointAddresses.Add(new Uri(SyncGrpcAddress).Authority);
            server.HttpEndpointAddresses.Add(new Uri(SyncHttpAddress).Authority);
            server.ProjectIds.Add(projectIds);
            return server;
        }

        HostedProject ToHostedProject(UserEntry user, ProjectRecord project)
        {
            var hosted = new HostedProject { Project = ToProject(user, project), SyncServer = SyncServerFor(new[] { project.Id }) };
            hosted.SourceList.Add(project.Sources.Values.OrderBy(s => s.Id, StringComparer.Ordinal).Select(s => s.Clone()));
            return hosted;
        }

        IEnumerable<ProjectRecord> VisibleProjects(UserEntry user) => m_Projects.Where(p => Visible(user, p));

        public ListProjectsResponse ListProjects(UserEntry user)
        {
            lock (m_Lock)
            {
                var response = new ListProjectsResponse();
                response.Projects.Add(VisibleProjects(user).Select(p => ToProject(user, p)));
                return response;
            }
        }

        public ListViewerProjectsResponse ListViewerProjects(UserEntry user)
        {
            lock (m_Lock)
            {
                var response = new ListViewerProjectsResponse();
                response.Projects.Add(VisibleProjects(user).Select(p => ToHostedProject(user, p)));
                response.UserProjectIds.Add(m_Projects.Where(p => p.Members.Contains(user.Id)).Select(p => p.Id));
                return response;
            }
        }

        public ListSyncServersResponse ListSyncServers(UserEntry user)
        {
            lock (m_Lock)
            {
                var response = new ListSyncServersResponse();
                response.Servers.Add(SyncServerFor(VisibleProjects(user).Select(p => p.Id)));
                return response;
            }
        }

        public Project CreateProject(UserEntry user, string name, string orgId)
        {
            lock (m_Lock)
            {
                if (string.IsNullOrWhiteSpace(name))
                    throw new StandInException(Failure.BadRequest, "A project name is required");
                if (string.IsNullOrEmpty(orgId) || orgId != user.Organization)
                    throw new StandInException(Failure.Forbidden, $"User {user.Id} may not create projects in organization '{orgId}'");
                if (m_Projects.Any(p => p.OrganizationId == orgId && string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)))
                    throw new StandInException(Failure.Conflict, $"A project named '{name}' already exists in organization '{orgId}'");
                var project = NewProject(Guid.NewGuid().ToString("N"), name, orgId, new[] { user.Id });
                m_Projects.Add(project);
                return ToProject(user, project);
            }
        }

        public string IssueSyncToken(UserEntry user, string serverId)
        {
            lock (m_Lock)
            {
                if (serverId != k_SyncServerId)
                    throw new StandInException(Failure.NotFound, $"Unknown sync server '{serverId}'");
                return Issue(new Session { User = user }, TokenKind.Sync, TimeSpan.FromSeconds(k_AccessTokenSeconds));
            }
        }

        ProjectRecord Find(string serverId, string projectId)
        {
            return serverId == k_SyncServerId ? m_Projects.FirstOrDefault(p => p.Id == projectId) : null;
        }

        ProjectRecord FindByLink(string linkToken)
        {
            return m_Projects.FirstOrDefault(p => !string.IsNullOrEmpty(linkToken) && p.LinkToken == linkToken)
                ?? throw new StandInException(Failure.NotFound, "No project has this link token");
        }

        public HostedProject ProjectFromLink(UserEntry user, string linkToken)
        {
            lock (m_Lock)
            {
                var project = FindByLink(linkToken);
                if (!Visible(user, project))
                    throw new StandInException(Failure.Forbidden, "This project's link is private");
                return ToHostedProject(user, project);
            }
        }

        public GetLinkResponse Link(UserEntry user, string serverId, string projectId, LinkPermissionData? newPermission = null)
        {
            lock (m_Lock)
            {
                var project = Find(serverId, projectId);
                if (project == null || !Visible(user, project))
                    throw new StandInException(Failure.NotFound, $"Project '{projectId}' was not found on server '{serverId}'");
                if (!project.Members.Contains(user.Id))
                    throw new StandInException(Failure.Forbidden, $"User {user.Id} may not share project '{projectId}'");
                if (newPermission.HasValue)
                    project.Permission = newPermission.Value;
                return new GetLinkResponse { LinkToken = project.LinkToken, Domain = new Uri(Address).Host, Uri = LinkUri(project), Permission = project.Permission };
            }
        }

        AccessTokenResponse NewAccessTokens(Session session)
        {
            var lifetime = TimeSpan.FromSeconds(k_AccessTokenSeconds);
            return new AccessTokenResponse
            {
                HostedProject = ToHostedProject(session.User, session.Project),
                User = UserInfo(session.User),
                RefreshToken = Issue(session, TokenKind.Refresh, s_RefreshLifetime),
                CloudServicesAccessToken = Issue(session, TokenKind.Cloud, lifetime),
                SyncServiceAccessToken = Issue(session, TokenKind.Sync, lifetime),
                AccessTokensExpireInSeconds = k_AccessTokenSeconds,
                FloatingSeatKeepAliveInterval = k_SeatKeepAliveSeconds
            };
        }

        public AccessTokenResponse CreateAccessToken(string loginToken, string serverId, string projectId)
        {
            var user = Authenticate(loginToken);
            lock (m_Lock)
            {
                var project = Find(serverId, projectId);
                if (project == null)
                    throw new StandInException(Failure.NotFound, $"Project '{projectId}' was not found on server '{serverId}'");
                if (!Visible(user, project))
                    throw new StandInException(Failure.Forbidden, $"User {user.Id} may not open project '{projectId}'");
                return NewAccessTokens(new Session { User = user, Project = project });
            }
        }

        public AccessTokenResponse CreateAccessTokenFromLink(string loginToken, string linkToken)
        {
            var user = string.IsNullOrEmpty(loginToken) ? null : Authenticate(loginToken);
            lock (m_Lock)
            {
                var project = FindByLink(linkToken);
                if (user == null)
                {
                    if (project.Permission != LinkPermissionData.Public)
                        throw new StandInException(Failure.Unauthenticated, "This project's link is private: sign in to open it");
                    m_GuestCount++;
                    user = new UserEntry { Id = $"guest-{m_GuestCount}", Name = "Guest", Email = "" };
                }
                if (!Visible(user, project))
                    throw new StandInException(Failure.Forbidden, "This project's link is private");
                return NewAccessTokens(new Session { User = user, Project = project });
            }
        }

        public AccessTokenResponse Refresh(string refreshToken)
        {
            lock (m_Lock)
            {
                var session = Valid(refreshToken, TokenKind.Refresh) ?? throw new StandInException(Failure.Unauthenticated, "The refresh token is expired or invalid");
                m_Issued.Remove(refreshToken);
                return NewAccessTokens(session);
            }
        }

        public void Seat(string cloudToken, bool keep)
        {
            lock (m_Lock)
            {
                var session = Valid(cloudToken, TokenKind.Cloud) ?? throw new StandInException(Failure.Unauthenticated, "No floating seat is held with this token");
                if (!keep)
                    session.Released = true;
            }
        }

        public string UserOfSyncToken(string token)
        {
            lock (m_Lock)
            {
                return Valid(token, TokenKind.Sync)?.User.Id;
            }
        }

        public string UserOfLoginToken(string token)
        {
            lock (m_Lock)
            {
                return token != null && m_LoginUsers.TryGetValue(token, out var user) ? user.Id : null;
            }
        }

        public bool CanAccess(string userId, string projectId)
        {
            lock (m_Lock)
            {
                var project = m_Projects.FirstOrDefault(p => p.Id == projectId);
                return project != null && userId != null && (project.Members.Contains(userId) || project.Permission == LinkPermissionData.Public);
            }
        }

        public void SourcePublished(string projectId, string sourceId, string sourceName, string pluginName, string pluginVersion, DateTime publishedUtc)
        {
            lock (m_Lock)
            {
                var project = m_Projects.FirstOrDefault(p => p.Id == projectId);
                if (project == null || string.IsNullOrEmpty(sourceId))
                    return;
                project.Sources[sourceId] = new ProjectSource
                {
                    Id = sourceId,
                    Name = sourceName ?? "",
                    PluginName = pluginName ?? "",
                    PluginVersion = pluginVersion ?? "",
                    LastPublished = Timestamp.FromDateTime(publishedUtc.Kind == DateTimeKind.Local ? publishedUtc.ToUniversalTime() : DateTime.SpecifyKind(publishedUtc, DateTimeKind.Utc))
                };
            }
        }
    }
}
