// Stand-in for the cloud project server (not a real one): one public port, each connection relayed to gRPC (HTTP/2 preface) or HTTP.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace CloudServer
{
    sealed class ProtocolRelay : IDisposable
    {
        static readonly byte[] s_Http2Preface = Encoding.ASCII.GetBytes("PRI * HTTP/2.0\r\n\r\nSM\r\n\r\n");
        readonly TcpListener m_Listener;
        readonly int m_GrpcPort;
        readonly int m_HttpPort;
        readonly CancellationTokenSource m_Stop = new CancellationTokenSource();

        public ProtocolRelay(int port, int grpcPort, int httpPort)
        {
            m_GrpcPort = grpcPort;
            m_HttpPort = httpPort;
            m_Listener = new TcpListener(IPAddress.Loopback, port);
            m_Listener.Start();
            _ = AcceptLoop();
        }

        public int Port => ((IPEndPoint)m_Listener.LocalEndpoint).Port;

        async Task AcceptLoop()
        {
            while (!m_Stop.IsCancellationRequested)
            {
                try
                {
                    _ = Relay(await m_Listener.AcceptSocketAsync(m_Stop.Token));
                }
                catch (Exception) when (m_Stop.IsCancellationRequested)
                {
                    return;
                }
                catch (SocketException)
                {
                }
            }
        }

        async Task Relay(Socket client)
        {
            var target = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                client.NoDelay = target.NoDelay = true;
                var head = new byte[s_Http2Preface.Length];
                int count = 0;
                while (count < head.Length && head.AsSpan(0, count).SequenceEqual(s_Http2Preface.AsSpan(0, count)))
                {
                    int read = await client.ReceiveAsync(head.AsMemory(count), SocketFlags.None, m_Stop.Token);
                    if (read == 0)
                        return;
                    count += read;
                }
                bool isGrpc = head.AsSpan(0, count).SequenceEqual(s_Http2Preface);
                await target.ConnectAsync(IPAddress.Loopback, isGrpc ? m_GrpcPort : m_HttpPort, m_Stop.Token);
                using var clientStream = new NetworkStream(client, true);
                using var targetStream = new NetworkStream(target, true);
                await targetStream.WriteAsync(head.AsMemory(0, count), m_Stop.Token);
                await Task.WhenAll(Pump(clientStream, targetStream), Pump(targetStream, clientStream));
            }
            catch (Exception)
            {
            }
            finally
            {
                client.Dispose();
                target.Dispose();
            }
        }

        async Task Pump(NetworkStream from, NetworkStream to)
        {
            try
            {
                await from.CopyToAsync(to, m_Stop.Token);
                to.Socket.Shutdown(SocketShutdown.Send);
            }
            catch (Exception)
            {
                from.Dispose();
                to.Dispose();
            }
        }

        public void Dispose()
        {
            m_Stop.Cancel();
            m_Listener.Stop();
        }
    }
}
