/*
 * Runs end-to-end publish and view checks against the StandIn server that StandInFixture starts.
 * Models go out through Publisher clients, mostly via the fixture's Publish helper, and come back
 * through a player client built by View. Each test first picks gRPC or HTTP with UseProtocol,
 * which sets environment variables, so that call must come before any settings or client are
 * created. Keys turns models into sorted key strings so that sets can be compared whatever order
 * the server returns them in.
 */
#pragma warning disable 618 // the client still throws the exceptions it marks obsolete
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Unity.Reflect.Data;
using Unity.Reflect.Internal;
using Unity.Reflect.Model;
using Unity.Reflect.Services;
using Unity.Reflect.Services.Client;
using Unity.Reflect.Utils;
using Xunit;
using static Unity.Reflect.Tests.StandInFixture;

namespace Unity.Reflect.Tests
{
    /// <summary>
    /// Binds the class to StandInCollection, so xUnit injects the one StandInFixture shared by
    /// every class in that collection instead of starting a new server.
    /// </summary>
    [Collection("stand-in")]
    public class PublishAndViewTests
    {
        /// <summary>
        /// Bounds every wait on an event, so a missing event fails the test after 30 seconds
        /// instead of hanging it.
        /// </summary>
        static readonly TimeSpan k_Wait = TimeSpan.FromSeconds(30);
        readonly StandInFixture m_Fixture;

        public PublishAndViewTests(StandInFixture fixture)
        {
            m_Fixture = fixture;
            // xUnit builds a new instance for each test, so every test starts with the library
            // pointed at the server, even after an earlier test changed the environment variables.
            PointAt(fixture.StandIn.ProjectServerAddress);
        }

        /// <summary>
        /// Sorting the key strings makes Assert.Equal compare the key sets, including duplicates,
        /// regardless of order.
        /// </summary>
        static IEnumerable<string> Keys(IEnumerable<ISyncModel> models) => models.Select(m => PersistentKey.GetKey(m).ToString()).OrderBy(k => k);

        [Theory, InlineData(false), InlineData(true)]
        public async Task PublishingCommitsTheModelsAndAbortEndsTheSession(bool http)
        {
            UseProtocol(http);
            var settings = await Settings();
            var source = $"publish-{http}";
            // Models() holds six models, so at least one progress report of the first commit must
            // count six assets.
            Assert.Contains(Publish(settings, source, Models()), p => p.TotalAssetsCount == 6);
            // Sends nothing and only removes instance i2, so the source keeps the first five
            // models.
            Publish(settings, source, new ISyncModel[0], "i2");
            // Reads the stored entries straight from the sync side of the server, not through a
            // viewer.
            Assert.Equal(Keys(Models().Take(5)), m_Fixture.StandIn.Sync.EntryKeys(Tower, source).OrderBy(k => k));

            var client = Publisher.OpenClient("Walls", source, settings);
            var aborted = new TaskCompletionSource<bool>();
            // SetResult rather than TrySetResult means a second OnAbort call would throw inside
            // the handler.
            client.OnAbort += () => aborted.SetResult(true);
            client.Abort();
            await aborted.Task.WaitAsync(k_Wait);
            // Once aborted, the client refuses new transactions.
            Assert.Throws<OperationCanceledException>(() => client.StartTransaction());
        }

        [Fact]
        public async Task PublisherTransactionsFollowTheClientRules()
        {
            UseProtocol(false);
            var client = Publisher.OpenClient("Walls", "rules", await Settings());
            // Record.Exception takes the statement lambda, and IsType requires exactly
            // NoTransactionPendingException, since Send is called before any transaction was
            // started.
            Assert.IsType<NoTransactionPendingException>(Record.Exception(() => { client.Send(ModelDataTests.Texture()); }));
            var transaction = client.StartTransaction();
            // A second StartTransaction on the same client throws while one is open.
            Assert.Throws<PublisherClientAlreadyAttachedException>(() => client.StartTransaction());
            // Closing is refused while a transaction is still pending.
            Assert.Throws<TransactionPendingException>(() => client.CloseAndWait());
            client.CommitTransaction();
            // Committing through the client also closes the transaction object, so its own Commit
            // throws afterwards.
            Assert.Throws<TransactionClosedException>(() => transaction.Commit());
            client.CloseAndWait();
            // After CloseAndWait nothing is pending, so committing again throws.
            Assert.Throws<NoTransactionPendingException>(() => client.CommitTransaction());
        }

        /// <summary>
        /// The library's HTTP client, keeping the cancellation token of the last observe request.
        /// </summary>
        sealed class ObservedHttpClient : IRestHttpClient
        {
            /// <summary>
            /// Every request is forwarded to the library's default client; this class only
            /// observes.
            /// </summary>
            readonly DotnetRestHttpClient m_Client = new DotnetRestHttpClient();
            internal CancellationToken ObserveToken;

            public Task<HttpResponseMessage> RequestAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // Each request to an observe endpoint overwrites the stored token, so only the
                // latest one is kept.
                if (request.RequestUri.AbsolutePath.EndsWith("/observe"))
                    ObserveToken = cancellationToken;
                return m_Client.RequestAsync(request, cancellationToken);
            }

            public Task<HttpResponseMessage> DownloadFileToDisk(HttpRequestMessage request, string path, CancellationToken cancellationToken) => m_Client.DownloadFileToDisk(request, path, cancellationToken);
            public string Serialize(object content) => m_Client.Serialize(content);
            public T Deserialize<T>(string content) => m_Client.Deserialize<T>(content);
        }

        /// <summary>
        /// Builds a player for the Tower project and returns only the manifests of the given
        /// source.
        /// </summary>
        static async Task<(IPlayerClient player, IEnumerable<ManifestAsset> manifests)> View(bool http, string source, IRestHttpClient httpClient = null)
        {
            // The project server client is always HTTP; the player's protocol comes from the
            // environment variable that UseProtocol set.
            var projectServer = Server(true);
            var (user, project) = await UserAndProject(projectServer);
            // When no httpClient is given, a fresh DotnetRestHttpClient is used.
            var player = Player.CreateClient(project, user, projectServer, await projectServer.CreateAccessToken(project, Alice), httpClient ?? new DotnetRestHttpClient());
            // Checks that the player actually took the protocol the test selected.
            Assert.Equal(http ? Protocol.Http : Protocol.Grpc, player.Protocol);
            return (player, (await player.GetManifestsAsync()).Where(m => m.SourceId == source));
        }

        [Theory, InlineData(false), InlineData(true)]
        public async Task ViewerReadsBackThePublishedModelsAndHearsOfUpdates(bool http)
        {
            UseProtocol(http);
            var settings = await Settings();
            var source = $"view-{http}";
            Publish(settings, source, Models());

            var httpClient = new ObservedHttpClient();
            var (player, manifests) = await View(http, source, httpClient);
            // Single requires exactly one manifest for this source.
            var manifest = manifests.Single().Manifest;
            // Fetches every manifest entry concurrently by key and hash.
            var models = await Task.WhenAll(manifest.Content.Select(e => player.GetSyncModelAsync(e.Key, source, e.Value.Hash)));
            Assert.Equal(Keys(Models()), Keys(models));
            foreach (var model in Models())
                Assert.Equal(model.ToData(), models.Single(m => PersistentKey.GetKey(m) == PersistentKey.GetKey(model)).ToData());

            // The observation starts with the first handler; commits go on until it has begun.
            var updated = new TaskCompletionSource<string>();
            player.ManifestUpdated += (sender, e) => updated.TrySetResult(e.SourceId);
            // Starts at i3 because i1 and i2 are already used. Each pass publishes one new
            // instance and waits up to 500 ms, so at most 37 publishes (i3 to i39) take place,
            // about 18.5 seconds of waiting.
            for (var i = 3; !updated.Task.IsCompleted && i < 40; ++i)
            {
                Publish(settings, source, new ISyncModel[] { ModelDataTests.Instance($"i{i}") });
                await Task.WhenAny(updated.Task, Task.Delay(500));
            }
            // The event must name this test's source.
            Assert.Equal(source, await updated.Task.WaitAsync(k_Wait));

            var nodes = await player.GetNodesAsync(null, new GetNodesOptions(), CancellationToken.None);
            // i3 is published first in every run, so it is under the root node whatever later
            // instances were added.
            Assert.Contains(new SyncId("i3"), nodes.SyncNodes.Single(n => n.IsRoot).NodeInstanceIds);
            Assert.Contains(PersistentKey.GetKey<SyncObjectInstance>("i3"), nodes.SyncManifests.Single(m => m.SourceId == source).Content.Keys);

            // Disposing the viewer while a handler listens stops the HTTP observe requests.
            player.Dispose();
            // Only the HTTP player sends observe requests through httpClient; on gRPC the token
            // stays default and reports no cancellation, so the expected value equals http.
            Assert.Equal(http, httpClient.ObserveToken.IsCancellationRequested);
        }

        [Fact]
        public async Task HttpConnectionTakesTheFirstAddressThatAnswersWithoutWaitingForTheOthers()
        {
            using var projectServer = Server(true);
            var (_, project) = await UserAndProject(projectServer);
            // Port 0 lets the system pick a free port; the listener accepts connections but never
            // answers HTTP.
            var silent = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            silent.Start();
            var host = project.Host;
            // Puts the silent address before the server's real HTTP addresses.
            var addresses = host.HttpEndpointAddresses.Prepend($"127.0.0.1:{((System.Net.IPEndPoint)silent.LocalEndpoint).Port}");
            // Copies the project host with only the HTTP address list changed.
            var manager = new ClientManagerHttp(new UnityProjectHost(host.ServerId, host.ServerName, host.EndpointAddresses, addresses, host.SyncServerAccessToken, host.IsTlsEnabled), new DotnetRestHttpClient());
            // If the manager waited on the silent address, WaitAsync would time out after k_Wait
            // and fail the test.
            await manager.ConnectAsync().WaitAsync(k_Wait);
            Assert.Equal($"http://{host.HttpEndpointAddresses.First()}", manager.Address);
            silent.Stop();
        }

        [Fact]
        public async Task HttpViewerDownloadsModelsToDisk()
        {
            UseProtocol(true);
            Publish(await Settings(), "download", Models());
            var (player, manifests) = await View(true, "download");
            // Disposes the player when the test ends.
            using var disposing = player;
            var content = manifests.Single().Manifest.Content;
            var folder = TempFolder();

            // Downloads the single mesh entry to a file and converts its bytes back into a model
            // to compare its data.
            var mesh = content.Single(e => e.Key.IsKeyFor<SyncMesh>());
            await player.DownloadSyncModelAsync(mesh.Key, "download", mesh.Value.Hash, Path.Combine(folder, "mesh"), CancellationToken.None);
            var bytes = File.ReadAllBytes(Path.Combine(folder, "mesh"));
            Assert.Equal(ModelDataTests.Mesh().ToData(), DataModelUtils.ConvertFromModelToSyncModel(mesh.Key, bytes, 0, bytes.Length).ToData());

            // One batch that asks for every entry of the source.
            var batch = new BatchedSyncModelSource("download", content.Select(e => new BatchedSyncModel(e.Key, e.Value.Hash)));
            await player.DownloadSyncModelBatchAsync(new[] { batch }, Path.Combine(folder, "batch"), CancellationToken.None);
            using var stream = File.OpenRead(Path.Combine(folder, "batch"));
            var downloaded = new List<ISyncModel>();
            // The batch file is a run of length-delimited Asset messages, read until the end of
            // the stream.
            while (stream.Position < stream.Length)
                downloaded.Add(Asset.Parser.ParseDelimitedFrom(stream).GetDataContent().ToSyncModel());
            Assert.Equal(Keys(Models()), Keys(downloaded));
        }

        [Fact]
        public async Task PublishingLocallyPostsAnActivityWhoseCancelStateAbortsThePublish()
        {
            UseProtocol(false);
            // Uses the local service's server id, so the publish goes through the local service,
            // which posts an activity.
            var client = Publisher.OpenClient("Local walls", "local", await Settings(UnityProjectHost.LocalService.ServerId));
            var aborted = new TaskCompletionSource<bool>();
            client.OnAbort += () => aborted.SetResult(true);

            Activity activity = null;
            // The delay is in the loop's step part, so it runs only after a failed poll: at most
            // 100 polls about 50 ms apart. The ?. guards against an empty response deserializing
            // to null.
            for (var i = 0; i < 100 && activity == null; ++i, await Task.Delay(50))
                activity = JsonConverter.Deserialize<List<Activity>>(await ActivityProvider.GetAllActivities())?.SingleOrDefault(a => a.SourceId == "local");
            Assert.Equal((Tower, "AwaitingCancellation"), (activity.ProjectId, activity.CancelState));

            // Parsing counts for 70 % of the progress until the commit is processed.
            client.ReportProgress(50);
            for (var i = 0; i < 100 && activity.Progress != 35; ++i, await Task.Delay(50))
                activity = JsonConverter.Deserialize<List<Activity>>(await ActivityProvider.GetAllActivities()).Single(a => a.SourceId == "local");
            Assert.Equal(35, activity.Progress);

            using var http = new HttpClient();
            // The local service's internal HTTP port is read from its service info.
            var info = ServiceUtils.ReadLocalServiceInfo();
            (await http.GetAsync($"http://127.0.0.1:{info.internalHttpPort}/api/activity/{activity.Id}/cancelState/CancellationRequested")).EnsureSuccessStatusCode();
            await aborted.Task.WaitAsync(k_Wait);
            // The abort also cancels the client's own token.
            Assert.True(client.CancellationToken.IsCancellationRequested);
        }
    }
}
