namespace Unity.Reflect
{
    /// <summary>
    /// Contains the number of assets in a transaction and how many the server has processed so far 
    /// </summary>
    public class TransactionProgress
    {
        /// <summary>
        /// The total number of assets in a transaction
        /// </summary>
        public int TotalAssetsCount { get; }
        /// <summary>
        /// The number of assets processed so far
        /// </summary>
        public int ProcessedAssetsCount { get; }

        /// <summary>
        /// The server counts are stored as given. Processed is not checked against total, so
        /// callers computing a ratio must guard against a total of 0.
        /// </summary>
        internal TransactionProgress(int totalAssetsCount, int processedAssetsCount)
        {
            TotalAssetsCount = totalAssetsCount;
            ProcessedAssetsCount = processedAssetsCount;
        }
    }
}
