using System.Collections.Generic;

namespace Unity.Reflect
{
    /// <summary>
    /// A list of <see cref="BatchedSyncModel"/>s and the associated source
    /// </summary>
    public class BatchedSyncModelSource
    {
        /// <summary>
        /// Identifier of the manifest source that contains the referenced models versions
        /// </summary>
        public string SourceId { get; }

        /// <summary>
        /// An enumerable of synchronized models
        /// </summary>
        public IEnumerable<BatchedSyncModel> SyncModels { get; }

        /// <summary>
        /// Initializes a new <see cref="BatchedSyncModelSource"/> class with specified parameters.
        /// </summary>
        /// <param name="sourceId">The identifier of the manifest source to use</param>
        /// <param name="syncModels">An enumerable of the synchronized models to use</param>
        public BatchedSyncModelSource(string sourceId, IEnumerable<BatchedSyncModel> syncModels)
        {
            // The sequence is stored as given, not copied. A lazy query is re-evaluated on each
            // enumeration of SyncModels.
            SourceId = sourceId;
            SyncModels = syncModels;
        }
    }
}
