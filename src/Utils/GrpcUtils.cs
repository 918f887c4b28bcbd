using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using static Unity.Reflect.Utils.RetryPolicy;

namespace Unity.Reflect.Utils
{
    static class GrpcUtils
    {
        const string k_GrpcProxyVariable = "grpc_proxy";

        /// <summary>
        /// Thrown when a call failed with a transient error and its retry policy has no delay left,
        /// so the call is given up; the last failure is the inner exception.
        /// </summary>
        public class RpcAbandonedException : Exception
        {
            public RpcAbandonedException(RpcException innerException)
                : base("The call was abandoned after transient failures", innerException)
            {
            }
        }

        /// <summary>
        /// Channel to the address's host and port, secured with TLS when the scheme is https.
        /// </summary>
        public static Channel CreateChannel(Uri address)
        {
            var credentials = address.Scheme == Uri.UriSchemeHttps ? new SslCredentials() : ChannelCredentials.Insecure;
            return new Channel(address.Host, address.Port, credentials);
        }

        public static Metadata AddAuthorizationHeader(this Metadata metadata, string token)
        {
            metadata.Add("Authorization", $"Bearer {token}");
            return metadata;
        }

        /// <summary>
        /// Adds a W3C traceparent header with a new trace id, so the call can be followed through
        /// the services.
        /// </summary>
        public static Metadata AddTraceHeaders(this Metadata metadata)
        {
            metadata.Add("traceparent", NewTraceParent());
            return metadata;
        }

        /// <summary>
        /// A W3C traceparent value with a new trace id and parent id, shared by the gRPC and HTTP
        /// calls.
        /// </summary>
        internal static string NewTraceParent() => $"00-{Guid.NewGuid():N}-{Guid.NewGuid().ToString("N").Substring(16)}-01";

        /// <summary>
        /// True for failures that can pass when the call is made again: the service unreachable,
        /// deadline exceeded, the call aborted, or an internal transport error.
        /// </summary>
        public static bool IsTransientException(RpcException e)
        {
            switch (e.StatusCode)
            {
                case StatusCode.Unavailable:
                case StatusCode.DeadlineExceeded:
                case StatusCode.Aborted:
                case StatusCode.Internal:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Pings the server every keepAliveTime, even between calls, and drops the connection when
        /// a ping is not answered within keepAliveTimeout.
        /// </summary>
        public static IEnumerable<ChannelOption> BuildClientKeepAliveOptions(TimeSpan keepAliveTime, TimeSpan keepAliveTimeout)
        {
            return new[]
            {
                new ChannelOption("grpc.keepalive_time_ms", (int)keepAliveTime.TotalMilliseconds),
                new ChannelOption("grpc.keepalive_timeout_ms", (int)keepAliveTimeout.TotalMilliseconds),
                new ChannelOption("grpc.keepalive_permit_without_calls", 1),
                new ChannelOption("grpc.http2.max_pings_without_data", 0)
            };
        }

        /// <summary>
        /// Runs the call, and runs it again after each delay of the policy while it fails with a
        /// transient error; onRetry, if given, gets the retry number, the failure and the delay
        /// first. Other failures are rethrown as they are; a transient failure with no delay left
        /// is thrown as <see cref="RpcAbandonedException"/>.
        /// </summary>
        public static async Task<T> ExecuteAsync<T>(RetryDelayBuilder retryPolicy, Func<Task<T>> action, Action<int, RpcException, TimeSpan> onRetry, CancellationToken cancellationToken)
        {
            using (var delays = retryPolicy.Build().GetEnumerator())
            {
                for (var retry = 1; ; ++retry)
                {
                    try
                    {
                        return await action().ConfigureAwait(false);
                    }
                    catch (RpcException e) when (IsTransientException(e) && !cancellationToken.IsCancellationRequested)
                    {
                        if (!delays.MoveNext())
                            throw new RpcAbandonedException(e);

                        onRetry?.Invoke(retry, e, delays.Current);
                        await Task.Delay(delays.Current, cancellationToken).ConfigureAwait(false);
                    }
                }
            }
        }

        /// <summary>
        /// Makes gRPC resolve host names with the operating system's resolver. Takes effect only
        /// before the first channel is created.
        /// </summary>
        public static void InitDnsResolver()
        {
            Environment.SetEnvironmentVariable("GRPC_DNS_RESOLVER", "native");
        }

        /// <summary>
        /// gRPC does not use the system's web proxy by itself: this hands it the proxy the system
        /// gives for the cloud services, if any. A proxy already set for gRPC is kept unless
        /// overwrite is true.
        /// </summary>
        public static void SetupProxy(bool overwrite)
        {
            if (!overwrite && !string.IsNullOrEmpty(Environment.GetEnvironmentVariable(k_GrpcProxyVariable)))
                return;

            var target = new Uri(GenesisUtils.GetAddress(RegionUtils.GetProvider(), GenesisUtils.Service.Api));
            var proxy = WebRequest.GetSystemWebProxy()?.GetProxy(target);
            if (proxy != null && proxy != target)
            {
                Environment.SetEnvironmentVariable(k_GrpcProxyVariable, proxy.ToString());
            }
        }
    }
}
