/*
 * Fetches manifests, sync models and spatial nodes for one project over gRPC, and raises
 * manifest-update and connection-status events. Connect must run first, because it creates the
 * ClientManagerGrpc that the fetch methods, event accessors and Dispose use. Each fetch checks the
 * server's advertised capabilities to choose between current endpoints (manifest deltas, single
 * and chunked assets) and deprecated per-type endpoints. Legacy replies are converted into the
 * same ManifestData and ISyncModel results. Most async calls go through GrpcUtils.ExecuteAsync
 * with m_RetryPolicy, and RPC failures are mapped to Reflect exceptions.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Grpc.Core;
using Unity.Reflect.Data;
using Unity.Reflect.Internal;
using Unity.Reflect.Model;
using Unity.Reflect.Source.Utils.Errors;
using Unity.Reflect.Utils;
using SyncObject = Unity.Reflect.Model.SyncObject;
using System.Linq.Expressions;

namespace Unity.Reflect.Services.Client.Player
{
    class PlayerClientGrpc : IPlayerClient
    {
        readonly UnityProject m_Project;
        readonly UnityUser m_User;
        readonly ProjectServerClient m_ProjectServerClient;
        /// <summary>
        /// Created in Connect and set to null in Dispose; the event accessors and fetch calls
        /// dereference it, so Connect has to run before they are used.
        /// </summary>
        ClientManagerGrpc m_ClientManager;
        /// <summary>
        /// AuthInterceptor reads its SyncServiceAccessToken each time it runs; the value is not
        /// captured at construction.
        /// </summary>
        readonly AccessToken m_AccessToken;
        public Protocol Protocol { get; }
        public UnityProject Project => m_Project;

        /// <summary>
        /// Raised only from StreamEventNotify, which is attached to the manager while
        /// ManifestUpdated has at least one subscriber.
        /// </summary>
        public event Action<ConnectionStatus> ConnectionStatusChanged;
        /// <summary>
        /// Backing delegate for ManifestUpdated; the accessors use its null state to tell whether a
        /// subscriber is the first or the last.
        /// </summary>
        event EventHandler<ManifestUpdatedEventArgs> m_ManifestUpdated;

        public event EventHandler<ManifestUpdatedEventArgs> ManifestUpdated
        {
            add
            {
                // The first subscriber starts observation by attaching the stream-status handler
                // and sending an Observe request for this project; later subscribers only join the
                // delegate.
                if (m_ManifestUpdated is null)
                {
                    var request = new ObserveRequest
                    {
                        ProjectId = m_Project.ProjectId
                    };
                    m_ClientManager.StreamEventNotify += StreamEventNotify;
                    m_ClientManager.Observe(request);
                }
                m_ManifestUpdated += value;
            }
            remove
            {
                m_ManifestUpdated -= value;
                // Once the last subscriber leaves, the delegate is null, so the stream handler is
                // detached and the manager's observation is released. Removing a handler while the
                // delegate is already empty also reaches this branch.
                if (m_ManifestUpdated is null)
                {
                    m_ClientManager.StreamEventNotify -= StreamEventNotify;
                    m_ClientManager.Release();
                }
            }
        }

        /// <summary>
        /// Defaults to RetryPolicy.None, and every ExecuteAsync call in this class passes this
        /// value.
        /// </summary>
        readonly RetryPolicy.RetryDelayBuilder m_RetryPolicy = RetryPolicy.None;

        public PlayerClientGrpc(UnityProject project, UnityUser user, ProjectServerClient projectServerClient, AccessToken accessToken)
        {
            m_Project = project;
            m_User = user;
            m_ProjectServerClient = projectServerClient;
            m_AccessToken = accessToken;

            // Only cloud hosts replace the default None policy with exponential backoff with
            // jitter. The field is readonly, so this is the only place it can change.
            if (project.Host.IsCloudServer)
            {
                m_RetryPolicy = RetryPolicy.ExponentialBackoffWithJitter(TimeSpan.FromSeconds(1), TimeSpan.MaxValue, TimeSpan.FromMinutes(1), TimeSpan.FromSeconds(1));
            }
        }

        public void Connect()
        {

            // Each channel the manager opens gets a ServiceCallInvoker carrying the app id and an
            // AuthInterceptor bound to the method below, so authorization is added per call.
            m_ClientManager = new ClientManagerGrpc(m_Project.Host, channel => new ServiceCallInvoker(channel, m_ProjectServerClient.AppId, new AuthInterceptor(AuthInterceptor)));
            m_ClientManager.Connect();
            // Observe notifications stay hooked for the life of the client; stream-status handling
            // is attached separately by the ManifestUpdated accessors.
            m_ClientManager.ObserveEventNotify += ObserveEventNotify;
        }

        void AuthInterceptor(AuthInterceptorContext _, Metadata metadata)
        {
            // Local-service hosts get no Authorization header. For all other hosts the
            // sync-service token is added to every outgoing call.
            if (m_Project.Host.IsLocalService)
                return;
            metadata.AddAuthorizationHeader(m_AccessToken.SyncServiceAccessToken);
        }

        void ObserveEventNotify(ObserveNotification args)
        {
            // Notifications for other observable types or other projects are dropped. Matching
            // ones raise ManifestUpdated with the notification's source id.
            if (args.ObservableType == Observable.ManifestUpdate && args.ProjectId == m_Project.ProjectId)
                m_ManifestUpdated?.Invoke(this, new ManifestUpdatedEventArgs(args.SourceId));
        }

        void StreamEventNotify(ConnectionStatus status)
        {
            ConnectionStatusChanged?.Invoke(status);
        }

        /// <summary>
        /// Blocks on the async path with default options and no cancellation; failures surface
        /// wrapped in AggregateException, as Task.Result does.
        /// </summary>
        public IEnumerable<Reflect.ManifestAsset> GetManifests() => GetManifestsAsync().Result;

        public Task<IEnumerable<Reflect.ManifestAsset>> GetManifestsAsync() => GetManifestsAsync(CancellationToken.None);

        public Task<IEnumerable<Reflect.ManifestAsset>> GetManifestsAsync(CancellationToken token) => GetManifestsAsync(new GetManifestOptions(), token);

        /// <summary>
        /// The server's ManifestDelta capability picks the path. With it, the source list is
        /// fetched and one manifest per source is built through the delta path. Without it, all
        /// manifests come from one deprecated call and are converted locally.
        /// </summary>
        public async Task<IEnumerable<Reflect.ManifestAsset>> GetManifestsAsync(GetManifestOptions options, CancellationToken token)
        {
            if (m_ClientManager.ServerInfo.Capabilities.ManifestDelta)
            {
                var request = new ProjectSourcesRequest
                {
                    ProjectId = m_Project.ProjectId
                };

                var response = await GrpcUtils.ExecuteAsync(m_RetryPolicy, () => m_ClientManager.Client.GetProjectSourcesAsync(request, headers: null,
                        cancellationToken: token).ResponseAsync, null, token)
                    .ConfigureAwait(false);

                // Task.WhenAll runs the per-source fetches together and returns results in the
                // order of response.Sources. An empty source list yields an empty array, and any
                // failed fetch makes the await throw.
                return await Task.WhenAll(response.Sources.Select(s => GetManifestAsync(s.SourceId, options, token)))
                    .ConfigureAwait(false);
            }
#pragma warning disable 0612
            else
            {
                // This path ignores options: object instances are always included and model paths
                // are never stripped.
                var request = new ManifestsRequest
                {
                    ProjectId = m_Project.ProjectId,
                    Options = new ManifestRequestOptions
                    {
                        IncludeObjectInstances = true,
                        StripModelPaths = false,
                    },
                };

                var response = await GrpcUtils.ExecuteAsync(m_RetryPolicy, () => m_ClientManager.Client.GetManifestsAsync(request, headers: null,
                    cancellationToken: token).ResponseAsync, null, token).ConfigureAwait(false);
                var manifests = new List<Reflect.ManifestAsset>();
                foreach (var manifestAsset in response.Manifests)
                {
                    // Each legacy manifest becomes a reset delta applied to a fresh ManifestData,
                    // so both paths produce SyncManifest through the same FromData step.
                    var deltaResponse = ConvertDeprecatedManifestToManifestDeltaResponse(manifestAsset.Manifest);
                    var data = new ManifestData
                    {
                        SourceId = manifestAsset.SourceId
                    };
                    data.ApplyDelta(deltaResponse);
                    manifests.Add(new Reflect.ManifestAsset(manifestAsset.SourceId, SyncManifest.FromData(data)));
                }

                return manifests;
            }
#pragma warning restore 0612
        }

        [Obsolete]
        public Reflect.ManifestAsset GetManifest(string sourceId)
        {
            return GetManifestAsync(sourceId).Result;
        }

        public Task<Reflect.ManifestAsset> GetManifestAsync(string sourceId) => GetManifestAsync(sourceId, new GetManifestOptions());
        public Task<Reflect.ManifestAsset> GetManifestAsync(string sourceId, GetManifestOptions options) => GetManifestAsync(sourceId, options, CancellationToken.None);

        async Task<Reflect.ManifestAsset> GetManifestAsync(string sourceId, GetManifestOptions options, CancellationToken token)
        {
            // Starts from a new ManifestData that knows only its source id, lets Refresh fill it
            // from the server, then wraps it as a SyncManifest.
            var manifestData = new ManifestData { SourceId = sourceId };
            await Refresh(manifestData, options, token).ConfigureAwait(false);
            return new Reflect.ManifestAsset(sourceId, SyncManifest.FromData(manifestData));
        }

        public Task<ISyncModel> GetSyncModelAsync(PersistentKey key, string sourceId, string hash)
        {
            return GetSyncModelAsync(key, sourceId, hash, CancellationToken.None);
        }

        public Task<ISyncModel> GetSyncModelAsync(PersistentKey key, string sourceId, string hash, CancellationToken token)
        {
            // The descriptor taken from the key supplies both the asset type index sent to the
            // server and the model type used to decode the reply. Unlike the model-path overloads,
            // no Path is set here.
            var descriptor = InternalUtils.GetSyncModelDescriptor(key);
            var request = new ModelDataRequest
            {
                ProjectId = m_Project.ProjectId,
                SourceId = sourceId,
                Hash = hash,
                AssetTypeIndex = (int)descriptor.AssetTypeEnum
            };

            return GetSyncModelAsync(request, descriptor.SyncModelType, token);
        }

        /// <summary>
        /// Synchronous variant: the descriptor comes from the model path's extension, which
        /// Path.GetExtension returns with its dot (for example "a/b.xyz" gives ".xyz"). Each
        /// network call blocks until its reply arrives.
        /// </summary>
        public ISyncModel GetSyncModel(string sourceId, string modelPath, string hash)
        {
            var extension = Path.GetExtension(modelPath);
            var descriptor = SyncModelDescriptorAttribute.FromExtension(extension);

            var request = new ModelDataRequest()
            {
                ProjectId = m_Project.ProjectId,
                SourceId = sourceId,
                Path = modelPath,
                Hash = hash,
                AssetTypeIndex = (int)descriptor.AssetTypeEnum
            };

            try
            {
                Asset asset;
                // With a single-asset endpoint the server returns a generic Asset. Chunked
                // download is used only when the model type allows chunks and the server also
                // supports mesh chunking.
                if (m_ClientManager.ServerInfo.Capabilities.SingleAssetEndpoint)
                {
                    if (descriptor.SendInChunks && m_ClientManager.ServerInfo.Capabilities.MeshChunking)
                    {
                        asset = GetChunkedAsset(request);
                    }
                    else
                    {
                        asset = m_ClientManager.Client.GetAsset(request, headers: null);
                    }
                    return asset.GetDataContent().ToSyncModel();
                }
#pragma warning disable 0612
                // Older servers need a type-specific call, chosen by the descriptor's model data
                // type. Meshes go through GetMeshAsset, which makes its own chunking choice.
                IData model;
                if (descriptor.ModelDataType == typeof(TextureData))
                {
                    model = m_ClientManager.Client.GetTexture(request, headers: null).Texture;
                }
                else if (descriptor.ModelDataType == typeof(MaterialData))
                {
                    model = m_ClientManager.Client.GetMaterial(request, headers: null).Material;
                }
                else if (descriptor.ModelDataType == typeof(ObjectData))
                {
                    model = m_ClientManager.Client.GetObject(request, headers: null).Object;
                }
                else if (descriptor.ModelDataType == typeof(MeshData))
                {
                    model = GetMeshAsset(request).Mesh;
                }
                else if (descriptor.ModelDataType == typeof(PrefabData))
                {
                    model = m_ClientManager.Client.GetPrefab(request, headers: null).Prefab;
                }
                else if (descriptor.ModelDataType == typeof(ObjectDataInstance))
                {
                    model = m_ClientManager.Client.GetObjectInstance(request, headers: null).Instance;
                }
                else
                {
                    // This throw is inside the try, so the general catch below logs it before it
                    // propagates.
                    throw new Exception($"Unsupported ISyncModel Extension: '{extension}'");
                }
#pragma warning restore 0612
                    return model.ToSyncModel();
            }
            catch (RpcException e)
            {
                // Version errors become ReflectVersionException carrying the server's detail.
                // InvalidArgument becomes SyncModelNotSupportedException naming the model type.
                // Other RPC failures are rethrown unchanged.
                if (e.IsVersionError())
                {
                    throw new ReflectVersionException(e.Status.Detail);
                }

                if (e.StatusCode == StatusCode.InvalidArgument)
                {
                    throw new SyncModelNotSupportedException(descriptor.SyncModelType.Name);
                }
                throw;
            }
            catch (Exception e)
            {
                // Exceptions thrown inside the RpcException handler do not enter this clause, so
                // only non-RPC failures are logged here; throw; keeps the original stack trace.
                Logger.Error($"Error when getting SyncModel '{modelPath}' : {e}");
                throw;
            }
        }

        /// <summary>
        /// Builds the same request as GetSyncModel but fetches it asynchronously, without
        /// cancellation.
        /// </summary>
        public Task<ISyncModel> GetSyncModelAsync(string sourceId, string modelPath, string hash)
        {
            var descriptor = SyncModelDescriptorAttribute.FromExtension(Path.GetExtension(modelPath));
            var syncModelType = descriptor.SyncModelType;

            var request = new ModelDataRequest()
            {
                ProjectId = m_Project.ProjectId,
                SourceId = sourceId,
                Path = modelPath,
                Hash = hash,
                AssetTypeIndex = (int)descriptor.AssetTypeEnum
            };

            return GetSyncModelAsync(request, syncModelType, CancellationToken.None);
        }

        async Task<ISyncModel> GetSyncModelAsync(ModelDataRequest request, Type syncModelType, CancellationToken token)
        {
            // The descriptor is looked up again from the model type. Its SendInChunks flag and
            // type name are used below for the chunking choice and for error mapping.
            var descriptor = SyncModelDescriptorAttribute.FromSyncModelType(syncModelType);

            try
            {
                if (m_ClientManager.ServerInfo.Capabilities.SingleAssetEndpoint)
                {
                    Asset asset;
                    if (descriptor.SendInChunks && m_ClientManager.ServerInfo.Capabilities.MeshChunking)
                    {
                        // Each call is passed to ExecuteAsync as a lambda, together with the retry
                        // policy and the token.
                        asset = await GrpcUtils.ExecuteAsync(m_RetryPolicy, () => GetChunkedAssetAsync(request, token), null, token)
                            .ConfigureAwait(false);
                    }
                    else
                    {
                        asset = await GrpcUtils.ExecuteAsync(m_RetryPolicy, () => m_ClientManager.Client.GetAssetAsync(request, headers: null,
                            cancellationToken: token).ResponseAsync, null, token)
                            .ConfigureAwait(false);
                    }

                    return asset.GetDataContent().ToSyncModel();
                }
#pragma warning disable 0612
                
                IAsset model;
                if (syncModelType == typeof(SyncTexture))
                {
                    model = await GrpcUtils.ExecuteAsync(m_RetryPolicy, () => m_ClientManager.Client.GetTextureAsync(request, headers: null,
                        cancellationToken: token).ResponseAsync, null, token)
                        .ConfigureAwait(false);
                }
                else if (syncModelType == typeof(SyncMaterial))
                {
                    model = await GrpcUtils.ExecuteAsync(m_RetryPolicy, () => m_ClientManager.Client.GetMaterialAsync(request, headers: null,
                        cancellationToken: token).ResponseAsync, null, token)
                        .ConfigureAwait(false);
                }
                else if (syncModelType == typeof(SyncObject))
                {
                    model = await GrpcUtils.ExecuteAsync(m_RetryPolicy, () => m_ClientManager.Client.GetObjectAsync(request, headers: null,
                        cancellationToken: token).ResponseAsync, null, token).ConfigureAwait(false);
                }
                else if (syncModelType == typeof(SyncMesh))
                {
                    // On this legacy path the choice rests only on the server's MeshChunking flag,
                    // not on the descriptor's SendInChunks.
                    if (m_ClientManager.ServerInfo.Capabilities.MeshChunking)
                    {
                        model = await GrpcUtils.ExecuteAsync(m_RetryPolicy, () => GetMeshInChunksAsync(request, token), null, token)
                            .ConfigureAwait(false);
                    }
                    else
                    {
                        model = await GrpcUtils.ExecuteAsync(m_RetryPolicy, () => m_ClientManager.Client.GetMeshAsync(request, headers: null, cancellationToken: token).ResponseAsync, null, token)
                            .ConfigureAwait(false);
                    }
                }
                else if (syncModelType == typeof(SyncPrefab))
                {
                    model = await GrpcUtils.ExecuteAsync(m_RetryPolicy, () => m_ClientManager.Client.GetPrefabAsync(request, headers: null,
                        cancellationToken: token).ResponseAsync, null, token)
                        .ConfigureAwait(false);
                }
                else if (syncModelType == typeof(SyncObjectInstance))
                {
                    model = await GrpcUtils.ExecuteAsync(m_RetryPolicy, () => m_ClientManager.Client.GetObjectInstanceAsync(request, headers: null,
                        cancellationToken: token).ResponseAsync, null, token)
                        .ConfigureAwait(false);
                }
                else
                {
                    throw new Exception($"Unsupported ISyncModel Type: '{syncModelType}'");
                }
#pragma warning restore 0612

                // Every legacy reply is held as IAsset, so Model gives the data that ToSyncModel
                // converts.
                return model.Model.ToSyncModel();
            }
            catch (RpcException e)
            {
                if (e.IsVersionError())
                {
                    throw new ReflectVersionException(e.Status.Detail);
                }

                if (e.StatusCode == StatusCode.InvalidArgument)
                {
                    throw new SyncModelNotSupportedException(descriptor.SyncModelType.Name);
                }
                throw;
            }
            catch (Exception e)
            {
                // Non-RPC failures, including the unsupported-type throw above, are wrapped with
                // the model type and the hash, or with the path when the hash is empty. For
                // example, a key-based request with hash "abc" reports "abc". Exceptions thrown in
                // the RPC handler above are not caught here.
                var path = string.IsNullOrEmpty(request.Hash) ? request.Path : request.Hash;
                throw new Exception($"Error when getting SyncModel '{syncModelType} {path}'", e);
            }
        }

        [Obsolete]
        MeshAsset GetMeshAsset(ModelDataRequest request)
        {
            MeshAsset meshAsset;
            // Called only from GetSyncModel's legacy path. With mesh chunking it waits on the
            // streamed version; otherwise it makes one unary GetMesh call.
            if (m_ClientManager.ServerInfo.Capabilities.MeshChunking)
            {
                try
                {
                    var task = GetMeshInChunksAsync(request, CancellationToken.None);
                    task.Wait();
                    meshAsset = task.Result;
                }
                catch (AggregateException e)
                {
                    // Unwrapping the AggregateException lets GetSyncModel's RpcException handler
                    // see and map the first stream error.
                    throw e.InnerExceptions.First();
                }
            }
            else
            {
                meshAsset = m_ClientManager.Client.GetMesh(request, headers: null);
            }

            return meshAsset;
        }

        [Obsolete]
        async Task<MeshAsset> GetMeshInChunksAsync(ModelDataRequest request, CancellationToken token)
        {
            var unchunker = new MessageUnchunker<MeshAsset>(int.MaxValue);
            // The using block disposes the streaming call once all chunks are read or an error
            // escapes. The token applies to each MoveNext, not to starting the call.
            using (var call = m_ClientManager.Client.GetMeshChunks(request, headers: null))
            {
                // Chunks are fed in arrival order until the server ends the stream, and Message is
                // read only after that.
                while (await call.ResponseStream.MoveNext(token).ConfigureAwait(false))
                {
                    var current = call.ResponseStream.Current;
                    unchunker.AddChunk(current);
                }
            }
            return unchunker.Message;
        }

        /// <summary>
        /// Same read loop as GetMeshInChunksAsync, but for generic Asset chunks from the
        /// single-asset endpoint.
        /// </summary>
        async Task<Asset> GetChunkedAssetAsync(ModelDataRequest request, CancellationToken token)
        {
            var unchunker = new MessageUnchunker<Asset>(int.MaxValue);
            using (var call = m_ClientManager.Client.GetAssetChunks(request, headers: null))
            {
                while (await call.ResponseStream.MoveNext(token).ConfigureAwait(false))
                {
                    var current = call.ResponseStream.Current;
                    unchunker.AddChunk(current);
                }
            }
            return unchunker.Message;
        }

        Asset GetChunkedAsset(ModelDataRequest request)
        {
            Asset asset;
            try
            {
                // Sync wrapper for GetSyncModel. Unlike GetMeshAsset it always streams, because
                // its caller has already checked both chunking conditions.
                var task = GetChunkedAssetAsync(request, CancellationToken.None);
                task.Wait();
                asset = task.Result;
            }
            catch (AggregateException e)
            {
                throw e.InnerExceptions.First();
            }

            return asset;
        }

        /// <summary>
        /// This client only returns models in memory; both download-to-path members always throw
        /// NotSupportedException.
        /// </summary>
        public Task DownloadSyncModelAsync(PersistentKey key, string sourceId, string hash, string path, CancellationToken token)
        {
            throw new NotSupportedException();
        }

        public Task DownloadSyncModelBatchAsync(IEnumerable<BatchedSyncModelSource> assetsBySource, string path, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
            // Both handlers are detached and both events cleared before the manager is
            // disconnected, released and disposed. m_ClientManager is null afterwards, so Connect
            // must run again before other members are used.
            m_ClientManager.ObserveEventNotify -= ObserveEventNotify;
            m_ClientManager.StreamEventNotify -= StreamEventNotify;
            m_ManifestUpdated = null;

            ConnectionStatusChanged = null;

            m_ClientManager.Disconnect();
            m_ClientManager.Release();
            m_ClientManager.Dispose();
            m_ClientManager = null;
        }

        async Task Refresh(ManifestData manifestData, GetManifestOptions options, CancellationToken token)
        {
            // Sends the ManifestVersion that manifestData currently holds as ClientVersion, and
            // turns options into server flags: IncludeModelPaths false sets StripModelPaths, and
            // IncludeSpatializedModels false sets ExcludeSpatializedRootModels.
            var request = new ManifestDeltaRequest()
            {
                ProjectId = m_Project.ProjectId,
                SourceId = manifestData.SourceId,
                ClientVersion = manifestData.ManifestVersion,
                Options = new ManifestRequestOptions
                {
                    IncludeObjectInstances = true,
                    StripModelPaths = !options.IncludeModelPaths,
                    MaxAssetTypeIndex = Asset.MaxAssetTypeIndex,
                    ExcludeSpatializedRootModels = !options.IncludeSpatializedModels
                }
            };
            ManifestDeltaResponse deltaResponse;
            // Servers without ManifestDelta receive the same request on the deprecated
            // full-manifest call. That reply is converted to a reset delta, so one ApplyDelta call
            // handles both cases.
            if (m_ClientManager.ServerInfo.Capabilities.ManifestDelta)
            {
                deltaResponse = await GrpcUtils.ExecuteAsync(m_RetryPolicy, () => m_ClientManager.Client
                    .GetManifestDeltaAsync(request, headers: null, cancellationToken: token)
                    .ResponseAsync, null, token).ConfigureAwait(false);
            }
            else
            {
#pragma warning disable 0612
                var manifest = await GrpcUtils.ExecuteAsync(m_RetryPolicy, () => m_ClientManager.Client
                    .GetManifestAsync(request, headers: null, cancellationToken: token)
                    .ResponseAsync, null, token).ConfigureAwait(false);
                deltaResponse = ConvertDeprecatedManifestToManifestDeltaResponse(manifest.Manifest);
#pragma warning restore 0612
            }

            // The delta is applied in place to the caller's ManifestData, which is how
            // GetManifestAsync gets its result.
            manifestData.ApplyDelta(deltaResponse);
        }

        public async Task<SpatialManifest> GetNodesAsync(IEnumerable<SyncId> nodeIds, GetNodesOptions options, CancellationToken token)
        {
            var request = new GetNodesRequest()
            {
                ProjectId = m_Project.ProjectId,
                Version = options.Version ?? string.Empty,
                Depth = options.Depth
            };

            // A null nodeIds sends a request with no node ids.
            if (nodeIds != null)
            {
                request.NodeIds.AddRange(nodeIds.Select(x => x.ToData()));
            }

            try
            {
                // Unlike the other async fetches, this call does not use the retry policy.
                return new SpatialManifest(await m_ClientManager.Client.GetNodesAsync(request, headers: null, deadline: null, cancellationToken: token));
            }
            catch (RpcException e)
            {
                // A Cancelled status is rethrown as OperationCanceledException carrying the
                // caller's token, so callers can handle it as ordinary cancellation.
                if (e.StatusCode == StatusCode.Cancelled)
                {
                    throw new OperationCanceledException(token);
                }

                throw;
            }
        }

        [Obsolete]
        static ManifestDeltaResponse ConvertDeprecatedManifestToManifestDeltaResponse(ManifestData manifestData)
        {
            // Rewrites each deprecated entry in place. The encoded key string is decoded into a
            // key message, and the hash string becomes bytes through MD5Hash and is then cleared.
            // Bounding boxes are kept only for Instance assets.
            foreach (var pair in manifestData.DeprecatedEntries)
            {
                var key = PersistentKey.Decode(pair.Key).ToData();
                pair.Value.Hash = ByteString.CopyFrom(new MD5Hash(pair.Value.HashString).ToByteArray());
                pair.Value.Key = key;
                pair.Value.BoundingBox = key.AssetType == Asset.ContentOneofCase.Instance ? pair.Value.BoundingBox : null;
                pair.Value.HashString = String.Empty;
            }

            // Reset is set and every rewritten entry goes into ModifiedEntries, so the delta
            // carries the whole manifest.
            var deltaResponse = new ManifestDeltaResponse
            {
                Reset = true
            };
            deltaResponse.ModifiedEntries.AddRange(manifestData.DeprecatedEntries.Values);
            return deltaResponse;
        }
    }
}
