/*
 * Wraps a string-keyed dictionary of SyncParameter values and converts it to and from the
 * MetadataData wire form. FromData rebuilds the dictionary by converting each parameter, and
 * ToData copies each entry back into a fresh MetadataData. The dictionary-taking constructor goes
 * through SetContent, which drops entries with null or empty keys and replaces null parameter
 * strings with empty ones. The indexer, Add, ContainsKey, Any and Count pass straight to
 * Parameters.
 */
using System.Linq;
using Unity.Reflect.Internal;
using System.Collections.Generic;
using System.Collections;

namespace Unity.Reflect.Model
{
    /// Represents a Metadata in the Sync hierarchy
    public class SyncMetadata
    {
        internal static SyncMetadata FromData(MetadataData data)
        {
            if (data == null)
                return null;

            // A parameter whose data is null becomes a null value under its key, since
            // SyncParameter.FromData returns null for null data.
            return new SyncMetadata
            {
                Parameters = data.Parameters.ToDictionary(x => x.Key, x => SyncParameter.FromData(x.Value)),
            };
        }

        internal MetadataData ToData()
        {
            var data = new MetadataData();

            foreach (KeyValuePair<string, SyncParameter> parameter in Parameters)
            {
                data.Parameters.Add(parameter.Key, parameter.Value.ToData());
            }

            return data;
        }

        public Dictionary<string, SyncParameter> Parameters { get; set; } = new Dictionary<string, SyncParameter>();

        public SyncMetadata()
        {
        }

        public SyncMetadata(IDictionary<string, SyncParameter> values)
        {
            SetContent(values);
        }

        private void SetContent(IDictionary<string, SyncParameter> values)
        {
            // Clearing first makes SetContent a full replacement rather than a merge with earlier
            // entries.
            Parameters.Clear();

            if (values != null)
            {
                foreach (KeyValuePair<string, SyncParameter> pair in values)
                {
                    if (string.IsNullOrEmpty(pair.Key))
                        continue;

                    // Unnullify changes and returns the caller's own parameter object, so that
                    // instance is stored, not a copy.
                    Parameters.Add(pair.Key, pair.Value.Unnullify());
                }
            }
        }

        public bool ContainsKey(string key)
        {
            return Parameters.ContainsKey(key);
        }

        public SyncParameter this[string key]
        {
            get => Parameters[key];
            set => Parameters[key] = value;
        }

        public void Add(string key, SyncParameter parameter)
        {
            Parameters.Add(key, parameter);
        }

        public bool Any()
        {
            return Parameters.Any();
        }

        public int Count()
        {
            return Parameters.Count;
        }
    }
}
