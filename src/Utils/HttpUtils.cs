using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Unity.Reflect.Source.Utils.Errors;
using static Unity.Reflect.Utils.RetryPolicy;

namespace Unity.Reflect.Utils
{
    static class HttpUtils
    {
        /// <summary>
        /// Adds the headers that the gRPC calls also carry: a W3C traceparent, the data model
        /// version and, when given, the application id.
        /// </summary>
        public static void AddReflectHeaders(this HttpRequestMessage request, string appId = null)
        {
            request.Headers.Add("traceparent", GrpcUtils.NewTraceParent());
            request.Headers.Add("X-ReflectModel-Version", ProtobufVersioning.Version.ToString());
            if (!string.IsNullOrEmpty(appId))
            {
                request.Headers.Add("X-Reflect-AppId", appId);
            }
        }

        /// <summary>
        /// Runs the request, and runs it again after each delay of the policy while it fails with a
        /// transient error: no connection, a timeout or a server error. onRetry, if given, gets the
        /// retry number, the failure and the delay first. The last failure is rethrown.
        /// </summary>
        public static async Task<T> ExecuteHttpAsync<T>(RetryDelayBuilder retryPolicy, Func<Task<T>> action, Action<int, Exception, TimeSpan> onRetry, CancellationToken cancellationToken)
        {
            using (var delays = retryPolicy.Build().GetEnumerator())
            {
                for (var retry = 1; ; ++retry)
                {
                    try
                    {
                        return await action().ConfigureAwait(false);
                    }
                    catch (Exception e) when (IsTransientException(e, cancellationToken) && delays.MoveNext())
                    {
                        onRetry?.Invoke(retry, e, delays.Current);
                        await Task.Delay(delays.Current, cancellationToken).ConfigureAwait(false);
                    }
                }
            }
        }

        static bool IsTransientException(Exception e, CancellationToken cancellationToken)
        {
            // A cancellation that the caller did not ask for is the HTTP client's timeout.
            return !cancellationToken.IsCancellationRequested &&
                (e is HttpRequestException || e is ConnectionException || e is ServerException || e is OperationCanceledException);
        }
    }
}
