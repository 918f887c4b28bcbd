/*
 * Publishes model data to a sync server over either gRPC or HTTP, with both clients behind the
 * same IPublisherClientInternal interface. A session starts with a static BeginSessionAsync that
 * connects a client manager and obtains a session id, and every later call carries that id: as a
 * gRPC metadata header, or as a URL segment alongside a bearer token for HTTP. Callers then send
 * or remove assets, commit with CommitTransactionAsync, which pushes and then follows transaction
 * progress to a final status, and close with EndSessionAsync. Most network calls pass through
 * ExecuteWithRetries with the retry policy given at session start. ServiceCallInvoker stamps
 * trace, model-version, app-id and authorization headers onto every gRPC call.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Unity.Reflect.Data;
using Unity.Reflect.Internal;
using Unity.Reflect.Model;
using Unity.Reflect.Services;
using Unity.Reflect.Services.Client;
using Unity.Reflect.Services.Models;
using Unity.Reflect.Source.Utils.Errors;
using Unity.Reflect.Utils;
using static Unity.Reflect.Utils.RetryPolicy;
using MessageExtensions = Google.Protobuf.MessageExtensions;

namespace Unity.Reflect.Services.Client
{
    /// <summary>
    /// gRPC publisher that owns its ClientManagerGrpc from the moment it is constructed; disposing
    /// this instance disposes that manager.
    /// </summary>
    internal class PublisherClientInternalGrpc : IPublisherClientInternal
    {
        /// <summary>
        /// Upper bound on how many times a commit is pushed while the server keeps reporting
        /// Failed.
        /// </summary>
        const int k_MaxPushAttempts = 5;
        /// <summary>
        /// Guards Dispose so the client manager is released at most once.
        /// </summary>
        bool m_Disposed;

        readonly ClientManagerGrpc m_ClientManager;
        readonly SyncAgent.SyncAgentClient m_SyncAgentClient;
        /// <summary>
        /// Capabilities are read once at construction, so the choice of upload path and whether
        /// sends are serialized stays fixed for the session.
        /// </summary>
        readonly ServiceCapabilitiesData m_ServiceCapabilities;

        /// <summary>
        /// Bundles the session header, gRPC client and send options; its Metadata is passed to
        /// every session-scoped call so the server can tie it to this session.
        /// </summary>
        readonly Internal.SendAssetContext m_SendAssetContext;
        readonly RetryDelayBuilder m_RetryPolicy;
        /// <summary>
        /// Set by the server in BeginSessionResponse; when true, SendAsync first offers only the
        /// asset info before uploading the full asset.
        /// </summary>
        readonly bool m_ShouldUseIncrementalUpload;
        public HealthCheckResponse ServerInfo => m_ClientManager.ServerInfo;

        public PublisherClientInternalGrpc(BeginSessionResponse response, ClientManagerGrpc clientManager, RetryDelayBuilder retryDelayBuilder)
        {
            m_ClientManager = clientManager;
            m_SyncAgentClient = m_ClientManager.Client;
            m_ServiceCapabilities = m_ClientManager.ServerInfo.Capabilities;

            // The session id header is what binds sends, pushes and removals to the session opened
            // by BeginSessionAsync.
            var headers = new Metadata();
            headers.Add("X-Publisher-SessionId", response.SessionId);

            // Send limits combine the client's maximum message length with what the server
            // reported, and later decide between chunked and unary uploads and the too-large
            // checks.
            var options = new SendOptions(ClientManagerGrpc.MaxSendMessageLength, m_ClientManager.ServerInfo);
            m_SendAssetContext = new Internal.SendAssetContext(headers, m_SyncAgentClient, options);
            m_RetryPolicy = retryDelayBuilder;
            m_ShouldUseIncrementalUpload = response.ShouldUseIncrementalUpload;
        }

        /// <summary>
        /// Connects, opens the session with retries, and hands the connected manager to the new
        /// instance on success.
        /// </summary>
        public static async Task<IPublisherClientInternal> BeginSessionAsync(
            BeginSessionRequest request,
            PublisherSettings publisherSettings,
            RetryDelayBuilder retryPolicy,
            CancellationToken cancellationToken = default)
        {
            ClientManagerGrpc clientManager = null;
            try
            {
                clientManager = await InitializeClientManager(publisherSettings).ConfigureAwait(false);

                var response = await ExecuteWithRetries(
                    () => clientManager.Client.BeginSessionAsync(request).ResponseAsync,
                    retryPolicy, cancellationToken).ConfigureAwait(false);

                return new PublisherClientInternalGrpc(response, clientManager, retryPolicy);
            }
            catch
            {
                clientManager?.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Builds the gRPC client manager with a per-call header hook and waits for the connection
        /// before returning.
        /// </summary>
        static async Task<ClientManagerGrpc> InitializeClientManager(PublisherSettings publisherSettings)
        {
            var clientManager = new ClientManagerGrpc(publisherSettings.TargetProject.Host, c =>
                new ServiceCallInvoker(c, "REFLECT_PUBLISHER", (_, metadata) =>
                {
                    // The token is chosen inside the hook, so it is re-read from the settings on
                    // every call: a local service uses the user's access token, otherwise the sync
                    // server token is used.
                    var token = publisherSettings.TargetProject.Host.IsLocalService ? publisherSettings.User.AccessToken : publisherSettings.TargetProject.Host.SyncServerAccessToken;
                    // An empty or null token sends the call with no Authorization header at all.
                    if (!string.IsNullOrEmpty(token))
                        metadata.AddAuthorizationHeader(token);
                }));
            await clientManager.ConnectAsync().ConfigureAwait(false);
            return clientManager;
        }

        public Task SendAsync(IData model, CancellationToken cancellationToken = default)
        {
            // SendInternalAsync has already started by the time SynchronizeSendTask sees it; that
            // method decides whether the caller gets it back still running or already finished.
            return SynchronizeSendTask(SendInternalAsync(model, cancellationToken));
        }

        /// <summary>
        /// Chooses one of three upload paths: an incremental info-only offer, the single-asset
        /// endpoint (chunked or unary), or the older per-asset send through ToAsset.
        /// </summary>
        async Task SendInternalAsync(IData model, CancellationToken cancellationToken)
        {
            var descriptor = SyncModelDescriptorAttribute.FromModelDataType(model.GetType());
            // Types the server cannot accept are rejected locally, before any network traffic.
            if (!Asset.CanSendTypeToServer(descriptor, ServerInfo))
            {
                throw new SyncModelNotSupportedException(descriptor.SyncModelType.Name);
            }

            // With incremental upload the server is first sent only the asset id and source info;
            // if it accepts, it needs nothing more and the method returns.
            if (m_ShouldUseIncrementalUpload)
            {
                var request = new SendSourceAssetInfoRequest
                {
                    AssetId = model.Id,
                    AssetInfo = SourceAssetInfo.FromModel(model)
                };

                try
                {
                    var answer = await ExecuteWithRetries(
                        () => m_SyncAgentClient.SendSourceAssetInfoAsync(request, m_SendAssetContext.Metadata, cancellationToken: cancellationToken).ResponseAsync,
                        m_RetryPolicy,
                        cancellationToken
                    ).ConfigureAwait(false);

                    // A response that is not accepted falls through to the full upload below
                    // rather than ending the send.
                    if (answer.Accepted)
                    {
                        return;
                    }
                }
                catch (RpcException e)
                {
                    // The server reports an unsupported model as InvalidArgument; it is mapped to
                    // the same exception the local type check throws, and every other RPC error
                    // propagates unchanged.
                    if (e.StatusCode == StatusCode.InvalidArgument)
                    {
                        throw new SyncModelNotSupportedException(descriptor.SyncModelType.Name);
                    }

                    throw;
                }
            }

            if (m_ServiceCapabilities.SingleAssetEndpoint)
            {
                var sendAssetRequest = SendAssetRequest.FromData(model);
                try
                {
                    // Chunking is used only when the model type asks for it and the send options
                    // report mesh chunking support; otherwise the whole request goes as one unary
                    // message.
                    if (descriptor.SendInChunks && m_SendAssetContext.Options.IsMeshChunkingSupported)
                    {
                        // Each retry calls SendChunksToServer again, which opens a new streaming
                        // call and splits the request from the start.
                        await ExecuteWithRetries(
                            () => SendChunksToServer(sendAssetRequest),
                            m_RetryPolicy,
                            cancellationToken
                        ).ConfigureAwait(false);

                        return;
                    }

                    await ExecuteWithRetries(
                        () => SendUnaryToServer(sendAssetRequest),
                        m_RetryPolicy,
                        cancellationToken
                    ).ConfigureAwait(false);
                }
                catch (RpcException e)
                {
                    if (e.StatusCode == StatusCode.InvalidArgument)
                    {
                        throw new SyncModelNotSupportedException(descriptor.SyncModelType.Name);
                    }

                    throw;
                }
            }
            else
            {
                // Without the single-asset endpoint, the model is converted to an Asset and sent
                // through the shared send context, with no InvalidArgument mapping on this path.
                await ExecuteWithRetries(
                    () => model.ToAsset().SendAsync(m_SendAssetContext),
                    m_RetryPolicy,
                    cancellationToken
                ).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Sends the request as a single message and turns an oversized rejection into
        /// ModelTooLargeException carrying the model's name, key and sizes.
        /// </summary>
        async Task<Empty> SendUnaryToServer(SendAssetRequest request)
        {
            try
            {
                return await m_SendAssetContext.Client.SendAssetAsync(request, m_SendAssetContext.Metadata).ResponseAsync.ConfigureAwait(false);
            }
            catch (RpcException e)
            {
                // ResourceExhausted alone is not enough: the request size is measured, and only
                // when it exceeds the limit is the error replaced. For example, with a limit of
                // 4,194,304 bytes, a 5,000,000-byte request becomes ModelTooLargeException, while
                // a 3,000,000-byte one rethrows the original RpcException.
                if (e.StatusCode == StatusCode.ResourceExhausted)
                {
                    var messageSize = request.CalculateSize();
                    if (messageSize > m_SendAssetContext.Options.MaxMessageLength)
                    {
                        var data = request.Asset.GetDataContent();
                        var descriptor = SyncModelDescriptorAttribute.FromModelDataType(data.GetType());
                        // The key pairs the sync model type with the model id, which lets the
                        // caller identify the offending model.
                        var key = new PersistentKey(descriptor.SyncModelType, data.Id.Value);
                        throw new ModelTooLargeException(data.Name, key, messageSize, m_SendAssetContext.Options.MaxMessageLength);
                    }
                }

                throw;
            }
        }
        /// <summary>
        /// Streams the request as a series of chunks over one client-streaming call and returns the
        /// server's single response.
        /// </summary>
        async Task<Empty> SendChunksToServer(SendAssetRequest request)
        {
            try
            {
                using (var call = m_SendAssetContext.Client.SendAssetChunks(m_SendAssetContext.Metadata))
                {
                    // Chunks are sized by the default chunk length, while the maximum chunked
                    // length bounds the whole message; exceeding it raises
                    // ChunkedMessageTooLargeException while iterating.
                    foreach (var chunk in MessageChunking.GetMessageChunks(request,
                        m_SendAssetContext.Options.DefaultMessageChunkLength,
                        m_SendAssetContext.Options.MaxChunkedMessageLength))
                    {
                        await call.RequestStream.WriteAsync(chunk).ConfigureAwait(false);
                    }

                    // Completing the request stream signals that the last chunk has been sent; the
                    // response is awaited only after that.
                    await call.RequestStream.CompleteAsync().ConfigureAwait(false);

                    return await call.ResponseAsync.ConfigureAwait(false);
                }
            }
            catch (ChunkedMessageTooLargeException e)
            {
                var data = request.Asset.GetDataContent();
                var descriptor = SyncModelDescriptorAttribute.FromModelDataType(data.GetType());
                var key = new PersistentKey(descriptor.SyncModelType, data.Id.Value);


                throw new ModelTooLargeException(data.Name, key, e.MessageLength, e.MaximumLength);
            }
        }

        /// <summary>
        /// Asks the server to delete one object instance in this session, with retries, subject to
        /// the same ordering rule as SendAsync.
        /// </summary>
        public Task RemoveObjectInstance(IdData instanceId, CancellationToken cancellationToken = default)
        {
            var request = new ObjectInstanceIdAsset
            {
                InstanceId = instanceId
            };

            return SynchronizeSendTask(ExecuteWithRetries(
                () => m_SyncAgentClient.RemoveObjectInstanceAsync(request, m_SendAssetContext.Metadata).ResponseAsync,
                m_RetryPolicy,
                cancellationToken
            ));
        }

        /// <summary>
        /// When the server cannot handle session messages out of order, blocks until the task
        /// finishes so that sends reach the server one after another; otherwise returns the running
        /// task untouched.
        /// </summary>
        Task SynchronizeSendTask(Task task)
        {
            if (!m_ServiceCapabilities.OutOfOrderSessionMessageSupport)
            {
                try
                {
                    // Wait wraps failures in AggregateException; the first inner exception is
                    // rethrown so callers see the same exception type as they would from an await.
                    task.Wait();
                }
                catch (AggregateException e)
                {
                    throw e.InnerExceptions.First();
                }
            }

            return task;
        }

        public async Task<TransactionStatus> CommitTransactionAsync(Action<TransactionProgress> onProgress = null, CancellationToken cancellationToken = default)
        {
            return await CommitTransactionAsync(onProgress, k_MaxPushAttempts, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Pushes the session's changes and waits for the resulting transaction, repeating the push
        /// while the outcome is Failed. With maxAttempts 5, a run of Failed, Failed, Succeeded
        /// makes three pushes and returns Succeeded; five Failed results in a row return Failed.
        /// </summary>
        async Task<TransactionStatus> CommitTransactionAsync(Action<TransactionProgress> onProgress = null, int maxAttempts = k_MaxPushAttempts, CancellationToken cancellationToken = default)
        {
            int attempts = 0;

            TransactionStatus transactionStatus;
            do
            {
                // Cancellation is checked before each push, so a cancelled token stops further
                // attempts even after a Failed result.
                cancellationToken.ThrowIfCancellationRequested();
                var push = await ExecuteWithRetries(
                    () => m_SyncAgentClient.PushAsync(new Empty(), m_SendAssetContext.Metadata).ResponseAsync,
                    m_RetryPolicy,
                    cancellationToken
                ).ConfigureAwait(false);
                transactionStatus = await WaitForTransactionCompletion(push.TransactionId, onProgress, cancellationToken).ConfigureAwait(false);

                if (transactionStatus != TransactionStatus.Failed)
                    break;
            } while (++attempts < maxAttempts);

            return transactionStatus;
        }

        /// <summary>
        /// Follows a transaction's progress stream until it reports a status other than InProgress,
        /// reopening the stream after transient errors.
        /// </summary>
        async Task<TransactionStatus> WaitForTransactionCompletion(string transactionId, Action<TransactionProgress> onProgress, CancellationToken cancellationToken)
        {
            // An empty transaction id is treated as an immediately successful transaction, with a
            // single 1 of 1 progress report.
            if (string.IsNullOrEmpty(transactionId))
            {
                Task.Run(() => onProgress?.Invoke(new TransactionProgress(1, 1))).ConfigureAwait(false);
                return TransactionStatus.Succeeded;
            }

            var request = new ObserveTransactionProgressRequest { TransactionId = transactionId };

            while (true)
            {
                cancellationToken.ThrowIfCancellationRequested();
                try
                {
                    using (var stream = m_SyncAgentClient.ObserveTransactionProgress(request, m_SendAssetContext.Metadata))
                    {
                        while (await stream.ResponseStream.MoveNext(cancellationToken).ConfigureAwait(false))
                        {
                            var notification = stream.ResponseStream.Current;
                            // Progress callbacks run on the thread pool, so a slow handler does
                            // not hold up reading the stream, though reports may arrive out of
                            // order.
                            Task.Run(() => onProgress?.Invoke(new TransactionProgress(notification.TotalAssetsCount, notification.ProcessedAssetsCount)));
                            if (notification.Status != TransactionStatus.InProgress)
                            {
                                return notification.Status;
                            }
                        }

                        // A stream that closes before any final status is treated as an error;
                        // this exception is not caught below and ends the wait.
                        throw new NotSupportedException("Transaction progress stream ended unexpectedly");
                    }
                }
                catch (RpcException re)
                {
                    // A Cancelled status is swallowed here, so control returns to the top of the
                    // loop, where the token check throws if the caller cancelled and the stream is
                    // otherwise reopened.
                    if (re.StatusCode != StatusCode.Cancelled)
                    {
                        if (GrpcUtils.IsTransientException(re))
                        {
                            // Transient errors wait one second, honouring the token, and then
                            // reopen the stream; any other RPC error is rethrown.
                            Logger.Warn($"Transaction progress report stream disconnected, retrying in 1 second: {re}");
                            await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken).ConfigureAwait(false);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closes the server session with retries; the connection itself stays open until Dispose.
        /// </summary>
        public Task EndSessionAsync(CancellationToken cancellationToken = default)
        {
            return ExecuteWithRetries(
                () => m_SyncAgentClient.EndSessionAsync(new Empty(), m_SendAssetContext.Metadata).ResponseAsync,
                m_RetryPolicy,
                cancellationToken
            );
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Standard dispose pattern: managed resources, here the client manager, are released only
        /// when called from Dispose, and the flag makes repeat calls no-ops.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
                if (disposing)
                {
                    m_ClientManager.Dispose();
                }

                m_Disposed = true;
            }
        }

        /// <summary>
        /// Adapts a task with no result to the generic overload by returning a null object, so both
        /// kinds of call share one retry path.
        /// </summary>
        static Task ExecuteWithRetries(
            Func<Task> action,
            RetryDelayBuilder retryPolicy,
            CancellationToken cancellationToken)
        {
            return ExecuteWithRetries(
                async () => { await action().ConfigureAwait(false); return default(object); },
                retryPolicy, cancellationToken
            );
        }

        /// <summary>
        /// Runs the call through GrpcUtils.ExecuteAsync with the given retry policy, logging a
        /// warning with the delay and status code before each retry.
        /// </summary>
        static Task<T> ExecuteWithRetries<T>(
            Func<Task<T>> action,
            RetryDelayBuilder retryPolicy,
            CancellationToken cancellationToken = default)
        {
            return GrpcUtils.ExecuteAsync(
                retryPolicy,
                () => action(),
                (_, ex, delay) => Logger.Warn($"Request to sync server failed, retrying in {delay}, status code {ex.StatusCode}"),
                cancellationToken
            );
        }
    }

    /// <summary>
    /// HTTP publisher that addresses the session by URL and sends a bearer token on every request
    /// instead of a session header.
    /// </summary>
    internal class PublisherClientInternalHttp : IPublisherClientInternal
    {
        const int k_MaxPushAttempts = 5;
        readonly RetryDelayBuilder m_RetryPolicy;
        readonly ClientManagerHttp m_ClientManager;
        readonly string m_SessionId;
        readonly IRestHttpClient m_Client;
        /// <summary>
        /// The token captured at session start is reused for all later requests, so it is not
        /// refreshed from the settings during the session.
        /// </summary>
        readonly string m_Token;
        public HealthCheckResponse ServerInfo => m_ClientManager.ServerInfo;

        public PublisherClientInternalHttp(BeginSessionResponse response, IRestHttpClient client, ClientManagerHttp clientManager, string token, RetryDelayBuilder retryDelayBuilder)
        {
            m_SessionId = response.SessionId;
            m_RetryPolicy = retryDelayBuilder;
            m_Client = client;
            m_ClientManager = clientManager;
            m_Token = token;
        }

        /// <summary>
        /// Serializes the request to JSON, connects, posts it to the begin-session endpoint, and
        /// converts the JSON reply into the proto response the constructor expects.
        /// </summary>
        public static async Task<IPublisherClientInternal> BeginSessionAsync(
            BeginSessionRequest request,
            PublisherSettings publisherSettings,
            RetryDelayBuilder retryPolicy,
            IRestHttpClient client,
            CancellationToken cancellationToken = default)
        {
            var requestContent = client.Serialize(SyncServerConverterJSON.ToJson(request));

            var clientManager = new ClientManagerHttp(publisherSettings.TargetProject.Host, client);
            await clientManager.ConnectAsync().ConfigureAwait(false);

            using (var requestMessage = new HttpRequestMessage(HttpMethod.Post,
                new Uri(new Uri(clientManager.Address), "/api/sessions/begin")))
            {
                // Token selection matches the gRPC client: the user's token for a local service,
                // otherwise the sync server token.
                var accessToken = publisherSettings.TargetProject.Host.IsLocalService ? publisherSettings.User.AccessToken : publisherSettings.TargetProject.Host.SyncServerAccessToken;
                requestMessage.Content = new StringContent(requestContent, System.Text.Encoding.UTF8, "application/json");
                requestMessage.Headers.Authorization =
                    new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", accessToken);

                var response = await ExecuteWithRetries(() => client.GetResponse(requestMessage),
                    retryPolicy, cancellationToken).ConfigureAwait(false);
                var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var responseJson = client.Deserialize<BeginSessionResponseJSON>(responseContent);
                var responseProto = SyncServerConverterJSON.ToProto(responseJson);
                return new PublisherClientInternalHttp(responseProto, client, clientManager, accessToken, retryPolicy);
            }
        }

        /// <summary>
        /// Uploads one model with a PUT whose URL names the session, the asset type index, the
        /// Base64-encoded id and the model's persistent hash, with the protobuf-encoded model as
        /// the body.
        /// </summary>
        public async Task SendAsync(IData model, CancellationToken cancellationToken = default)
        {
            var descriptor = SyncModelDescriptorAttribute.FromModelDataType(model.GetType());
            if (!Asset.CanSendTypeToServer(descriptor, ServerInfo))
            {
                throw new SyncModelNotSupportedException(descriptor.SyncModelType.Name);
            }

            var assetInfo = SourceAssetInfo.FromModel(model);
            // Base64 encoding keeps the model id usable as a single URL path segment.
            var encodedId = StringUtils.Base64Encode(model.Id.Value);
            var hash = InternalUtils.PersistentHash(model);

            var endpoint = $"/api/sessions/{m_SessionId}/assets/{assetInfo.AssetTypeIndex}/{encodedId}/{hash}";
            using (var requestMessage = new HttpRequestMessage(HttpMethod.Put, new Uri(new Uri(m_ClientManager.Address), endpoint)))
            {
                requestMessage.Headers.Authorization =
                    new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", m_Token);
                // HTTP content is disposed as part of HttpRequestMessage Dispose
                // ReSharper disable once AssignNullToNotNullAttribute
                using (var stream = new MemoryStream())
                {
                    MessageExtensions.WriteTo(model, stream);
                    // Rewinding is needed because writing leaves the position at the end, and
                    // StreamContent would otherwise send an empty body.
                    stream.Seek(0, SeekOrigin.Begin);
                    requestMessage.Content = new StreamContent(stream);
                    requestMessage.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream");

                    var response = await ExecuteWithRetries(() => m_Client.GetResponse(requestMessage), m_RetryPolicy, cancellationToken).ConfigureAwait(false);
                    // A BadRequest reply is how this path learns the server does not support the
                    // model type.
                    if (response.StatusCode == HttpStatusCode.BadRequest)
                    {
                        throw new SyncModelNotSupportedException(descriptor.SyncModelType.Name);
                    }
                }
            }
        }

        public async Task<TransactionStatus> CommitTransactionAsync(Action<TransactionProgress> onProgress = null, CancellationToken cancellationToken = default)
        {
            return await CommitTransactionAsync(onProgress, k_MaxPushAttempts, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Same push-and-retry loop as the gRPC client, except the push is a POST to the session's
        /// commit endpoint and its transaction id is read from the JSON reply.
        /// </summary>
        async Task<TransactionStatus> CommitTransactionAsync(Action<TransactionProgress> onProgress = null, int maxAttempts = k_MaxPushAttempts, CancellationToken cancellationToken = default)
        {
            int attempts = 0;

            TransactionStatus transactionStatus;
            do
            {
                cancellationToken.ThrowIfCancellationRequested();
                using (var requestMessage = new HttpRequestMessage(HttpMethod.Post,
                    new Uri(new Uri(m_ClientManager.Address), $"/api/sessions/{m_SessionId}/commit")))
                {
                    requestMessage.Headers.Authorization =
                        new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", m_Token);

                    var response = await ExecuteWithRetries(() => m_Client.GetResponse(requestMessage), m_RetryPolicy, cancellationToken).ConfigureAwait(false);
                    var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    var pushResponse = m_Client.Deserialize<PushResponseJSON>(json);

                    transactionStatus = await WaitForTransactionCompletion(pushResponse.TransactionId, onProgress, cancellationToken).ConfigureAwait(false);
                }

                if (transactionStatus != TransactionStatus.Failed)
                    break;

            } while (++attempts < maxAttempts);

            return transactionStatus;
        }

        /// <summary>
        /// Polls the transaction's progress endpoint until the status is no longer InProgress; an
        /// empty transaction id counts as success with a 1 of 1 report.
        /// </summary>
        async Task<TransactionStatus> WaitForTransactionCompletion(string transactionId, Action<TransactionProgress> onProgress, CancellationToken cancellationToken)
        {
            if (string.IsNullOrEmpty(transactionId))
            {
                Task.Run(() => onProgress?.Invoke(new TransactionProgress(1, 1))).ConfigureAwait(false);
                return TransactionStatus.Succeeded;
            }

            var status = TransactionStatus.InProgress;
            var endpoint = $"/api/sessions/{m_SessionId}/transactions/{transactionId}/progress";
            while (status == TransactionStatus.InProgress)
            {
                using (var requestMessage = new HttpRequestMessage(HttpMethod.Get,
                    new Uri(new Uri(m_ClientManager.Address), endpoint)))
                {
                    requestMessage.Headers.Authorization =
                        new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", m_Token);

                    // Polls are sent once each, without the retry helper.
                    var response = await m_Client.GetResponse(requestMessage).ConfigureAwait(false);
                    if (response.IsSuccessStatusCode)
                    {
                        var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                        var notification = m_Client.Deserialize<TransactionProgressNotificationJSON>(json);
                        status = notification.Status;
                        Task.Run(() => onProgress?.Invoke(new TransactionProgress(notification.TotalAssetsCount, notification.ProcessedAssetsCount)));
                        // After a successful poll the loop checks the new status and polls again
                        // straight away, with no delay between successful polls.
                        continue;
                    }
                }

                // Only a non-success reply reaches this one-second pause, which also honours
                // cancellation before the next poll.
                await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken).ConfigureAwait(false);
            }
            return status;
        }

        public async Task RemoveObjectInstance(IdData instanceId, CancellationToken cancellationToken = default)
        {
            // The instance's oneof case number fills the asset-type slot used by SendAsync, so the
            // DELETE addresses the same kind of resource that was uploaded as an instance.
            const int objectInstanceIndex = (int)Asset.ContentOneofCase.Instance;
            var encodedId = StringUtils.Base64Encode(instanceId.Value);
            var endpoint = $"/api/sessions/{m_SessionId}/assets/{objectInstanceIndex}/{encodedId}";
            using (var requestMessage = new HttpRequestMessage(HttpMethod.Delete,
                new Uri(new Uri(m_ClientManager.Address), endpoint)))
            {
                requestMessage.Headers.Authorization =
                    new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", m_Token);

                await ExecuteWithRetries(() => m_Client.GetResponse(requestMessage), m_RetryPolicy, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task EndSessionAsync(CancellationToken cancellationToken = default)
        {
            var endpoint = $"/api/sessions/{m_SessionId}/end";
            using (var requestMessage = new HttpRequestMessage(HttpMethod.Post,
                new Uri(new Uri(m_ClientManager.Address), endpoint)))
            {
                requestMessage.Headers.Authorization =
                    new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", m_Token);

                await ExecuteWithRetries(() => m_Client.GetResponse(requestMessage), m_RetryPolicy, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Only suppresses finalization; neither the client manager nor the HTTP client is disposed
        /// here.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs the request through HttpUtils.ExecuteHttpAsync with the given retry policy, logging
        /// the exception message and delay before each retry.
        /// </summary>
        static Task<HttpResponseMessage> ExecuteWithRetries(
            Func<Task<HttpResponseMessage>> action,
            RetryDelayBuilder retryPolicy,
            CancellationToken cancellationToken = default)
        {
            return HttpUtils.ExecuteHttpAsync(
                retryPolicy,
                () => action(),
                (_, ex, delay) => Logger.Warn($"Request to sync server failed, retrying in {delay}, message: {ex.Message}"),
                cancellationToken
            );
        }
    }

    /// <summary>
    /// Call invoker that rebuilds the headers of every gRPC call so the common Reflect headers and
    /// authorization are always present.
    /// </summary>
    internal class ServiceCallInvoker : DefaultCallInvoker
    {
        readonly AuthInterceptor m_AuthInterceptor;
        readonly string m_AppId;

        public ServiceCallInvoker(Channel channel, string appId, AuthInterceptor authInterceptor = null) : base(channel)
        {
            m_AuthInterceptor = authInterceptor;
            m_AppId = appId;
        }

        [SuppressMessage("ReSharper", "ParameterOnlyUsedForPreconditionCheck.Local")]
        protected override CallInvocationDetails<TRequest, TResponse> CreateCall<TRequest, TResponse>(
            Method<TRequest, TResponse> method, string host,
            CallOptions options)
        {
            // A fresh Metadata is filled with the caller's headers, such as the session id, so the
            // additions below never alter the caller's own header collection.
            Metadata headers = new Metadata();

            if (options.Headers != null)
            {
                foreach (var header in options.Headers)
                {
                    headers.Add(header.Key, header.Value);
                }
            }

            // Trace and model version headers are appended after the caller's headers on every
            // call.
            headers.AddTraceHeaders().AddReflectModelVersionHeader();

            // The app id header is sent only when an app id was given; the publisher passes a
            // fixed one.
            if (!string.IsNullOrEmpty(m_AppId))
            {
                headers.Add("X-Reflect-AppId", m_AppId);
            }

            options = options.WithHeaders(headers);

            // The auth hook runs last, on the headers that were just attached to the options, so
            // any Authorization header it adds travels with this call; a null hook sends the call
            // without one.
            m_AuthInterceptor?.Invoke(default, options.Headers);

            return base.CreateCall(method, host, options);
        }
    }
}
