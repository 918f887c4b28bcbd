using System.Collections.Generic;
using System.Linq;
using Unity.Reflect.Internal;
using Unity.Reflect.Model;

namespace Unity.Reflect.Data
{
    /// <summary>
    /// The models a source holds: for each model's key, its hash, path, bounds and size.
    /// </summary>
    public class SyncManifest
    {
        public string SourceId { get; }
        public Dictionary<PersistentKey, ManifestEntry> Content { get; }

        public SyncManifest(string sourceId, Dictionary<PersistentKey, ManifestEntry> content)
        {
            SourceId = sourceId;
            Content = content;
        }

        internal static SyncManifest FromData(ManifestData data)
        {
            var content = new Dictionary<PersistentKey, ManifestEntry>();
            foreach (var entry in data.Entries)
                content[entry.Key.ToApi()] = ManifestEntry.FromData(entry);
            return new SyncManifest(data.SourceId, content);
        }

        internal ManifestData ToData()
        {
            var data = new ManifestData { SourceId = SourceId ?? string.Empty };
            data.Entries.Set(Content.Select(pair => pair.Value.ToData(pair.Key)));
            return data;
        }

        /// <summary>
        /// Folds manifests of one source into one; an entry of a later manifest replaces the entry
        /// of the same key.
        /// </summary>
        public static SyncManifest Merge(IEnumerable<SyncManifest> manifests)
        {
            var list = manifests.ToList();
            var content = new Dictionary<PersistentKey, ManifestEntry>();
            foreach (var pair in list.SelectMany(manifest => manifest.Content))
                content[pair.Key] = pair.Value;
            return new SyncManifest(list.First().SourceId, content);
        }
    }
}
