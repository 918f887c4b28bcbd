// Stand-in for the cloud project server (not a real one): starts it, the sync server stand-in and the one-port relay together.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Grpc.Core;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace CloudServer
{
    public sealed class StandInOptions
    {
        public int ProjectPort, SyncGrpcPort, SyncHttpPort, LocalGrpcPort, LocalHttpPort;
        public string SettingsPath;
    }

    public sealed class StandIn : IDisposable
    {
        const string k_SettingsFile = "users.json";
        Server m_Grpc;
        WebApplication m_Http;
        ProtocolRelay m_Relay;

        StandIn()
        {
        }

        public string ProjectServerAddress { get; private set; }
        public SyncStandIn Sync { get; private set; }
        public IReadOnlyDictionary<string, string> EnvironmentSettings { get; private set; }
        internal ProjectServerState State { get; private set; }

        public static StandIn Start(StandInOptions options = null)
        {
            options ??= new StandInOptions();
            var settings = options.SettingsPath ?? Path.Combine(Path.GetDirectoryName(typeof(StandIn).Assembly.Location) ?? AppContext.BaseDirectory, k_SettingsFile);
            var standIn = new StandIn { State = new ProjectServerState(settings) };
            try
            {
                standIn.Sync = new SyncStandIn(standIn.State);
                standIn.Sync.Start(options.SyncGrpcPort, options.SyncHttpPort, options.LocalGrpcPort, options.LocalHttpPort);
                standIn.State.SyncGrpcAddress = standIn.Sync.GrpcAddress;
                standIn.State.SyncHttpAddress = standIn.Sync.HttpAddress;
                standIn.m_Grpc = ProjectServerGrpc.Start(standIn.State);
                standIn.m_Http = ProjectServerHttp.Start(standIn.State);
                standIn.m_Relay = new ProtocolRelay(options.ProjectPort, standIn.m_Grpc.Ports.First().BoundPort, new Uri(standIn.m_Http.Urls.First()).Port);
                standIn.ProjectServerAddress = standIn.State.Address = $"http://127.0.0.1:{standIn.m_Relay.Port}";
                standIn.EnvironmentSettings = new Dictionary<string, string>
                {
                    ["REFLECT_CLOUD_ENVIRONMENT"] = "Development",
                    ["REFLECT_CLOUD_ADDRESS"] = standIn.ProjectServerAddress
                };
                return standIn;
            }
            catch
            {
                standIn.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Starts an HTTP server on 127.0.0.1 (0 picks a free port) with the routes map adds and
        /// Kestrel's body limit unless one is given; it logs nothing and leaves Ctrl+C to the program.
        /// </summary>
        internal static WebApplication StartWeb(int port, long? maxRequestBodySize, Action<WebApplication> map)
        {
            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions
            {
                Args = new[] { "--hostBuilder:reloadConfigOnChange=false" },
                ContentRootPath = AppContext.BaseDirectory
            });
            builder.Logging.ClearProviders();
            builder.Services.AddSingleton<IHostLifetime, QuietLifetime>();
            builder.WebHost.ConfigureKestrel(o =>
            {
                o.Listen(IPAddress.Loopback, port);
                if (maxRequestBodySize.HasValue)
                    o.Limits.MaxRequestBodySize = maxRequestBodySize;
            });
            var app = builder.Build();
            map(app);
            app.StartAsync().GetAwaiter().GetResult();
            return app;
        }

        sealed class QuietLifetime : IHostLifetime
        {
            public Task WaitForStartAsync(CancellationToken cancellationToken) => Task.CompletedTask;

            public Task StopAsync(CancellationToken cancellationToken) => Task.CompletedTask;
        }

        public void Dispose()
        {
            m_Relay?.Dispose();
            m_Http?.StopAsync().GetAwaiter().GetResult();
            (m_Http as IDisposable)?.Dispose();
            m_Grpc?.KillAsync().GetAwaiter().GetResult();
            Sync?.Dispose();
            m_Relay = null;
            m_Http = null;
            m_Grpc = null;
            Sync = null;
        }
    }
}
