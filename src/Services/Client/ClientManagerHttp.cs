/*
 * Establishes the HTTP connection to a sync service host by racing one health-check request
 * against every candidate endpoint and keeping the first that answers. ConnectAsync builds the
 * address list from a local service config file (loopback plus its internal HTTP port) or from the
 * host's configured endpoints, then adds the http or https scheme. It starts one task per address,
 * and all the tasks share one cancellation source. The first successful reply cancels the others
 * and records its address and server info. On success ServerInfo, Address and IsConnected are set;
 * otherwise a ConnectionException wraps every per-address failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Grpc.Core;
using Unity.Reflect.Services;
using Unity.Reflect.Utils;
using Unity.Reflect.Source.Utils.Errors;

namespace Unity.Reflect.Services.Client
{
    internal class ClientManagerHttp
    {
        /// <summary>
        /// Used by the parameterless ConnectAsync; it limits the whole health-check race, not each
        /// request on its own.
        /// </summary>
        public static TimeSpan DefaultConnectionTimeout { get; } = TimeSpan.FromSeconds(10);

        private readonly UnityProjectHost m_Host;
        private readonly IRestHttpClient m_Client;

        /// <summary>
        /// Set to true only after a successful ConnectAsync; nothing in this class resets it.
        /// </summary>
        public bool IsConnected;

        public string Address { get; private set; }

        /// <summary>
        /// Starts as an empty response, so callers reading it before a connection get an object
        /// rather than null.
        /// </summary>
        public HealthCheckResponse ServerInfo { get; private set; } = new HealthCheckResponse();

        public ClientManagerHttp(UnityProjectHost host, IRestHttpClient client)
        {
            m_Host = host;
            m_Client = client;
        }

        public Task ConnectAsync()
        {
            return ConnectAsync(DefaultConnectionTimeout);
        }

        public async Task ConnectAsync(TimeSpan timeout)
        {
            var endpointAddresses = new List<string>();
            // For a local service the port comes from a config file, and any failure reading it
            // becomes a ConnectionException saying the service may not be running.
            if (m_Host.IsLocalService)
            {
                try
                {
                    var info = ReadLocalServiceConfig();
                    endpointAddresses.Add($"127.0.0.1:{info.internalHttpPort}");
                }
                catch (Exception e)
                {
                    throw new ConnectionException("Local sync service may not be running.", e);
                }
            }
            else
            {
                endpointAddresses.AddRange(m_Host.HttpEndpointAddresses);
            }

            var protocol = m_Host.IsTlsEnabled ? "https://" : "http://";

            // One token for all health-check tasks: it fires when the timeout elapses or when the
            // first task succeeds, so the remaining requests stop early.
            using (var abortHealthCheckSource = new CancellationTokenSource())
            {
                abortHealthCheckSource.CancelAfter(timeout);
                var innerExceptions = new Dictionary<string, Exception>();
                var healthCheckTasks = new List<Task>();

                (string, HealthCheckResponse)? validHealthCheck = null;
                foreach (var address in endpointAddresses)
                {
                    var fullAddress = protocol + address;

                    // Each address runs on the thread pool, so the requests proceed at the same
                    // time; the loop only starts them.
                    var task = Task.Run(async () =>
                    {
                        try
                        {
                            // The path starts with a slash, so it replaces any path part of the
                            // configured address rather than being appended to it.
                            using (var requestMessage = new HttpRequestMessage(HttpMethod.Get, new Uri(new Uri(fullAddress), "/api/serverinfo")))
                            {
                                HttpUtils.AddReflectHeaders(requestMessage);
                                var response = await ReflectHttpUtils.GetResponse(m_Client, requestMessage, abortHealthCheckSource.Token).ConfigureAwait(false);
                                response.EnsureSuccessStatusCode();
                                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                                HealthCheckResponse proto = Services.Models.SyncServerConverterJSON.ToProto(m_Client.Deserialize<Services.Models.ServerInfoResponseJSON>(content));
                                (string address, HealthCheckResponse serverInfo) currentResult = (address, proto);

                                // A second task that already has its reply can still reach the
                                // lock after this cancel, which is why the assignment below only
                                // takes effect when no result is set yet.
                                abortHealthCheckSource.Cancel(); // cancel every pending Health Check
                                lock (abortHealthCheckSource) // only one task will be able to set the result if multiples connections succeeded
                                {
                                    validHealthCheck ??= currentResult;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            lock (innerExceptions)
                            {
                                // Requests cancelled after another address won also end up here;
                                // the map is used only when no address succeeded, and it is keyed
                                // by address, so a duplicate address keeps one exception.
                                innerExceptions[address] = e;
                            }
                        }
                    });
                    healthCheckTasks.Add(task);
                }

                // The tasks catch their own exceptions, so this only waits for all of them to
                // settle and does not throw.
                await Task.WhenAll(healthCheckTasks).ConfigureAwait(false);

                if (!validHealthCheck.HasValue)
                {
                    var errorMessage = $"Connection to the server [{m_Host.ServerName}] failed, none of the following addresses could be reached: [{string.Join(", ", endpointAddresses)}]";
                    Logger.Fatal(errorMessage);
                    throw new ConnectionException(errorMessage, new AggregateException(innerExceptions.Values));
                }

                ServerInfo = validHealthCheck.Value.Item2;
                // Item1 is the bare host and port, so the scheme is added back to form the stored
                // base address.
                Address = protocol + validHealthCheck.Value.Item1;
                IsConnected = true;

                Logger.Info("Successfully connected to Sync Service.");
            }
        }

        /// <summary>
        /// Deserializes the local service info from the path ServiceUtils supplies; the file stream
        /// is closed whether deserialization returns or throws.
        /// </summary>
        private static ServiceInfo ReadLocalServiceConfig()
        {
            var configPath = ServiceUtils.GetLocalSyncServiceInfoPath();
            using (var file = File.OpenRead(configPath))
                return JsonConverter.Deserialize<ServiceInfo>(file);
        }
    }
}
