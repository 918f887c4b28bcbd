using Unity.Reflect.Data;

namespace Unity.Reflect
{
    /// <summary>
    /// A class containing information about a <see cref="SyncModel"/> and its corresponding hash
    /// </summary>
    public class BatchedSyncModel
    {
        /// <summary>
        /// Persistent key of the sync model
        /// </summary>
        public PersistentKey PersistentKey { get; }

        /// <summary>
        /// Hash of the model
        /// </summary>
        public string Hash { get; }

        /// <summary>
        /// Initializes a new <see cref="BatchedSyncModel"/> class with specified parameters.
        /// </summary>
        /// <param name="persistentKey">The persistent key of the sync model to use</param>
        /// <param name="hash">The hash of the sync model to use</param>
        public BatchedSyncModel(PersistentKey persistentKey, string hash)
        {
            // Neither the key nor the hash is validated.
            PersistentKey = persistentKey;
            Hash = hash;
        }
    }
}
