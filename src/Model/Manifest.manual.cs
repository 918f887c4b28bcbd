using Unity.Reflect.Services;

namespace Unity.Reflect.Model
{
    internal sealed partial class ManifestData
    {
        /// <summary>
        /// A reset replaces every entry; otherwise removed keys go and modified entries replace
        /// the entry of the same key or are added. The version follows the response.
        /// </summary>
        internal void ApplyDelta(ManifestDeltaResponse delta)
        {
            if (delta.Reset)
                Entries.Clear();

            foreach (var key in delta.RemovedKeys)
                RemoveEntry(key);

            foreach (var entry in delta.ModifiedEntries)
            {
                RemoveEntry(entry.Key);
                Entries.Add(entry);
            }

            ManifestVersion = delta.Version;
        }

        void RemoveEntry(AssetKeyData key)
        {
            for (var i = Entries.Count - 1; i >= 0; --i)
            {
                var current = Entries[i].Key;
                if (current.Id?.Value == key.Id?.Value && current.AssetType == key.AssetType)
                    Entries.RemoveAt(i);
            }
        }
    }
}
