/*
 * Declares the read side of a project's sync service. Callers list the manifests, one per source,
 * then fetch each model named in a manifest by its key, source and hash, or download models to a
 * path. Events report connection changes and manifest updates.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Unity.Reflect.Data;
using Unity.Reflect.Model;
using Unity.Reflect.Utils;

namespace Unity.Reflect
{
    /// <summary>
    /// Reads a project's manifests and models back from its sync service.
    /// </summary>
    public interface IPlayerClient : IDisposable
    {
        UnityProject Project { get; }
        Protocol Protocol { get; }

        event Action<ConnectionStatus> ConnectionStatusChanged;
        event EventHandler<ManifestUpdatedEventArgs> ManifestUpdated;

        IEnumerable<ManifestAsset> GetManifests();
        Task<IEnumerable<ManifestAsset>> GetManifestsAsync();
        Task<IEnumerable<ManifestAsset>> GetManifestsAsync(CancellationToken cancellationToken);
        Task<IEnumerable<ManifestAsset>> GetManifestsAsync(GetManifestOptions options, CancellationToken cancellationToken);

        /// <summary>
        /// Marked obsolete; the async overloads below take the same source id.
        /// </summary>
        [Obsolete]
        ManifestAsset GetManifest(string sourceId);
        Task<ManifestAsset> GetManifestAsync(string sourceId);
        Task<ManifestAsset> GetManifestAsync(string sourceId, GetManifestOptions options);

        /// <summary>
        /// The example passes a manifest entry's key and its Hash here.
        /// </summary>
        Task<ISyncModel> GetSyncModelAsync(PersistentKey key, string sourceId, string hash);
        Task<ISyncModel> GetSyncModelAsync(PersistentKey key, string sourceId, string hash, CancellationToken cancellationToken);
        /// <summary>
        /// Names the model by its path within the source instead of by its key.
        /// </summary>
        Task<ISyncModel> GetSyncModelAsync(string sourceId, string modelPath, string hash);

        Task DownloadSyncModelAsync(PersistentKey key, string sourceId, string hash, string path, CancellationToken cancellationToken);
        /// <summary>
        /// Fetches models grouped by source in one call, writing them under the given path.
        /// </summary>
        Task DownloadSyncModelBatchAsync(IEnumerable<BatchedSyncModelSource> assetsBySource, string path, CancellationToken cancellationToken);

        Task<SpatialManifest> GetNodesAsync(IEnumerable<SyncId> nodeIds, GetNodesOptions options, CancellationToken cancellationToken);
    }
}
