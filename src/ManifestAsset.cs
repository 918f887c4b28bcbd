using Unity.Reflect.Data;

namespace Unity.Reflect
{
    /// <summary>
    /// External representation of a sync source and its manifest
    /// </summary>
    public class ManifestAsset
    {
        /// <summary>
        /// Identifier of the source of this manifest
        /// </summary>
        public string SourceId { get; }
        /// <summary>
        /// Manifest object containing all the models managed by the source
        /// </summary>
        public SyncManifest Manifest { get; }

        /// <summary>
        /// Only library code creates these; the manifest reference is stored as given, not copied.
        /// </summary>
        internal ManifestAsset(string sourceId, SyncManifest manifest)
        {
            SourceId = sourceId;
            Manifest = manifest;
        }
    }
}
