/*
 * Talks to a project's sync server over HTTP: it fetches manifests for each source, single or
 * batched sync models and spatial nodes, and long-polls an observe endpoint to raise manifest
 * update events. Each request first makes sure the client manager is connected, then adds Reflect
 * headers and a bearer token and goes through ExecuteWithRetries; only cloud hosts get a backoff
 * policy. Monitoring starts when the first ManifestUpdated handler is added and is cancelled when
 * the last is removed, and the observe token source is the state those two paths share. Dispose
 * removes every handler, which also ends monitoring.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Unity.Reflect.Data;
using Unity.Reflect.Internal;
using Unity.Reflect.Model;
using Unity.Reflect.Services.Models;
using Unity.Reflect.Source.Utils.Errors;
using Unity.Reflect.Utils;

namespace Unity.Reflect.Services.Client.Player
{
    internal class PlayerClientHttp : IPlayerClient
    {
        /// <summary>
        /// Set at the end of Dispose so a second call returns at once.
        /// </summary>
        private bool m_IsDisposed;
        private readonly UnityProject m_Project;
        private readonly UnityUser m_User;
        private readonly ProjectServerClient m_ProjectServerClient;
        private readonly ClientManagerHttp m_ClientManager;
        private readonly IRestHttpClient m_Client;
        private readonly AccessToken m_AccessToken;

        /// <summary>
        /// Pause after a failed observe request before polling again; the wait takes the loop's
        /// token, so stopping monitoring cuts it short.
        /// </summary>
        private static readonly TimeSpan s_StreamReconnectionDelay = TimeSpan.FromSeconds(2.0);
        /// <summary>
        /// Non-null only between StartMonitoringManifestUpdate and StopMonitoringManifestUpdate;
        /// its token is handed to the observe loop as a copy.
        /// </summary>
        private CancellationTokenSource m_ObserveCancellationTokenSource;

        public UnityProject Project => m_Project;

        public event Action<ConnectionStatus> ConnectionStatusChanged;

        private event EventHandler<ManifestUpdatedEventArgs> m_ManifestUpdated;

        /// <summary>
        /// Subscription drives the observe loop: adding to an empty handler list starts it, and
        /// emptying the list stops it. A handler added twice stays subscribed until it is removed
        /// twice.
        /// </summary>
        public event EventHandler<ManifestUpdatedEventArgs> ManifestUpdated
        {
            add
            {
                if (m_ManifestUpdated == null)
                {
                    StartMonitoringManifestUpdate();
                }
                m_ManifestUpdated += value;
            }
            remove
            {
                m_ManifestUpdated -= value;
                if (m_ManifestUpdated == null)
                {
                    StopMonitoringManifestUpdate();
                }
            }
        }

        public Protocol Protocol { get; } = Protocol.Http;
        /// <summary>
        /// Stays RetryPolicy.None unless the constructor finds a cloud host.
        /// </summary>
        readonly RetryPolicy.RetryDelayBuilder m_RetryPolicy = RetryPolicy.None;

        public PlayerClientHttp(UnityProject project, UnityUser user, ProjectServerClient projectServerClient, AccessToken accessToken, IRestHttpClient httpClient)
        {
            m_Project = project;
            m_User = user;
            m_ProjectServerClient = projectServerClient;
            m_Client = httpClient;
            // Shares the same HTTP client; its Address is the base URI for every endpoint below.
            m_ClientManager = new ClientManagerHttp(project.Host, httpClient);
            m_AccessToken = accessToken;
            // Requests to a cloud host are retried with exponential backoff and jitter; other
            // hosts are given no retry policy.
            if (project.Host.IsCloudServer)
            {
                m_RetryPolicy = RetryPolicy.ExponentialBackoffWithJitter(TimeSpan.FromSeconds(1), TimeSpan.MaxValue, TimeSpan.FromMinutes(1), TimeSpan.FromSeconds(1));
            }
        }

        /// <summary>
        /// Connects lazily on the first request; once IsConnected is true no further connection
        /// attempt is made.
        /// </summary>
        async Task VerifyConnection()
        {
            if (!m_ClientManager.IsConnected)
            {
                await m_ClientManager.ConnectAsync().ConfigureAwait(false);
            }
        }


        [Obsolete]
        public Reflect.ManifestAsset GetManifest(string sourceId)
        {
            // Blocks on Result, so failures reach the caller wrapped in an AggregateException.
            return GetManifestAsync(sourceId).Result;
        }

        [Obsolete]
        public IEnumerable<Reflect.ManifestAsset> GetManifests()
        {
            return GetManifestsAsync(CancellationToken.None).Result;
        }

        public Task<IEnumerable<Reflect.ManifestAsset>> GetManifestsAsync()
        {
            return GetManifestsAsync(CancellationToken.None);
        }

        public Task<IEnumerable<Reflect.ManifestAsset>> GetManifestsAsync(CancellationToken cancellationToken)
        {
            return GetManifestsAsync(new GetManifestOptions(), cancellationToken);
        }

        public Task<Reflect.ManifestAsset> GetManifestAsync(string sourceId)
        {
            return GetManifestAsync(sourceId, new GetManifestOptions());
        }

        public Task<Reflect.ManifestAsset> GetManifestAsync(string sourceId, GetManifestOptions options)
        {
            return GetManifestAsync(sourceId, options, CancellationToken.None);
        }

        /// <summary>
        /// Lists the project's sources, then requests every source's manifest concurrently with the
        /// same options and token. Task.WhenAll keeps the order of Sources, and one failed manifest
        /// request faults the whole call.
        /// </summary>
        public async Task<IEnumerable<Reflect.ManifestAsset>> GetManifestsAsync(GetManifestOptions options, CancellationToken cancellationToken)
        {
            await VerifyConnection().ConfigureAwait(false);
            var projectId = m_Project.ProjectId;
            var endpoint = $"/api/projects/{projectId}/sources";
            using (var requestMessage = new HttpRequestMessage(HttpMethod.Get, new Uri(new Uri(m_ClientManager.Address), endpoint)))
            {
                requestMessage.AddReflectHeaders();
                requestMessage.Headers.Authorization = new AuthenticationHeaderValue("Bearer", m_AccessToken.SyncServiceAccessToken);
                var response = await ExecuteWithRetries(() => m_Client.GetResponse(requestMessage), m_RetryPolicy, cancellationToken).ConfigureAwait(false);
                // A failure status throws here; this method does not wrap exceptions in
                // ReflectException.
                response.EnsureSuccessStatusCode();
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var sourcesResponse = m_Client.Deserialize<ProjectSourcesResponseJSON>(content);
                return await Task.WhenAll(sourcesResponse.Sources.Select(s => GetManifestAsync(s.SourceId, options, cancellationToken))).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Starts from an empty ManifestData for the source and applies the single protobuf delta
        /// the server returns, so the manifest holds exactly what that delta contains.
        /// </summary>
        async Task<Reflect.ManifestAsset> GetManifestAsync(string sourceId, GetManifestOptions options, CancellationToken cancellationToken)
        {
            await VerifyConnection().ConfigureAwait(false);
            var manifestData = new ManifestData
            {
                SourceId = sourceId
            };

            var projectId = m_Project.ProjectId;
            // The query flags invert the options: with IncludeModelPaths false and
            // IncludeSpatializedModels true, the query carries strip_model_paths=True and
            // exclude_spatialized=False, as C# interpolates bools with a capital first letter.
            var stripModelPaths = !options.IncludeModelPaths;
            const bool pruneUnreferencedEntries = false;
            var maxAssetTypeIndex = Asset.MaxAssetTypeIndex;
            var excludeSpatialized = !options.IncludeSpatializedModels;
            // Only the source id is escaped; the project id and the other values are inserted as
            // they are.
            var encodedSourceId = Uri.EscapeDataString(sourceId);
            var endpoint = $"/api/projects/{projectId}/manifest?source_id={encodedSourceId}" +
                $"&strip_model_paths={stripModelPaths}" +
                $"&prune_unreferenced_entries={pruneUnreferencedEntries}" +
                $"&max_asset_type_index={maxAssetTypeIndex}" +
                $"&exclude_spatialized={excludeSpatialized}";
            using (var requestMessage = new HttpRequestMessage(HttpMethod.Get, new Uri(new Uri(m_ClientManager.Address), endpoint)))
            {
                requestMessage.AddReflectHeaders();
                requestMessage.Headers.Authorization = new AuthenticationHeaderValue("Bearer", m_AccessToken.SyncServiceAccessToken);
                var response = await ExecuteWithRetries(() => m_Client.GetResponse(requestMessage), m_RetryPolicy, cancellationToken).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                var content = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);

                var manifestDelta = new ManifestDeltaResponse();
                manifestDelta.MergeFrom(content);
                manifestData.ApplyDelta(manifestDelta);
                return new Reflect.ManifestAsset(sourceId, Data.SyncManifest.FromData(manifestData));
            }
        }

        public Task<ISyncModel> GetSyncModelAsync(PersistentKey key, string sourceId, string hash)
        {
            return GetSyncModelAsync(key, sourceId, hash, CancellationToken.None);
        }

        /// <summary>
        /// Takes the asset type index and model type from the key's descriptor and always uses the
        /// current project.
        /// </summary>
        public Task<ISyncModel> GetSyncModelAsync(PersistentKey key, string sourceId, string hash, CancellationToken token)
        {
            var assetType = (int)key.GetSyncModelDescriptor().AssetTypeEnum;
            return GetSyncModelAsync(m_Project.ProjectId, sourceId, assetType, hash, key.GetSyncModelDescriptor().SyncModelType, token);
        }

        public Task<ISyncModel> GetSyncModelAsync(string sourceId, string modelPath, string hash)
        {
            // The model type comes only from the extension of modelPath; the rest of the path is
            // not sent to the server.
            var descriptor = SyncModelDescriptorAttribute.FromExtension(System.IO.Path.GetExtension(modelPath));
            var syncModelType = descriptor.SyncModelType;
            return GetSyncModelAsync(m_Project.ProjectId, sourceId, (int)descriptor.AssetTypeEnum, hash, syncModelType, CancellationToken.None);
        }

        /// <summary>
        /// Creates the protobuf data type named by the descriptor, fills it from the response bytes
        /// and converts it to a sync model. ReflectExceptions pass through unchanged, and any other
        /// exception is wrapped in a ReflectException naming the model type and hash.
        /// </summary>
        async Task<ISyncModel> GetSyncModelAsync(string projectId, string sourceId, int assetTypeIndex, string hash, Type syncModelType, CancellationToken cancellationToken)
        {
            await VerifyConnection().ConfigureAwait(false);
            var descriptor = SyncModelDescriptorAttribute.FromSyncModelType(syncModelType);
            try
            {
                var encodedSourceId = Uri.EscapeDataString(sourceId);
                var endpoint = $"/api/projects/{projectId}/assets/{assetTypeIndex}/{hash}?source_id={encodedSourceId}";
                using (var requestMessage = new HttpRequestMessage(HttpMethod.Get, new Uri(new Uri(m_ClientManager.Address), endpoint)))
                {
                    requestMessage.AddReflectHeaders();
                    requestMessage.Headers.Authorization = new AuthenticationHeaderValue("Bearer", m_AccessToken.SyncServiceAccessToken);
                    var response = await ExecuteWithRetries(() => m_Client.GetResponse(requestMessage), m_RetryPolicy, cancellationToken).ConfigureAwait(false);
                    // Checked before EnsureSuccessStatusCode so a 400 is reported as an
                    // unsupported model rather than as an HTTP failure.
                    if (response.StatusCode == HttpStatusCode.BadRequest)
                    {
                        throw new SyncModelNotSupportedException(descriptor.SyncModelType.Name);
                    }
                    response.EnsureSuccessStatusCode();
                    var content = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    // ModelDataType must implement IData and have a public parameterless
                    // constructor; otherwise the failure is wrapped by the catch below.
                    var data = (IData)Activator.CreateInstance(descriptor.ModelDataType);
                    data.MergeFrom(content);
                    return data.ToSyncModel();
                }
            }
            catch (ReflectException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ReflectException($"Error when getting SyncModel '{syncModelType} {hash}'", e);
            }
        }

        /// <summary>
        /// Uses the same asset endpoint as GetSyncModelAsync, but DownloadFileToDisk writes the
        /// body to path instead of parsing it.
        /// </summary>
        public async Task DownloadSyncModelAsync(PersistentKey key, string sourceId, string hash, string path, CancellationToken cancellationToken)
        {
            await VerifyConnection().ConfigureAwait(false);
            var projectId = m_Project.ProjectId;
            var assetTypeIndex = (int)key.GetSyncModelDescriptor().AssetTypeEnum;
            var syncModelType = key.GetSyncModelDescriptor().SyncModelType;
            var descriptor = SyncModelDescriptorAttribute.FromSyncModelType(syncModelType);
            try
            {
                var encodedSourceId = Uri.EscapeDataString(sourceId);
                var endpoint = $"/api/projects/{projectId}/assets/{assetTypeIndex}/{hash}?source_id={encodedSourceId}";
                using (var requestMessage = new HttpRequestMessage(HttpMethod.Get, new Uri(new Uri(m_ClientManager.Address), endpoint)))
                {
                    requestMessage.AddReflectHeaders();
                    requestMessage.Headers.Authorization = new AuthenticationHeaderValue("Bearer", m_AccessToken.SyncServiceAccessToken);
                    var response = await ExecuteWithRetries(() => m_Client.DownloadFileToDisk(requestMessage, path), m_RetryPolicy, cancellationToken).ConfigureAwait(false);
                    if (response.StatusCode == HttpStatusCode.BadRequest)
                    {
                        throw new SyncModelNotSupportedException(descriptor.SyncModelType.Name);
                    }
                    response.EnsureSuccessStatusCode();
                }
            }
            catch (ReflectException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ReflectException($"Error when downloading SyncModel '{syncModelType} {hash}'", e);
            }
        }

        /// <summary>
        /// Posts one JSON request listing the assets grouped by source and writes the single
        /// response body to path; unlike the single download, a 400 gets no special handling here.
        /// </summary>
        public async Task DownloadSyncModelBatchAsync(IEnumerable<BatchedSyncModelSource> assetsBySource, string path, CancellationToken cancellationToken)
        {
            await VerifyConnection().ConfigureAwait(false);
            var projectId = m_Project.ProjectId;
            try
            {
                var endpoint = $"/api/projects/{projectId}/assets";
                using (var requestMessage = new HttpRequestMessage(HttpMethod.Post, new Uri(new Uri(m_ClientManager.Address), endpoint)))
                {
                    requestMessage.AddReflectHeaders();
                    requestMessage.Headers.Authorization = new AuthenticationHeaderValue("Bearer", m_AccessToken.SyncServiceAccessToken);
                    var request = SyncServerConverterJSON.ToJson(assetsBySource);
                    var json = m_Client.Serialize(request);
                    requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    var response = await ExecuteWithRetries(() => m_Client.DownloadFileToDisk(requestMessage, path), m_RetryPolicy, cancellationToken).ConfigureAwait(false);
                    response.EnsureSuccessStatusCode();
                }
            }
            catch (ReflectException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ReflectException($"Error when downloading SyncModel batch.", e);
            }
        }

        /// <summary>
        /// Reuses an existing token source if one is set, then starts the loop on the thread pool.
        /// The task is neither awaited nor stored, so the loop can be stopped only through the
        /// token.
        /// </summary>
        private void StartMonitoringManifestUpdate()
        {
            if (m_ObserveCancellationTokenSource == null)
            {
                m_ObserveCancellationTokenSource = new CancellationTokenSource();
            }
            var token = m_ObserveCancellationTokenSource.Token;
            Task.Run(async () => 
                await StartMonitoringManifestUpdateAsync(token).ConfigureAwait(false), 
                token);
        }

        /// <summary>
        /// Long-polls the observe endpoint until cancelled. A successful reply with content updates
        /// the ETag sent on the next request and raises ManifestUpdated once per ManifestUpdate
        /// notification; a 204 reply just polls again. Any failure marks the stream disconnected
        /// and waits before the next request.
        /// </summary>
        async Task StartMonitoringManifestUpdateAsync(CancellationToken cancellationToken)
        {
            await VerifyConnection().ConfigureAwait(false);

            var endpoint = $"/api/projects/{m_Project.ProjectId}/observe";
            var eTag = string.Empty;
            ConnectionStatus? currentConnectionStatus = null;
            // Reports Connected before the first poll; the local function raises
            // ConnectionStatusChanged only on a real change, so repeated successes or failures
            // fire it once.
            UpdateConnectionStatus(ConnectionStatus.Connected);
            while (!cancellationToken.IsCancellationRequested)
            {
                // Example: after a reply carrying ETag abc, the next request goes to
                // /api/projects/{id}/observe?e_tag=abc; the first request, and any request after
                // an empty ETag, omits the parameter.
                var resolvedEndpoint = string.IsNullOrEmpty(eTag) ? endpoint : $"{endpoint}?e_tag={eTag}";
                using (var requestMessage = new HttpRequestMessage(HttpMethod.Get, new Uri(new Uri(m_ClientManager.Address), resolvedEndpoint)))
                {
                    requestMessage.AddReflectHeaders();
                    requestMessage.Headers.Authorization = new AuthenticationHeaderValue("Bearer", m_AccessToken.SyncServiceAccessToken);
                    try
                    {
                        // Called directly rather than through ExecuteWithRetries, because the loop
                        // itself tries again after each failure.
                        var response = await m_Client.GetResponse(requestMessage, cancellationToken).ConfigureAwait(false);
                        response.EnsureSuccessStatusCode();
                        UpdateConnectionStatus(ConnectionStatus.Connected);
                        if (response.StatusCode != HttpStatusCode.NoContent)
                        {
                            var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                            var notification = m_Client.Deserialize<ObserveNotificationsJSON>(content);
                            eTag = notification.ETag;
                            // Notifications of other observable types are skipped, but the ETag
                            // still advances past them.
                            foreach (var manifestUpdateNotification in notification.Notifications.Where(n => n.ObservableType == Observable.ManifestUpdate))
                            {
                                m_ManifestUpdated?.Invoke(this, new ManifestUpdatedEventArgs(manifestUpdateNotification.SourceId));
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Warns only on the change away from Connected, so a server that stays
                        // down logs once rather than every two seconds.
                        if (currentConnectionStatus == ConnectionStatus.Connected)
                        {
                            Logger.Warn($"Disconnected from manifest update stream: {e}");
                        }
                        UpdateConnectionStatus(ConnectionStatus.Disconnected);
                        try
                        {
                            // Cancellation during the wait is caught so the while condition ends
                            // the loop and the final Disconnected is still reported.
                            await Task.Delay(s_StreamReconnectionDelay, cancellationToken).ConfigureAwait(false);
                        }
                        catch (OperationCanceledException) {}
                    }
                }
            }
            UpdateConnectionStatus(ConnectionStatus.Disconnected);

            void UpdateConnectionStatus(ConnectionStatus status)
            {
                if (status != currentConnectionStatus)
                {
                    currentConnectionStatus = status;
                    ConnectionStatusChanged?.Invoke(status);
                }
            }
        }

        /// <summary>
        /// Cancels the running loop, then disposes and clears the source so the next first
        /// subscriber creates a fresh one.
        /// </summary>
        private void StopMonitoringManifestUpdate()
        {
            m_ObserveCancellationTokenSource?.Cancel();
            m_ObserveCancellationTokenSource?.Dispose();
            m_ObserveCancellationTokenSource = null;
        }

        /// <summary>
        /// Posts the node ids as JSON, sending an empty list for null, with version and depth in
        /// the query, and parses the protobuf response stream into a SpatialManifest.
        /// </summary>
        public async Task<SpatialManifest> GetNodesAsync(IEnumerable<SyncId> nodeIds, GetNodesOptions options, CancellationToken token = default)
        {
            await VerifyConnection().ConfigureAwait(false);
            var endpoint = $"/api/projects/{m_Project.ProjectId}/nodes?" +
                $"version={options.Version}&depth={options.Depth}";
            using (var requestMessage = new HttpRequestMessage(HttpMethod.Post, new Uri(new Uri(m_ClientManager.Address), endpoint)))
            {
                requestMessage.AddReflectHeaders();
                requestMessage.Headers.Authorization = new AuthenticationHeaderValue("Bearer", m_AccessToken.SyncServiceAccessToken);
                var json = m_Client.Serialize(new GetNodesRequestJSON {
                    NodeIds = (nodeIds ?? Enumerable.Empty<SyncId>()).Select(n => n.Value).ToList()
                });
                requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                var response = await ExecuteWithRetries(() => ReflectHttpUtils.GetResponse(m_Client, requestMessage), m_RetryPolicy, token).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                var nodes = new GetNodesResponse();
                nodes.MergeFrom(stream);
                return new SpatialManifest(nodes);
            }
        }

        /// <summary>
        /// Runs the request factory under the given retry policy, logging a warning with the delay
        /// and exception message before each retry that HttpUtils schedules.
        /// </summary>
        static Task<HttpResponseMessage> ExecuteWithRetries(Func<Task<HttpResponseMessage>> action, RetryPolicy.RetryDelayBuilder retryPolicy, CancellationToken cancellationToken = default)
        {
            return HttpUtils.ExecuteHttpAsync(retryPolicy,
                () => action.Invoke()
                , (_, ex, delay) =>
                {
                    Logger.Warn($"Request to sync server failed, retrying in {delay}, message: {ex.Message}");
                },
                cancellationToken
            );
        }

        /// <summary>
        /// Handlers are removed one by one from the list GetInvocationList returned before the
        /// loop, so the removals do not change what the loop visits.
        /// </summary>
        public void Dispose()
        {
            if (m_IsDisposed)
                return;
            if (ConnectionStatusChanged != null)
            {
                foreach (Delegate existingHandler in ConnectionStatusChanged.GetInvocationList())
                {
                    ConnectionStatusChanged -= (Action<ConnectionStatus>)existingHandler;
                }
            }
            if (m_ManifestUpdated != null)
            {
                foreach (Delegate existingHandler in m_ManifestUpdated.GetInvocationList())
                {
                    ManifestUpdated -= (EventHandler<ManifestUpdatedEventArgs>)existingHandler;
                }
            }
            // Removing the handlers through the event's remove accessor stops a running observe
            // loop once the last one is gone.
            m_IsDisposed = true;
        }
    }
}
