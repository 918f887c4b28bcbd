using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using CloudServer;
using Unity.Reflect.Model;
using Unity.Reflect.Utils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Unity.Reflect.Tests
{
    /// <summary>
    /// The empty class only carries the collection name and the fixture type for xUnit.
    /// </summary>
    [CollectionDefinition("stand-in")]
    public class StandInCollection : ICollectionFixture<StandInFixture>
    {
    }

    /// <summary>
    /// The stand-in of stubs/ started once in this process, and the library pointed at it through
    /// its environment settings, as a user does.
    /// </summary>
    public sealed class StandInFixture : IDisposable
    {
        /// <summary>
        /// The login token used for every user lookup and access token in the tests.
        /// </summary>
        internal const string Alice = "alice-login-token";
        /// <summary>
        /// The project id that every lookup, setting and assertion in the tests refers to.
        /// </summary>
        internal const string Tower = "project-tower";

        internal StandIn StandIn { get; }

        public StandInFixture()
        {
            // Set before the server starts, so anything placed under XDG_DATA_HOME goes to a new
            // folder on each run.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", TempFolder());
            StandIn = StandIn.Start();
            PointAt(StandIn.ProjectServerAddress);
        }

        public void Dispose() => StandIn.Dispose();

        /// <summary>
        /// A new GUID-named folder under the temp path, created and returned as a full path.
        /// </summary>
        internal static string TempFolder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        internal static void PointAt(string address)
        {
            Environment.SetEnvironmentVariable("REFLECT_CLOUD_ENVIRONMENT", "Development");
            Environment.SetEnvironmentVariable("REFLECT_CLOUD_ADDRESS", address);
        }

        /// <summary>
        /// An address where nothing listens.
        /// </summary>
        internal static string DeadAddress()
        {
            // Port 0 takes a free port from the system; stopping the listener leaves nothing
            // listening there.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return $"http://127.0.0.1:{port}";
        }

        internal static void UseProtocol(bool http)
        {
            // Publisher and viewer always use the same protocol.
            Environment.SetEnvironmentVariable("REFLECT_PUBLISHER_PROTOCOL", http ? "Http" : "Grpc");
            Environment.SetEnvironmentVariable("REFLECT_VIEWER_PROTOCOL", http ? "Http" : "Grpc");
        }

        /// <summary>
        /// When http is false, no HTTP client is passed to Create.
        /// </summary>
        internal static ProjectServerClient Server(bool http, string cacheFolder = null) =>
            ProjectServerClient.Create(RegionUtils.Provider.Usa, "Tests", cacheFolder, http ? new DotnetRestHttpClient() : null);

        internal static async Task<(UnityUser user, UnityProject project)> UserAndProject(ProjectServerClient client, string projectId = Tower)
        {
            var user = await client.GetUserInfo(Alice);
            // Single throws unless exactly one listed project has the id.
            return (user, (await client.ListProjects(user)).Single(p => p.ProjectId == projectId));
        }

        internal static async Task<PublisherSettings> Settings(string serverId = null)
        {
            // The client is only needed to find the project's host and is disposed after the
            // settings are built.
            using var client = Server(false);
            var (_, project) = await UserAndProject(client);
            // Without a serverId the settings target the project's own host.
            var settings = await PublisherSettings.CreateAsync(Alice, Tower, serverId ?? project.Host.ServerId);
            settings.PluginName = "Tests";
            settings.PluginVersion = new Version(1, 0);
            return settings;
        }

        /// <summary>
        /// Six models: texture, material, mesh, object and instances i1 and i2.
        /// </summary>
        internal static ISyncModel[] Models() => new ISyncModel[]
        {
            ModelDataTests.Texture(), ModelDataTests.Material(), ModelDataTests.Mesh(), ModelDataTests.Object(),
            ModelDataTests.Instance("i1"), ModelDataTests.Instance("i2")
        };

        /// <summary>
        /// Opens a client, sends the models and removes the instances in one transaction, commits
        /// and closes; returns the commit's progress reports.
        /// </summary>
        internal static TransactionProgress[] Publish(PublisherSettings settings, string sourceId, ISyncModel[] models, params string[] removedInstances)
        {
            // A ConcurrentQueue accepts enqueues from several threads at once.
            var progress = new System.Collections.Concurrent.ConcurrentQueue<TransactionProgress>();
            using var client = Publisher.OpenClient("Walls", sourceId, settings);
            var transaction = client.StartTransaction();
            foreach (var model in models)
                transaction.Send(model);
            foreach (var instance in removedInstances)
                transaction.RemoveObjectInstance(new SyncId(instance));
            // Each progress report goes into the queue, which is read only after CloseAndWait
            // returns.
            client.CommitTransaction(progress.Enqueue);
            client.CloseAndWait();
            return progress.ToArray();
        }
    }
}
