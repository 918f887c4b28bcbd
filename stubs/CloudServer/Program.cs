// Stand-in for the cloud project server (not a real one): command line entry, runs until Ctrl+C or SIGTERM.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace CloudServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var options = new StandInOptions();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--settings" && i + 1 < args.Length)
                {
                    options.SettingsPath = args[++i];
                    continue;
                }
                if (i + 1 >= args.Length || !int.TryParse(args[i + 1], out int port) || port < 0 || port > 65535)
                    return Usage($"bad argument '{args[i]}'");
                switch (args[i++])
                {
                    case "--port": options.ProjectPort = port; break;
                    case "--sync-grpc-port": options.SyncGrpcPort = port; break;
                    case "--sync-http-port": options.SyncHttpPort = port; break;
                    case "--local-grpc-port": options.LocalGrpcPort = port; break;
                    case "--local-http-port": options.LocalHttpPort = port; break;
                    default: return Usage($"unknown option '{args[i - 1]}'");
                }
            }

            using var stopped = new ManualResetEventSlim();
            Console.CancelKeyPress += (_, e) =>
            {
                e.Cancel = true;
                stopped.Set();
            };
            using var sigterm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c =>
            {
                c.Cancel = true;
                stopped.Set();
            });

            using (var standIn = StandIn.Start(options))
            {
                Console.WriteLine($"Project server (gRPC and HTTP): {standIn.ProjectServerAddress}");
                Console.WriteLine($"Sync server gRPC: {standIn.Sync.GrpcAddress}");
                Console.WriteLine($"Sync server HTTP: {standIn.Sync.HttpAddress}");
                Console.WriteLine($"Local sync service info: {standIn.Sync.LocalInfoPath}");
                Console.WriteLine();
                foreach (var setting in standIn.EnvironmentSettings)
                    Console.WriteLine($"export {setting.Key}={setting.Value}");
                Console.WriteLine();
                foreach (var user in standIn.State.LoginUsers)
                    Console.WriteLine($"User {user.Name} <{user.Email}> ({user.Id}): token {user.Token}");
                Console.WriteLine();
                Console.WriteLine("Running; Ctrl+C or SIGTERM stops.");
                stopped.Wait();
            }
            return 0;
        }

        static int Usage(string problem)
        {
            Console.Error.WriteLine($"CloudServer: {problem}");
            Console.Error.WriteLine("Usage: CloudServer [--port N] [--sync-grpc-port N] [--sync-http-port N] [--local-grpc-port N] [--local-http-port N] [--settings users.json]");
            return 2;
        }
    }
}
