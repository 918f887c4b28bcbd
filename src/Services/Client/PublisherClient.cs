/*
 * Drives a publishing session from a plugin. CreateSession opens the session over HTTP or gRPC, as
 * chosen by protocol configuration. When monitoring is on, it also posts an activity and watches
 * it for remote cancellation. Work happens in one attached transaction at a time: StartTransaction
 * attaches it, Send and RemoveObjectInstance forward to it, CommitTransaction commits it, and
 * DetachTransaction clears it. Parsing and processing progress are blended into one percentage and
 * reported to the activity. CloseAndWait ends the session normally and Abort cancels it; both
 * dispose the client, after which calls guarded by CheckNotClosed throw.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using Unity.Reflect.Model;
using Unity.Reflect.Source.Utils.Errors;
using Unity.Reflect.Utils;
using Unity.Reflect.Services.Client;
using Logger = Unity.Reflect.Utils.Logger;
using ProtocolConfiguration = Unity.Reflect.Utils.ProtocolConfiguration;
using Protocol = Unity.Reflect.Utils.Protocol;
using ReflectHttpUtils = Unity.Reflect.Utils.ReflectHttpUtils;
using RetryPolicy = Unity.Reflect.Utils.RetryPolicy;

namespace Unity.Reflect.Services.Client
{
   class PublisherClient : IPublisherClient, IDisposable
   {
      /// <summary>
      /// These weights split one transaction's share of progress: 70% is credited as soon as
      /// parsing reports it, and the remaining 30% scales with the processing fraction from 0 to 1.
      /// </summary>
      const float k_ParsingProgressWeight = 0.7f;
      const float k_ProcessingProgressWeight = 0.3f;

      readonly PublisherSettings m_Settings;
      bool m_Disposed;

      /// <summary>
      /// At most one transaction can be attached; StartTransaction throws while this is set, and
      /// DetachTransaction clears it.
      /// </summary>
      PublisherTransaction m_AttachedTransaction;
      public event Action OnAbort;

      internal IPublisherClientInternal m_PublisherClientInternal;
      readonly CancellationTokenSource m_CancellationSource = new CancellationTokenSource();

      Activity m_Activity;
      ActivityCancellationWatcher m_ActivityCancellationWatcher;

      /// <summary>
      /// Overall percentage last computed by UpdateProgress; it becomes the baseline for the next
      /// transaction.
      /// </summary>
      int m_CurrentProgress;
      /// <summary>
      /// Overall percentage at the moment the current transaction started, or 0 after a parsing
      /// report of 0.
      /// </summary>
      int m_LastTransactionProgress;
      int m_ParsingProgress;
      /// <summary>
      /// Processing fraction of the current transaction, reset to 0 by StartTransaction.
      /// </summary>
      float m_ProcessingProgress;

      /// <summary>
      /// No retries unless CreateSession targets a cloud server.
      /// </summary>
      RetryPolicy.RetryDelayBuilder m_RetryPolicy = RetryPolicy.None;
      bool m_SupportMonitoring = true;

      /// <summary>
      /// Default and never cancelled until CreateSession completes; after that it is tied to
      /// m_CancellationSource, so Abort cancels it.
      /// </summary>
      public CancellationToken CancellationToken { get; private set; }

      UnityProject Project => m_Settings.TargetProject;
      UnityUser User => m_Settings.User;
      string ActivityId => m_Activity.Id;

      public PublisherClient(PublisherSettings settings)
      {
         m_Settings = settings;
      }

      public PublisherTransaction StartTransaction()
      {
         CheckNotClosed();

         if (m_AttachedTransaction != null) { throw new PublisherClientAlreadyAttachedException(); }

         // The new transaction's progress is measured from where overall progress stands now, and
         // its processing fraction restarts at zero.
         m_LastTransactionProgress = m_CurrentProgress;
         m_ProcessingProgress = 0f;
         m_AttachedTransaction = new PublisherTransaction(this);
         return m_AttachedTransaction;
      }

      public void CreateSession(string sourceName, string sourceId, bool supportMonitoring = true)
      {
         m_SupportMonitoring = supportMonitoring;

         var request = new BeginSessionRequest()
         {
            Name = sourceName,
            SourceId = sourceId,
            ProjectId = Project.ProjectId,
            UnitConversion = m_Settings.LengthUnit.ToGrpc(),
            AxisConversion = m_Settings.AxisInversion.ToGrpc(),
            UnitConversionCoefficient = m_Settings.CustomUnitCoefficient,
            Rules = m_Settings.Rules,
            PluginName = m_Settings.PluginName,
            PluginVersion = m_Settings.PluginVersion.ToString(),
            PreserveUvs = m_Settings.PreserveUvs,
            EnableMeshDecimation = m_Settings.EnableMeshDecimation,
         };

         if (Project.Host.IsCloudServer)
         {
           // Cloud hosts get exponential backoff with jitter; the four durations are passed
           // straight to RetryPolicy.
           m_RetryPolicy = RetryPolicy.ExponentialBackoffWithJitter(TimeSpan.FromSeconds(1), TimeSpan.FromMinutes(1), TimeSpan.FromMinutes(5), TimeSpan.FromSeconds(1));
         }

         try
         {
            // Result blocks until the session is open, so failures arrive wrapped in an
            // AggregateException and are unwrapped in the catch below.
            if (ProtocolConfiguration.GetPublisherProtocol() == Protocol.Http)
            {
               var client = new DotnetRestHttpClient();
               m_PublisherClientInternal = PublisherClientInternalHttp.BeginSessionAsync(request, m_Settings, m_RetryPolicy, client).Result;
            }
            else
            {
               m_PublisherClientInternal = PublisherClientInternalGrpc.BeginSessionAsync(request, m_Settings, m_RetryPolicy).Result;
            }
         }
         catch (AggregateException ex)
         {
            // Only the first inner exception is rethrown; a gRPC version mismatch becomes a
            // ReflectVersionException carrying the status detail.
            var inner = ex.InnerExceptions.First();
            var rpcException = inner as RpcException;
            if (rpcException != null && rpcException.IsVersionError())
            {
               throw new ReflectVersionException(rpcException.Status.Detail);
            }
            throw inner;
         }

         if (m_SupportMonitoring)
         {
            // The activity must exist before the watcher is created, because the watcher is keyed
            // by its Id.
            StartActivity(m_Settings.PublishType, m_Settings.PluginName, sourceId, Project.ProjectId, Project.Host.ServerId);
            m_ActivityCancellationWatcher = new ActivityCancellationWatcher(ActivityId);
            m_ActivityCancellationWatcher.OnCancelled += OnActivityCancelled;
         }

         // Assigned last, so if opening the session throws, the token stays default.
         CancellationToken = m_CancellationSource.Token;
      }

      public void DetachTransaction()
      {
         m_AttachedTransaction = null;
      }

      /// <summary>
      /// Refuses to close while a transaction is still attached; the completion report is not
      /// awaited, but EndSessionAsync is waited on before disposing.
      /// </summary>
      public void CloseAndWait()
      {
         CheckNotClosed();

         if (m_AttachedTransaction != null) { throw new TransactionPendingException(); }

         if (m_SupportMonitoring)
         {
            ActivityProvider.ActivityCompleted(ActivityId)
               .ContinueWith(t =>
               {
                  if (t.IsFaulted)
                  {
                     Logger.Warn($"Could not report Publish operation completed: {t.Exception.InnerException}");
                  }

               }, CancellationToken.None, TaskContinuationOptions.None, TaskScheduler.Current);
         }

         m_PublisherClientInternal.EndSessionAsync().Wait();
         Dispose();
      }

      /// <summary>
      /// Cancels the shared token first, so later CheckNotClosed calls throw. It then reports the
      /// cancellation, raises OnAbort on the thread pool, starts ending the session without waiting
      /// for it, and disposes the client.
      /// </summary>
      public void Abort()
      {
         CheckNotClosed();

         m_CancellationSource.Cancel();

         if (m_SupportMonitoring)
         {
            TryReportActivity(() => ActivityProvider.MarkActivityAsCancelled(m_Activity));
         }

         Task.Run(() => OnAbort?.Invoke());

         m_PublisherClientInternal.EndSessionAsync();
         Dispose();
      }

      /// <summary>
      /// Throws OperationCanceledException after Abort and PublisherClientClosedException after
      /// disposal.
      /// </summary>
      void CheckNotClosed()
      {
         CancellationToken.ThrowIfCancellationRequested();

         if (m_Disposed) { throw new PublisherClientClosedException(); }
      }

      /// <summary>
      /// The activity starts at progress -1, the same lower bound ClampProgress allows; it is
      /// posted without waiting, and its Id is used by every later progress and report call.
      /// </summary>
      void StartActivity(PublishType type, string pluginName, string sourceId, string projectId, string serverId)
      {
         var activityId = Guid.NewGuid().ToString();
         m_Activity = new Activity
         {
            ActivityType = ConvertToString(type),
            Id = activityId,
            Progress = -1,
            Issuer = "Plugin",
            Level = "Info",
            Component = pluginName,
            Message = $"Processing '{sourceId}'",
            ServerId = serverId,
            ProjectId = projectId,
            SourceId = sourceId,
            CancelState = "AwaitingCancellation",
            CreatedOn = ActivityUtils.NowUnixTime,
            DisplayNotification = true
         };

         TryReportActivity(() => ActivityProvider.PostActivity(m_Activity));
      }

      /// <summary>
      /// Every type other than Publish is reported as "Sync".
      /// </summary>
      static string ConvertToString(PublishType type)
      {
         switch (type)
         {
            case PublishType.Publish:
               return "Publish";
            default:
               return "Sync";
         }
      }

      static string ConvertToString(ReportLevel level)
      {
         switch (level)
         {
            case ReportLevel.Fatal:
               return "Fatal";
            case ReportLevel.Error:
               return "Error";
            case ReportLevel.Warning:
               return "Warning";
            default:
               return "Info";
         }
      }

      /// <summary>
      /// Starts the report call without awaiting it; if the returned task faults, the error is only
      /// logged as a warning and publishing continues.
      /// </summary>
      static void TryReportActivity(Func<Task> action)
      {
         action().ContinueWith(t =>
         {
            if (t.IsFaulted)
            {
               Logger.Warn($"{t.Exception.InnerException}");
            }

         }, CancellationToken.None, TaskContinuationOptions.None, TaskScheduler.Current);
      }

      /// <summary>
      /// Only these two cancel states trigger Abort; any other state from the watcher is ignored.
      /// </summary>
      void OnActivityCancelled(string cancelState)
      {
         if (cancelState == "CancellationRequested" || cancelState == "Cancelled")
         {
            Abort();
         }
      }

      /// <summary>
      /// With monitoring on, the message is also posted as a child "Report" activity under the
      /// session's activity; the message is written to the log at the matching level either way.
      /// </summary>
      public void Report(string message, ReportLevel level = ReportLevel.Info)
      {
         if (m_SupportMonitoring)
         {
            var reportActivity = new Activity
            {
               ActivityType = "Report",
               Id = Guid.NewGuid().ToString(),
               ParentId = ActivityId,
               Progress = -1,
               Issuer = "Plugin",
               Level = ConvertToString(level),
               Component = m_Activity.Component,
               Message = message,
               ServerId = m_Activity.ServerId,
               ProjectId = m_Activity.ProjectId,
               SourceId = m_Activity.SourceId,
               CreatedOn = ActivityUtils.NowUnixTime
            };
            TryReportActivity(() => ActivityProvider.PostActivity(reportActivity));
         }

         switch (level)
         {
            case ReportLevel.Info:
               Logger.Info(message);
               break;
            case ReportLevel.Warning:
               Logger.Warn(message);
               break;
            case ReportLevel.Error:
               Logger.Error(message);
               break;
            case ReportLevel.Fatal:
               Logger.Fatal(message);
               break;
         }
      }

      /// <summary>
      /// A progress of 0 is taken as a restart, so the transaction baseline drops to 0; values are
      /// clamped to -1..100 before blending.
      /// </summary>
      public void ReportProgress(int progress)
      {
         if (progress == 0)
         {
            m_LastTransactionProgress = 0;
         }
         m_ParsingProgress = ClampProgress(progress);
         UpdateProgress();
      }

      internal void ReportProcessingProgress(float progress)
      {
         m_ProcessingProgress = progress;
         UpdateProgress();
      }

      /// <summary>
      /// Example: baseline 40, parsing 80 and processing 0.5 give delta 40, so the result is 40 +
      /// 40 × (0.7 + 0.3 × 0.5) = 40 + 34 = 74. With processing at 1, the result comes to about the
      /// parsing value, and the cast truncates any fraction.
      /// </summary>
      void UpdateProgress()
      {
         var delta = (m_ParsingProgress - m_LastTransactionProgress);
         var progress = (int)(m_LastTransactionProgress + delta * (k_ParsingProgressWeight + k_ProcessingProgressWeight * m_ProcessingProgress));
         m_CurrentProgress = progress;
         if (m_SupportMonitoring)
         {
            TryReportActivity(() => ActivityProvider.UpdateActivityProgress(ActivityId, progress));
         }
      }

      /// <summary>
      /// Keeps progress within -1..100; for example, 150 becomes 100 and -5 becomes -1.
      /// </summary>
      static int ClampProgress(int progress)
      {
         return Math.Max(-1, Math.Min(100, progress));
      }

      /// <summary>
      /// The transaction type is ignored; this behaves like the parameterless StartTransaction.
      /// </summary>
      public PublisherTransaction StartTransaction(PublisherTransactionType type)
      {
         return StartTransaction();
      }

      /// <summary>
      /// The type is ignored here too, and the transaction is no quieter than one from
      /// StartTransaction.
      /// </summary>
      public PublisherTransaction StartSilentTransaction(PublisherTransactionType type)
      {
         return StartTransaction();
      }

      public void CommitTransaction()
      {
         CommitTransaction(null);
      }

      public Task CommitTransactionAsync()
      {
         return CommitTransactionAsync(null);
      }

      /// <summary>
      /// Passes the model to the attached transaction and returns an already completed task; if the
      /// transaction has already closed, that is reported as no pending transaction.
      /// </summary>
      public Task Send(ISyncModel model)
      {
         if (m_AttachedTransaction == null) {
            throw new NoTransactionPendingException();
         }
         if (m_Disposed) { throw new SessionClosedException(); }
         try {
            m_AttachedTransaction.Send(model);

            return Task.CompletedTask;
         } catch (TransactionClosedException) {
            throw new NoTransactionPendingException();
         }

      }

      public Task RemoveObjectInstance(string instanceId)
      {
         if (m_AttachedTransaction == null) {
            throw new NoTransactionPendingException();
         }
         if (m_Disposed) { throw new SessionClosedException(); }
         try {
            // The instance id string is converted to SyncId before it is forwarded;
            // closed-transaction errors are translated as in Send.
            m_AttachedTransaction.RemoveObjectInstance((SyncId)instanceId);
            return Task.CompletedTask;
         } catch (TransactionClosedException) {
            throw new NoTransactionPendingException();
         }

      }

      /// <summary>
      /// Commits the current local transaction and publish all synchronizable data.
      /// </summary>
      /// <param name="onProgress">Callback action providing detailed progress information on the current operation</param>
      /// <param name="cancellationToken">Parameter to cancel the current operation</param>
      /// <exception cref="UnityForbiddenException">Thrown if to publish to a project under the specified project organization.</exception>
      /// <exception cref="OperationCanceledException">Thrown if the current operation was cancelled by the user via the cancellationToken</exception>
      public void CommitTransaction(Action<TransactionProgress> onProgress = null, CancellationToken cancellationToken = default)
      {
         try
         {
            // Unwraps the AggregateException from Wait, so callers see the first underlying
            // exception, as they would when awaiting.
            CommitTransactionAsync(onProgress, cancellationToken).Wait();
         }
         catch (AggregateException ex)
         {
            throw ex.InnerExceptions.First();
         }
      }

      /// <summary>
      /// Commits the current local transaction and publish all synchronizable data.
      /// </summary>
      /// <param name="onProgress">Callback action providing detailed progress information on the current operation</param>
      /// <param name="cancellationToken">Parameter to cancel the current operation</param>
      /// <exception cref="UnityForbiddenException">Thrown if to publish to a project under the specified project organization.</exception>
      /// <exception cref="OperationCanceledException">Thrown if the current operation was cancelled by the user via the cancellationToken</exception>
      public async Task CommitTransactionAsync(Action<TransactionProgress> onProgress = null, CancellationToken cancellationToken = default)
      {
         if (m_AttachedTransaction == null) {
            throw new NoTransactionPendingException();
         }
         if (m_Disposed) { throw new SessionClosedException(); }
         // The transaction is kept in a local so the handler is removed from the same object even
         // if the attached transaction changes meanwhile; the finally unsubscribes onProgress
         // after success or failure.
         var transaction = m_AttachedTransaction;
         transaction.OnCommitProgress += onProgress;
         try
         {
            await transaction.CommitInternalAsync(cancellationToken).ConfigureAwait(false);
         }
         catch (TransactionClosedException)
         {
            throw new NoTransactionPendingException();
         }
         finally
         {
            transaction.OnCommitProgress -= onProgress;
         }
      }

      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// m_Disposed makes repeated calls do nothing, for example Dispose after CloseAndWait. The
      /// watcher handler is removed before the watcher is disposed, so it no longer calls
      /// OnActivityCancelled.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
         if (!m_Disposed)
         {
            if (disposing)
            {
               m_PublisherClientInternal?.Dispose();

               m_AttachedTransaction?.Dispose();

               if (m_ActivityCancellationWatcher != null)
               {
                  m_ActivityCancellationWatcher.OnCancelled -= OnActivityCancelled;
                  m_ActivityCancellationWatcher.Dispose();
               }

               m_CancellationSource?.Dispose();
            }

            m_Disposed = true;
         }
      }

      /// <summary>
      /// Looks up the descriptor for T and asks Asset whether that type can go to the server
      /// described by the session's ServerInfo, so CreateSession must have run first.
      /// </summary>
      public bool IsTypeSendable<T>() where T : ISyncModel
      {
         var modelType = Internal.SyncModelDescriptorAttribute.FromSyncModelType(typeof(T));
         return Asset.CanSendTypeToServer(modelType, m_PublisherClientInternal.ServerInfo);
      }
   }

   [Obsolete("This exception is not throwned by the more recent version of the API")]
   public class PublisherAppNotFoundException : Exception
   {
      public PublisherAppNotFoundException() { }
   }

   [Obsolete("This exception is not throwned by the more recent version of the API")]
   public class PublishCancelledException : Exception
   {
      public PublishCancelledException() { }
   }

   [Obsolete("This exception is not throwned by the more recent version of the API")]
   public class TransactionAlreadyPendingException : Exception
   {
      public TransactionAlreadyPendingException() { }
   }

   /// <summary>
   /// PublisherClient throws this from Send, RemoveObjectInstance and CommitTransactionAsync when
   /// they are called after disposal with a transaction still referenced.
   /// </summary>
   [Obsolete("This exception is not throwned by the more recent version of the API")]
   public class SessionClosedException : Exception
   {
      public SessionClosedException() { }
   }

   /// <summary>
   /// Thrown when no transaction is attached, and also thrown instead of TransactionClosedException
   /// from the attached transaction.
   /// </summary>
   [Obsolete("This exception is not throwned by the more recent version of the API")]
   public class NoTransactionPendingException : Exception
   {
      public NoTransactionPendingException() { }
   }
}
