/*
 * Declares a publishing session. A caller starts a transaction, sends models through it, commits
 * it, optionally with a progress callback and cancellation, and then closes with CloseAndWait or
 * abandons the session with Abort.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Unity.Reflect.Model;

namespace Unity.Reflect
{
    /// <summary>
    /// An open publishing session on a sync service, as returned by Publisher.OpenClient.
    /// </summary>
    public interface IPublisherClient : IDisposable
    {
        /// <summary>
        /// Raised when the session is aborted.
        /// </summary>
        event Action OnAbort;
        CancellationToken CancellationToken { get; }

        void CreateSession(string sourceName, string sourceId, bool supportMonitoring = true);

        PublisherTransaction StartTransaction();
        PublisherTransaction StartTransaction(PublisherTransactionType type);
        PublisherTransaction StartSilentTransaction(PublisherTransactionType type);
        void DetachTransaction();

        void CommitTransaction();
        /// <summary>
        /// Both parameters are optional; onProgress receives the TransactionProgress counts that
        /// the example prints as processed/total.
        /// </summary>
        void CommitTransaction(Action<TransactionProgress> onProgress = null, CancellationToken cancellationToken = default);
        Task CommitTransactionAsync();
        Task CommitTransactionAsync(Action<TransactionProgress> onProgress = null, CancellationToken cancellationToken = default);

        Task Send(ISyncModel model);
        /// <summary>
        /// Removes an instance by its string id.
        /// </summary>
        Task RemoveObjectInstance(string instanceId);
        bool IsTypeSendable<T>() where T : ISyncModel;

        void Report(string message, ReportLevel level = ReportLevel.Info);
        void ReportProgress(int progress);

        void CloseAndWait();
        void Abort();
    }
}
