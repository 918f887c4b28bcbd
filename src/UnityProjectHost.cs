using Google.Protobuf.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity.Reflect.ProjectServer.Services;

namespace Unity.Reflect
{
    /// <summary>
    /// Contains the settings for a server to host one or more Reflect sync projects
    /// </summary>
    /// <remarks>Specifies the server to host projects and sync with the Reflect clients</remarks>
    [System.Serializable]
    public class UnityProjectHost
    {
        /// <summary>
        /// ID of the program that connects users and clients to the Reflect service and where the project hosts automatically.
        /// The local host automatically assigns the ID for projects on that server. The server ID matches its assigned ID.
        /// </summary>
        public string ServerId { get; } = s_LocalServiceId;
        private static readonly string s_LocalServiceId = Guid.Empty.ToString();

        /// <summary>
        /// Name of the host, which is the machine name for local projects or a custom name for cloud projects.
        /// </summary>
        /// <remarks>Reflect assigns names to local projects, so you can only specify this for cloud projects</remarks>
        public string ServerName { get; } = k_LocalServiceName;
        private const string k_LocalServiceName = "Local";

        /// <summary>
        /// The access token that the host requires to grant the user access to the project.
        /// 
        /// Reflect assigns access tokens automatically (null for local projects). You can only specify this for cloud projects.
        /// </summary>
        public string SyncServerAccessToken { get; set; }

        /// <summary>
        /// Configures user access to the project content endpoints.
        /// </summary>
        /// <remarks>Reflect assigns endpoints to local projects, so you can only specify this for cloud projects</remarks>
        public IEnumerable<string> EndpointAddresses { get; } = Enumerable.Empty<string>();

        /// <summary>
        /// Configures user access to the project content endpoints through HTTP.
        /// </summary>
        /// <remarks>Reflect assigns endpoints to local projects, so you can only specify this for cloud projects</remarks>
        public IEnumerable<string> HttpEndpointAddresses { get; } = Enumerable.Empty<string>();

        /// <summary>
        /// Allows secure communication between the client and the server
        /// </summary>
        /// <remarks>
        /// The Reflect service might require TLS for cloud projects.
        /// You can't specify this setting for local projects.
        /// </remarks>
        public bool IsTlsEnabled { get; }

        /// <summary>
        /// Represents the access to the LocalService
        /// </summary>
        internal static UnityProjectHost LocalService { get; } = new UnityProjectHost() { IsLocalService = true };

        /// <summary>
        /// Is the project on the Reflect local service
        /// </summary>
        public bool IsLocalService { get; private set; }

        /// <summary>
        /// The match is exact and case-sensitive on the server name. A cloud-named host is never
        /// treated as local, even when isLocalService is passed as true.
        /// </summary>
        internal bool IsCloudServer => ServerName == "Cloud";

        /// <summary>
        /// This is used only for LocalService, which keeps the default local id and name and has
        /// empty endpoint lists.
        /// </summary>
        private UnityProjectHost() { }

        private UnityProjectHost(string serverId, string serverName, IEnumerable<string> endpointAddresses, IEnumerable<string> httpEndpointAddresses, string accessToken, bool isTlsEnabled, bool isLocalService)
        {
            ServerId = serverId;
            ServerName = serverName;
            SyncServerAccessToken = accessToken;
            IsTlsEnabled = isTlsEnabled;
            
            // ToArray copies the endpoint sequences, so later changes to the caller's sequences do
            // not affect the host. A null sequence throws here.
            EndpointAddresses = endpointAddresses.ToArray();
            HttpEndpointAddresses = httpEndpointAddresses.ToArray();

            // The cloud check uses ServerName, which is assigned above, so this assignment must
            // come after it.
            IsLocalService = !IsCloudServer && isLocalService;
            if (IsLocalService)
            {
                // A local host always reports the local name, whatever machine name was passed in.
                ServerName = k_LocalServiceName;
            }
            else if (!EndpointAddresses.Any() && !HttpEndpointAddresses.Any())
            {
                // Non-local hosts need at least one gRPC or HTTP endpoint. Local hosts are exempt
                // from this check.
                throw new ArgumentException("At least one endpoint address is required", nameof(endpointAddresses));
            }
        }

        /// <summary>
        /// Creates a host to associate a specific project with a specific host and identifier.  
        /// After specifying a host using this constructor, all Reflect services (such as manifest, history, and content retrieval) are handled by the specified host until the host specification changes.
        /// </summary>
        /// <param name="serverId">Unique identifier of the host (typically a GUID). You can't use the same value for multiple hosts.</param>
        /// <param name="serverName">The readable name of the host.</param>
        /// <param name="endpointAddresses">URL of the host service.</param>
        /// <param name="accessToken">Access token to connect to the host.</param>
        /// <param name="isTlsEnabled">Indicates whether the host service was created with TLS enabled.</param>
        public UnityProjectHost(string serverId, string serverName, IEnumerable<string> endpointAddresses, string accessToken, bool isTlsEnabled)
            : this(serverId, serverName, endpointAddresses, Enumerable.Empty<string>(), accessToken, isTlsEnabled, isLocalService: false)
        {
            // The base chain runs first, so an empty-endpoint error is thrown before this id
            // check. Public callers may not reuse the reserved local id.
            if (serverId == LocalService.ServerId)
            {
                throw new ArgumentException("Invalid server identitifer", nameof(serverId));
            }
        }

        /// <summary>
        /// Creates a host to associate a specific project with a specific host and identifier.  
        /// After specifying a host using this constructor, all Reflect services (such as manifest, history, and content retrieval) are handled by the specified host until the host specification changes.
        /// </summary>
        /// <param name="serverId">Unique identifier of the host (typically a GUID). You can't use the same value for multiple hosts.</param>
        /// <param name="serverName">The readable name of the host.</param>
        /// <param name="endpointAddresses">URL of the host service.</param>
        /// <param name="httpEndpointAddresses">URL of the host service using HTTP.</param>
        /// <param name="accessToken">Access token to connect to the host.</param>
        /// <param name="isTlsEnabled">Indicates whether the host service was created with TLS enabled.</param>
        public UnityProjectHost(string serverId, string serverName, IEnumerable<string> endpointAddresses, IEnumerable<string> httpEndpointAddresses, string accessToken, bool isTlsEnabled) 
            : this(serverId, serverName, endpointAddresses, httpEndpointAddresses, accessToken, isTlsEnabled, isLocalService: false)
        {
            // The rule is the same as in the overload above: the reserved local service id is
            // rejected for public hosts.
            if (serverId == LocalService.ServerId)
            {
                throw new ArgumentException("Invalid server identitifer", nameof(serverId));
            }
        }

        internal UnityProjectHost(SyncServer host, string accessToken, bool isLocalService) :
            this(host.ServerId, host.MachineName, host.EndpointAddresses, host.HttpEndpointAddresses, accessToken, host.IsTlsEnabled, isLocalService)
        {
        }

        /// <summary>
        /// A server counts as local only when its machine name matches this machine's name exactly.
        /// </summary>
        internal UnityProjectHost(SyncServer host, string accessToken) :
            this(host, accessToken, host.MachineName == Environment.MachineName)
        {
        }

        /// <summary>
        /// An empty access token is stored, not null.
        /// </summary>
        internal UnityProjectHost(SyncServer host) :
            this(host, string.Empty)
        {
        }
    }
}
