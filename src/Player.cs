using System.Linq;
using Unity.Reflect.Services.Client.Player;
using Unity.Reflect.Utils;

namespace Unity.Reflect
{
    /// <summary>
    /// A class that provides methods to receive the project's session's synchronization status as well as modifications made to the projects's materials
    /// </summary>
    public static class Player
    {
        /// <summary>
        /// Creates a <see cref="IPlayerClient"/> client and connects to the Reflect services.
        /// </summary>
        /// <param name="project">The project information required to connect to the Reflect service while viewing the project.</param>
        /// <param name="user">The information about the user viewing the project.</param>
        /// <param name="projectServerClient">the object containing the methods allowing to exchange with the Reflect server</param>
        /// <param name="accessToken">The token containing the token required to connect to the synchronization service</param>
        /// <param name="httpClient">When using HTTP viewer protocol, the HTTP client used for SignalR communication</param>
        /// <returns>Returns the <see cref="IPlayerClient"/> client if the connection is successful.</returns>
        public static IPlayerClient CreateClient(UnityProject project, UnityUser user, ProjectServerClient projectServerClient, AccessToken accessToken, IRestHttpClient httpClient = null)
        {
            // gRPC is the fallback whenever HTTP cannot be used: the gRPC protocol is configured,
            // no HTTP client was supplied, or the host lists no HTTP endpoint. Only when all three
            // allow HTTP does the HTTP client get built.
            if (ProtocolConfiguration.GetViewerProtocol() == Protocol.Grpc || httpClient == null || !project.Host.HttpEndpointAddresses.Any()) 
            {
                var client = new PlayerClientGrpc(project, user, projectServerClient, accessToken);
                // The gRPC client connects before it is returned, so a connection failure throws
                // here and the caller never receives a client.
                client.Connect();
                return client;
            }
            
            // The HTTP client is returned without a Connect call here; the caller keeps ownership
            // of httpClient.
            return new PlayerClientHttp(project, user, projectServerClient, accessToken, httpClient);   
        }
    }
}
