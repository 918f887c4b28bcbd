using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity.Reflect.Data;
using Unity.Reflect.Internal;
using Unity.Reflect.Model;
using Unity.Reflect.Services;
using Unity.Reflect.Services.Client;
using Unity.Reflect.Utils;
using static Unity.Reflect.Utils.GrpcUtils;

namespace Unity.Reflect
{
    /// <summary>
    /// Transaction class that allows for sending data to the Reflect cloud.
    /// <example>
    /// Usage example:
    /// <code>
    /// var transaction = publisher.CreateTransaction();
    /// transaction.Send(new SyncModel());
    /// transaction.Commit();
    /// 
    /// var asyncTransaction = publisher.CreateTransaction();
    /// asyncTransaction.Send(new SyncModel());
    /// await asyncTransaction.CommitAsync();
    /// </code>
    /// </example>
    /// </summary>
    public class PublisherTransaction : IDisposable
    {
        private IPublisherClientInternal PublisherClientInternal => m_AttachedClient.m_PublisherClientInternal;

        private const int k_MaxConcurrentTasks = 128;
        private readonly PublisherClient m_AttachedClient;

        private readonly SemaphoreSlim m_ConcurrentTasksSemaphore = new SemaphoreSlim(k_MaxConcurrentTasks);
        /// <summary>
        /// Collection of pending tasks that carry the actual requests to the cloud.
        /// </summary>
        private readonly ConcurrentDictionary<Task, byte> m_PendingTasks = new ConcurrentDictionary<Task, byte>();

        /// <summary>
        /// Called for every progress report received from the backend.
        /// </summary>
        public event Action<TransactionProgress> OnCommitProgress;

        /// <summary>
        /// Event called when a request operation fails on the backend.
        /// </summary>
        public event Action<Exception> OnOperationFailed;

        private TransactionCorruptedException m_CorruptionException;
        private readonly object m_CorruptionLock = new object();

        private bool m_Disposed;

        [Obsolete("Use the IPublisherClient's cancellation token")]
        public CancellationToken CancellationToken => m_AttachedClient.CancellationToken;

        internal PublisherTransaction(PublisherClient client)
        {
            m_AttachedClient = client;
        }

        /// <summary>
        /// Adds new or update existing document in-place to the transaction. The message will immediately be serialized.
        /// </summary>
        /// <param name="model">
        /// Must be a supported sync model <see cref="Types"/>. 
        /// <see cref="ObjectInstance"/> must have its <see cref="ObjectInstance.SharedIds"/> set.
        /// </param>
        /// <exception cref="NotImplementedException">Thrown if the model is not supported.</exception>
        /// <exception cref="InvalidDataException">Thrown if data is not valid.</exception>
        public void Send(ISyncModel model)
        {
            CheckTransactionNotClosed();
            CheckTransactionNotCorrupted();

            HandleOperation(async () =>
            {
                var data = await Task.Run(() => model.ToData()).ConfigureAwait(false);
                await PublisherClientInternal.SendAsync(data, m_AttachedClient.CancellationToken).ConfigureAwait(false);
            });
        }

        /// <summary>
        /// Removes an object instance from the content hierarchy. The children ObjectInstances of the specified ObjectInstance will be also removed.
        /// </summary>
        /// <param name="objectInstanceId">The id of the ObjectInstance to remove.</param>
        public void RemoveObjectInstance(SyncId objectInstanceId)
        {
            CheckTransactionNotClosed();
            CheckTransactionNotCorrupted();

            HandleOperation(() => PublisherClientInternal.RemoveObjectInstance(objectInstanceId.ToData(), m_AttachedClient.CancellationToken));
        }

        private void HandleOperation(Func<Task> operation)
        {
            // Blocks the caller once 128 operations are in flight, giving back-pressure; the
            // permit is released by the continuation below, or by the catch if starting the
            // operation throws.
            m_ConcurrentTasksSemaphore.Wait(m_AttachedClient.CancellationToken);
            Task task = null;
            try
            {
                m_AttachedClient.CancellationToken.ThrowIfCancellationRequested();
                task = operation();
            }
            catch
            {
                // If the task is throwing it has not been awaited we can return a permit right away
                m_ConcurrentTasksSemaphore.Release();
                throw;
            }

            // The value is unused; the dictionary serves as a concurrent set of tasks that Commit
            // must wait for.
            m_PendingTasks.TryAdd(task, 0);

            task.ContinueWith(t =>
            {
                // After Dispose the semaphore is already disposed, so releasing it here would
                // throw.
                if (m_Disposed)
                    return;

                m_ConcurrentTasksSemaphore.Release();

                // Checking outside the lock first skips taking it once the transaction is already
                // corrupted; the check is repeated inside so only the first abandoned RPC sets the
                // exception.
                if (t.IsFaulted && m_CorruptionException == null)
                {
                    lock (m_CorruptionLock)
                    {
                        Logger.Error($"Send operation failed: {t.Exception}");
                        OnOperationFailed?.Invoke(t.Exception);
                        
                        if (m_CorruptionException == null)
                        {
                            // Only an abandoned RPC corrupts the transaction; other failures are
                            // logged and reported through OnOperationFailed, but later sends and
                            // the commit still go ahead.
                            if (t.Exception.Flatten().InnerExceptions.Any(e => e is GrpcUtils.RpcAbandonedException))
                            {
                                m_CorruptionException = new TransactionCorruptedException("Transaction corrupted", t.Exception);
                            }
                        }
                    }
                }

                m_PendingTasks.TryRemove(t, out _);
            }, CancellationToken.None, TaskContinuationOptions.None, TaskScheduler.Current);
        }

        private void CheckTransactionNotCorrupted()
        {
            if (m_CorruptionException != null)
            {
                throw m_CorruptionException;
            }
        }

        private void CheckTransactionNotClosed()
        {
            m_AttachedClient.CancellationToken.ThrowIfCancellationRequested();
            if (m_Disposed)
            {
                throw new TransactionClosedException();
            }
        }

        /// <summary>
        /// Commits all the sent ISyncdata to the cloud. Blocks until the process is complete.
        /// </summary>
        public void Commit()
        {
            try
            {
                WaitAndBreathe(CommitAsync());
            }
            catch (AggregateException aex)
            {
                // throw one of the inner exceptions to preserve the type
                throw aex.InnerExceptions.First();
            }
        }

        /// <summary>
        /// Waits in slices of at most 500 ms until the task completes; exceptions still reach the
        /// caller as an AggregateException.
        /// </summary>
        private static void WaitAndBreathe(Task task)
        {
            // Break up long waits into 0.5s ones so that we can tickle Unity if a profiler is attached (hence the loop instead of a plain wait()).
            while (!task.IsCompleted)
            {
                task.Wait(500);
            }
            task.Wait();
        }

        /// <summary>
        /// Commits all the sent ISyncdata to the cloud. Returns a task that must be awaited.
        /// </summary>
        public Task CommitAsync()
        {
            return CommitInternalAsync(m_AttachedClient.CancellationToken);
        }
        
        internal async Task CommitInternalAsync(CancellationToken cancellationToken)
        {
            CheckTransactionNotClosed();
            
            var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            cancellationToken = cts.Token;
            
            try
            {
                var cancellationCompletionSource = new TaskCompletionSource<bool>();
                // Cancelling completes this source, so the WhenAny below stops waiting for pending
                // sends.
                cancellationToken.Register(() => { cancellationCompletionSource.SetCanceled(); });

                Logger.Debug($"Number of pending tasks before committing: {m_PendingTasks.Count}");
                // WhenAny never throws, so a faulted send or a cancellation does not end this wait
                // with an exception; corruption is checked on the next line.
                await Task.WhenAny(Task.WhenAll(m_PendingTasks.Keys), cancellationCompletionSource.Task).ConfigureAwait(false); // Wait for all the pending tasks to complete
                
                CheckTransactionNotCorrupted(); // throw corruption exception if any
                m_PendingTasks.Clear();

                Logger.Debug("All pending tasks are completed - committing");

                void OnProgress(TransactionProgress e)
                {
                    Logger.Trace(
                        $"Transaction progress: Total [{e.TotalAssetsCount}], Processed [{e.ProcessedAssetsCount}]");
                    // With TotalAssetsCount at zero, the float division gives NaN or Infinity
                    // rather than throwing.
                    m_AttachedClient?.ReportProcessingProgress(e.ProcessedAssetsCount / (float)e.TotalAssetsCount);
                    OnCommitProgress?.Invoke(e);
                }

                var status = await PublisherClientInternal
                    .CommitTransactionAsync(OnProgress, cancellationToken).ConfigureAwait(false);

                switch (status)
                {
                    case TransactionStatus.Aborted:
                        throw new TaskCanceledException();
                    case TransactionStatus.Failed:
                        throw new CommitFailedException();
                    default:
                        throw new NotSupportedException($"Unexpected status [{status}] received");
                    case TransactionStatus.Succeeded:
                        break;
                }
            }
            catch (AggregateException aex)
            {
                // A cancellation wins over whatever inner exception the aggregate carries.
                cancellationToken.ThrowIfCancellationRequested();
                throw aex.InnerExceptions.First(); // preserve your exception type, do not mess with the stack trace
            }
            finally
            {
                // Runs on success, failure and cancellation alike, so a transaction can be
                // committed only once.
                m_PendingTasks.Clear();
                cts.Dispose();
                Dispose();
            }
        }

        /// <summary>
        /// Closes the transaction. You cannot use the transaction after calling Dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls harmless; CommitInternalAsync always calls Dispose, and
            // callers may call it again.
            if (m_Disposed)
            {
                return;
            }

            if (disposing)
            {
                m_AttachedClient.DetachTransaction();
                m_ConcurrentTasksSemaphore.Dispose();
            }

            m_Disposed = true;
        }

        [Obsolete("Use IPublisherClient's Report method")]
        public void Report(string message, ReportLevel level = ReportLevel.Info)
        {
            m_AttachedClient.Report(message, level);
        }

        [Obsolete("Use IPublisherClient's ReportProgress method")]
        public void ReportProgress(int progress)
        {
            m_AttachedClient.ReportProgress(progress);
        }

        [Obsolete("Use IPublisherClient's Abort method")]
        public void Cancel()
        {
            m_AttachedClient.Abort();
        }
    }
}
