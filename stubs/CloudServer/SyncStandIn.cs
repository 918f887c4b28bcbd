// Stand-in for the sync server and the local sync service (not a real one): starts both on 127.0.0.1 and writes the local service info file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Grpc.Core;
using Microsoft.AspNetCore.Builder;
using Unity.Reflect.Services;
using Unity.Reflect.Utils;

namespace CloudServer
{
    public sealed class SyncStandIn : IDisposable
    {
        const int k_MaxReceiveMessageLength = 128 * 1024 * 1024;

        readonly ISyncAuthority m_Authority;
        readonly List<Server> m_GrpcServers = new List<Server>();
        readonly List<WebApplication> m_Apps = new List<WebApplication>();
        SyncStore m_Remote;
        SyncStore m_Local;
        bool m_Disposed;

        public string GrpcAddress { get; private set; }
        public string HttpAddress { get; private set; }
        public string LocalInfoPath { get; private set; }

        public SyncStandIn(ISyncAuthority authority)
        {
            m_Authority = authority ?? throw new ArgumentNullException(nameof(authority));
        }

        /// <summary>Starts the sync server (gRPC and HTTP) and the local sync service (gRPC, HTTP and activities); 0 picks a free port.</summary>
        public void Start(int grpcPort, int httpPort, int localGrpcPort, int localHttpPort)
        {
            if (m_Remote != null)
                throw new InvalidOperationException("Already started");
            m_Remote = new SyncStore(m_Authority, false);
            m_Local = new SyncStore(m_Authority, true);
            GrpcAddress = $"http://127.0.0.1:{StartGrpc(m_Remote, grpcPort)}";
            HttpAddress = StartHttp(m_Remote, httpPort, null);
            var localGrpc = StartGrpc(m_Local, localGrpcPort);
            var localHttp = new Uri(StartHttp(m_Local, localHttpPort, new LocalActivities())).Port;

            LocalInfoPath = ServiceUtils.GetLocalSyncServiceInfoPath();
            Directory.CreateDirectory(Path.GetDirectoryName(LocalInfoPath));
            var info = new ServiceInfo { internalPort = localGrpc, externalPort = localGrpc, internalHttpPort = localHttp, externalHttpPort = localHttp };
            File.WriteAllText(LocalInfoPath, JsonConverter.Serialize(info));
        }

        int StartGrpc(SyncStore store, int port)
        {
            var options = new[]
            {
                new ChannelOption(ChannelOptions.MaxReceiveMessageLength, k_MaxReceiveMessageLength),
                new ChannelOption(ChannelOptions.MaxSendMessageLength, SyncStore.ServerInfo().Settings.MaxSendMessageLength),
                new ChannelOption("grpc.keepalive_permit_without_calls", 1),
                new ChannelOption("grpc.http2.min_ping_interval_without_data_ms", 1000),
                new ChannelOption("grpc.http2.max_ping_strikes", 0)
            };
            var server = new Server(options)
            {
                Services = { SyncAgent.BindService(new SyncAgentService(store)) },
                Ports = { new ServerPort("127.0.0.1", port, ServerCredentials.Insecure) }
            };
            server.Start();
            m_GrpcServers.Add(server);
            var bound = server.Ports.Single().BoundPort;
            return bound > 0 ? bound : throw new IOException($"Could not bind gRPC port {port}");
        }

        string StartHttp(SyncStore store, int port, LocalActivities activities)
        {
            var app = StandIn.StartWeb(port, k_MaxReceiveMessageLength, web =>
            {
                SyncHttp.Map(web, store);
                activities?.Map(web);
            });
            m_Apps.Add(app);
            return app.Urls.First().TrimEnd('/');
        }

        /// <summary>Keys of the committed manifest as PersistentKey strings ("&lt;[SyncMesh][id]&gt;"), from the sync server, else from the local service.</summary>
        public IReadOnlyList<string> EntryKeys(string projectId, string sourceId)
        {
            if (m_Remote == null)
                return Array.Empty<string>();
            var keys = m_Remote.EntryKeys(projectId, sourceId);
            return keys.Count != 0 ? keys : m_Local.EntryKeys(projectId, sourceId);
        }

        public void Dispose()
        {
            if (m_Disposed)
                return;
            m_Disposed = true;
            if (LocalInfoPath != null && File.Exists(LocalInfoPath))
                File.Delete(LocalInfoPath);
            foreach (var app in m_Apps)
            {
                app.StopAsync().GetAwaiter().GetResult();
                ((IDisposable)app).Dispose();
            }
            foreach (var server in m_GrpcServers)
                server.KillAsync().GetAwaiter().GetResult();
        }
    }
}
