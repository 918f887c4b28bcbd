/*
 * Connects a client to a sync service and keeps a live notification stream open. ConnectAsync
 * builds the list of addresses to try: a loopback address for a local service, or the host's
 * endpoint list otherwise. It health-checks every address in parallel under one timeout, and the
 * first server to answer becomes the target of the main channel behind Client. Observe runs a
 * background loop on separate keep-alive channels that forwards server notifications and
 * connection changes as events. Release cancels that loop and waits for it to finish. ConnectAsync
 * must succeed before Observe, because streaming channels reuse the main channel's target.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Unity.Reflect.Source.Utils.Errors;
using Unity.Reflect.Utils;
using Channel = Grpc.Core.Channel;
using SslCredentials = Grpc.Core.SslCredentials;

namespace Unity.Reflect.Services.Client
{
    class ClientManagerGrpc : IDisposable
    {
        /// <summary>
        /// Public copy of the outgoing message cap. The same value is passed as the channel's send
        /// limit.
        /// </summary>
        public static int MaxSendMessageLength { get; } = k_MaxSendMessageLength;
        const int k_DefaultMaxReceiveMessageLength = 134217728; // 128MB
        const int k_MaxSendMessageLength = 134217728; // 128MB
        CancellationTokenSource m_ObserveCancellationTokenSource;
        Channel m_Channel;
        readonly UnityProjectHost m_Host;
        readonly Func<Channel, ServiceCallInvoker> m_CallInvokerFactory;

        bool m_Disposed;

        public event Action<ObserveNotification> ObserveEventNotify;

        public SyncAgent.SyncAgentClient Client { get; private set; }

        public HealthCheckResponse ServerInfo { get; private set; } = new HealthCheckResponse();

        public event Action<ConnectionStatus> StreamEventNotify;

        readonly List<Task> m_ObservedTasks = new List<Task>();

        public ClientManagerGrpc(UnityProjectHost host, Func<Channel, ServiceCallInvoker> callInvokerFactory)
        {
            m_Host = host;
            m_CallInvokerFactory = callInvokerFactory;
        }

        /// <summary>
        /// A new credentials value is produced on each read. With TLS off it is insecure, so every
        /// channel here follows m_Host.IsTlsEnabled.
        /// </summary>
        ChannelCredentials ChannelCredentials =>
            !m_Host.IsTlsEnabled ? ChannelCredentials.Insecure : new SslCredentials();

        Channel CreateHealthCheckChannel(string channelAddress)
        {
            return new Channel(channelAddress, ChannelCredentials);
        }

        /// <summary>
        /// Cloud servers get a ten-second keep-alive interval; other hosts get
        /// ReflectGrpcUtils.DefaultKeepAliveInterval. Five seconds is always the second argument.
        /// This throws if m_Channel is still null, so it only works after ConnectAsync has
        /// succeeded.
        /// </summary>
        Channel CreateStreamingChannel()
        {
            var keepAliveOptions = GrpcUtils.BuildClientKeepAliveOptions((m_Host.IsCloudServer)
                ? TimeSpan.FromSeconds(10)
                : ReflectGrpcUtils.DefaultKeepAliveInterval, TimeSpan.FromSeconds(5));

            return new Channel(m_Channel.Target, ChannelCredentials, keepAliveOptions);
        }

        void InitializeDefaultChannel(string channelAddress)
        {
            // The server's send limit becomes this client's receive limit. Zero means the server
            // did not set one, so 128MB is used instead. For example, a server reporting 67108864
            // gives a 64MB receive cap.
            var maxReceiveMessageLength = ServerInfo.Settings.MaxSendMessageLength == 0
                ? k_DefaultMaxReceiveMessageLength
                : ServerInfo.Settings.MaxSendMessageLength;

            var channelOptions = new ChannelOption[]
            {
                new ChannelOption("grpc.max_receive_message_length", maxReceiveMessageLength),
                new ChannelOption("grpc.max_send_message_length", k_MaxSendMessageLength),
                new ChannelOption("grpc.default_compression_algorithm", (int)CompressionAlgorithm.Gzip),
                new ChannelOption("grpc.default_compression_level", (int)CompressionLevel.Medium)
            };

            m_Channel = new Channel(channelAddress, ChannelCredentials, channelOptions);
        }

        public void Connect()
        {
            try
            {
                ConnectAsync().Wait();
            }
            catch (AggregateException e)
            {
                // Only the first inner exception is rethrown, so synchronous callers see the same
                // ConnectionException the async path throws.
                throw e.InnerExceptions[0];
            }
        }

        public Task ConnectAsync()
        {
            return ConnectAsync(DefaultConnectionTimeout);
        }

        public async Task ConnectAsync(TimeSpan timeout)
        {
            // Connecting can happen only once per instance. Disconnect shuts m_Channel down but
            // never clears it, so a second ConnectAsync still throws.
            if (m_Channel != null)
                throw new InvalidOperationException();

            var endpointAddresses = new List<string>();
            if (m_Host.IsLocalService)
            {
                try
                {
                    // A null service info is turned into an exception here, so the catch below
                    // wraps it in the same ConnectionException as any read failure.
                    var serviceInfo = ServiceUtils.ReadLocalServiceInfo();
                    if (serviceInfo == null)
                        throw new System.IO.FileNotFoundException();

                    endpointAddresses.Add(string.Format("127.0.0.1:{0}", serviceInfo.internalPort));
                }
                catch (Exception e)
                {
                    throw new ConnectionException("Local sync service may not be running.", e);
                }
            }
            else
            {
                endpointAddresses.AddRange(m_Host.EndpointAddresses);
            }

            using (var cancellationTokenSource = new CancellationTokenSource())
            {
                // One deadline covers all probes together, not each one. When it passes, every
                // pending health check is cancelled.
                cancellationTokenSource.CancelAfter(timeout);
                var innerExceptions = new Dictionary<string, Exception>();
                var healthCheckTasks = new List<Task>();
                (Channel Channel, HealthCheckResponse Response)? validHealthCheck = null;

                foreach (var address in endpointAddresses)
                {
                    // Each address is probed on its own channel. A probe never lets its exception
                    // escape: failures are recorded per address instead.
                    var healthCheckTask = Task.Run(async () =>
                    {
                        var channel = CreateHealthCheckChannel(address);
                        var client = new SyncAgent.SyncAgentClient(channel);
                        try
                        {
                            var response = await client.HealthCheckAsync(new Empty(), null, null, cancellationTokenSource.Token);
                            var healthCheckValidation = (channel, response);
                            // The defaults filled in below let later code read ServerInfo's
                            // versions, capabilities and settings without null checks.
                            if (healthCheckValidation.response.ServerVersion == null)
                            {
                                // Backward compatibility
                                healthCheckValidation.response.ServerVersion = new Unity.Reflect.Model.VersionData()
                                {
                                    Major = 1
                                };
                            }
                            if (healthCheckValidation.response.ProtocolVersion == null)
                            {
                                // Backward compatibility
                                healthCheckValidation.response.ProtocolVersion = new Unity.Reflect.Model.VersionData()
                                {
                                    Major = 1
                                };
                            }
                            if (healthCheckValidation.response.Capabilities == null)
                            {
                                // Fake capabilities for backward compatibility.
                                healthCheckValidation.response.Capabilities = new ServiceCapabilitiesData()
                                {
                                };
                            }
                            if (healthCheckValidation.response.Settings == null)
                            {
                                healthCheckValidation.response.Settings = new ServiceSettingsData()
                                {
                                    // Settings default to 0
                                    // - 0 means don't override local settings
                                    // - Default values are set in the Host
                                };
                            }
                            // Cancel other tasks so that we release their connections
                            cancellationTokenSource.Cancel();
                            lock (cancellationTokenSource)
                            {
                                // If two probes succeed almost at once, the `??` keeps whichever
                                // stored its result first.
                                validHealthCheck = validHealthCheck ?? healthCheckValidation;
                            }
                        }
                        catch (Exception e)
                        {
                            lock (innerExceptions)
                            {
                                innerExceptions[address] = e;
                            }
                        }
                        finally
                        {
                            // The winning probe's channel is shut down too. Only its Target is
                            // kept, and a new channel with the message options is built from it.
                            if (channel != null)
                            {
                                await channel.ShutdownAsync().ConfigureAwait(false);
                            }
                        }
                    });

                    healthCheckTasks.Add(healthCheckTask);
                }

                // All probes, including the losers cancelled by the winner, finish and release
                // their channels before a result is chosen.
                await Task.WhenAll(healthCheckTasks).ConfigureAwait(false);

                if (!validHealthCheck.HasValue)
                {
                    var errorMessage =
                        $"Connection to the server [{m_Host.ServerName}] failed, none of the following addresses could be reached: [{string.Join(", ", endpointAddresses)}]";
                    Logger.Fatal(errorMessage);
                    // Errors from losing probes are ignored once a winner exists. They are only
                    // reported here, keyed by address, when no probe succeeded.
                    throw new ConnectionException(errorMessage, new AggregateException(innerExceptions.Values));
                }

                ServerInfo = validHealthCheck.Value.Response;
                InitializeDefaultChannel(validHealthCheck.Value.Channel.Target);
                Client = new SyncAgent.SyncAgentClient(m_CallInvokerFactory(m_Channel));

                Logger.Info("Successfully connected to Sync Service.");
            }
        }

        /// <summary>
        /// Blocks the caller until the main channel is shut down. Streaming channels from Observe
        /// are separate and are stopped through Release.
        /// </summary>
        public void Disconnect()
        {
            Task.Run(async () =>
            {
                if (m_Channel != null && m_Channel.State != ChannelState.Shutdown)
                {
                    await m_Channel.ShutdownAsync().ConfigureAwait(false);
                }
            }).Wait();
        }

        void OnObserveEvent(ObserveNotification e)
        {
            ObserveEventNotify?.Invoke(e);
        }

        void OnStreamEvent(ConnectionStatus e)
        {
            StreamEventNotify?.Invoke(e);
        }

        /// <summary>
        /// Only the first call after construction or Release starts a loop. Later calls, along with
        /// their request and callback, are ignored until Release resets the token source.
        /// </summary>
        public void Observe(ObserveRequest request, Func<Task> beforeConnect = null)
        {
            if (m_ObserveCancellationTokenSource == null)
            {
                m_ObserveCancellationTokenSource = new CancellationTokenSource();
                Task observeTask = Task.Run(() =>
                    ObserveTask(request, beforeConnect, m_ObserveCancellationTokenSource.Token),
                    m_ObserveCancellationTokenSource.Token);

                m_ObservedTasks.Add(observeTask);
            }
        }

        /// <summary>
        /// Does nothing if no loop is running. Otherwise it waits for the loop to exit, logs any
        /// exception it ended with, and resets state so Observe can start again.
        /// </summary>
        public void Release()
        {
            if (m_ObserveCancellationTokenSource != null &&
                !m_ObserveCancellationTokenSource.IsCancellationRequested)
            {
                Logger.Debug("Observe Completed");
                m_ObserveCancellationTokenSource.Cancel();

                try
                {
                    Task.WaitAll(m_ObservedTasks.ToArray());
                }
                catch (AggregateException exception)
                {
                    Logger.Warn("Not all tasks exited cleanly : " + exception.Message);
                }

                m_ObservedTasks.Clear();
                m_ObserveCancellationTokenSource.Dispose();
                m_ObserveCancellationTokenSource = null;
            }
        }

        /// <summary>
        /// beforeConnect runs once, before the first attempt. Each pass of the loop opens a fresh
        /// channel and forwards stream messages until the stream ends or fails. When a stream ends
        /// normally, the loop reconnects at once while the delay is still zero.
        /// </summary>
        async Task ObserveTask(ObserveRequest request, Func<Task> beforeConnect, CancellationToken streamCancellationToken)
        {
            if (beforeConnect != null)
            {
                await beforeConnect().ConfigureAwait(false);
            }

            var connectionDelay = TimeSpan.Zero;
            while (!streamCancellationToken.IsCancellationRequested)
            {
                var wasConnected = false;
                Channel streamingChannel = null;
                try
                {
                    if (connectionDelay > TimeSpan.Zero)
                    {
                        await Task.Delay(connectionDelay, streamCancellationToken).ConfigureAwait(false);
                    }

                    streamingChannel = CreateStreamingChannel();
                    var streamingClient = new SyncAgent.SyncAgentClient(m_CallInvokerFactory(streamingChannel));
                    
                    // The health check runs before the stream opens, so an unreachable server
                    // fails here without raising Connected.
                    await streamingClient.HealthCheckAsync(new Empty(), null, null, streamCancellationToken);

                    using (var asyncServerStreamCall = streamingClient.Observe(request, cancellationToken: streamCancellationToken))
                    {
                        OnStreamEvent(ConnectionStatus.Connected);
                        wasConnected = true;

                        var responseStream = asyncServerStreamCall.ResponseStream;

                        while (await responseStream.MoveNext(streamCancellationToken).ConfigureAwait(false))
                        {
                            OnObserveEvent(responseStream.Current);
                        }
                    }
                }
                catch (TaskCanceledException)
                {
                    // Task.Delay signals cancellation with TaskCanceledException, so a cancel
                    // during the reconnect wait lands here and ends the loop quietly.
                    if (streamCancellationToken.IsCancellationRequested) // Caught cancellation
                    {
                        Logger.Debug("Catch expected exception on cancellation while waiting to reconnect");
                    }
                    else
                    {
                        throw;
                    }
                }
                catch (RpcException e)
                {
                    if (e.StatusCode == StatusCode.Cancelled && streamCancellationToken.IsCancellationRequested) // Caught cancellation
                    {
                        Logger.Debug($"Catch expected exception on cancellation: {e.Message}:{e.StatusCode}");
                    }
                    else if (m_Host.IsCloudServer)
                    {
                        // For cloud servers, every failure switches to a two-second wait between
                        // attempts, and the delay is never reset to zero. The error is logged only
                        // when a live stream drops, so repeated failed attempts retry silently.
                        connectionDelay = s_StreamReconnectionDelay;
                        if (wasConnected)
                        {
                            Logger.Error($"Observe task ended unexpectedly, will try to reconnect every {(int)s_StreamReconnectionDelay.TotalSeconds} seconds: {e.Message}:{e.StatusCode}");
                        }
                    }
                    else
                    {
                        Logger.Error($"Observe task ended unexpectedly: {e.Message}:{e.StatusCode}");
                        // For non-cloud hosts the exception ends the task. Release later logs it
                        // as an unclean exit.
                        throw;
                    }
                }
                finally
                {
                    // Disconnected is raised only to close a Connected raised in this same pass.
                    if (wasConnected)
                    {
                        OnStreamEvent(ConnectionStatus.Disconnected);
                    }

                    if (streamingChannel != null)
                    {
                        await streamingChannel.ShutdownAsync().ConfigureAwait(false);
                    }
                }
            }
        }

        static readonly TimeSpan s_StreamReconnectionDelay = TimeSpan.FromSeconds(2);

        public static TimeSpan DefaultConnectionTimeout { get; } = TimeSpan.FromSeconds(10);

        /// <summary>
        /// m_Disposed makes repeat calls do nothing. A running observe loop is cancelled here but
        /// not awaited.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
                if (disposing)
                {
                    // Dispose managed resources.
                    Disconnect();
                    // A running observe task is told to stop before its token source goes.
                    m_ObserveCancellationTokenSource?.Cancel();
                    m_ObserveCancellationTokenSource?.Dispose();
                }

                m_Disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
