/*
 * Helpers for gRPC calls. They read the error-code trailer on an RpcException, add the model
 * version header to outgoing metadata, and wrap calls so that gRPC failures surface as Reflect or
 * authentication exceptions.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Security.Authentication;
using System.Threading.Tasks;
using Grpc.Core;
using Unity.Reflect.IO;
using Unity.Reflect.Source.Utils.Errors;

namespace Unity.Reflect.Utils
{
    static class ReflectGrpcUtils
    {
        public static TimeSpan DefaultKeepAliveInterval { get; } = TimeSpan.FromMinutes(5);

        public static class ErrorCodes
        {
            public const string NotCompliant = "RFCT0001";
            public const string VersionMismatch = "RFCT0002";
            public const string ClientDisconnect = "ClientDisconnect";
        }

        public static class TrailerNames
        {
            public const string ErrorCode = "errorcode";
            public const string ExceptionType = "exceptiontype";
        }

        public static bool IsComplianceError(this RpcException e)
        {
            return e.Trailers.Any(t => t.Key == TrailerNames.ErrorCode && t.Value == ErrorCodes.NotCompliant);
        }

        public static bool IsVersionError(this RpcException e)
        {
            return e.Trailers.Any(t => t.Key == TrailerNames.ErrorCode && t.Value == ErrorCodes.VersionMismatch);
        }

        public static bool IsExternalError(this RpcException e)
        {
            // A transient failure counts as external unless a trailer marks it as a client
            // disconnect.
            return GrpcUtils.IsTransientException(e) && !e.Trailers.Any(t => t.Key == TrailerNames.ErrorCode && t.Value == ErrorCodes.ClientDisconnect);
        }

        public static Metadata AddReflectModelVersionHeader(this Metadata metadata)
        {
            // It returns the same Metadata instance so the call can be chained when building call
            // headers.
            metadata.Add("X-ReflectModel-Version", ProtobufVersioning.Version.ToString());
            return metadata;
        }

        public static async Task<T> GrpcCall<T>(Func<Task<T>> action)
        {
            try
            {
                // ConfigureAwait(false) avoids resuming on the caller's context. Exceptions other
                // than RpcException pass through unwrapped.
                return await action().ConfigureAwait(false);
            }
            catch (RpcException e)
            {
                // The order matters here. A compliance trailer wins over the status code, and an
                // Unauthenticated status becomes an AuthenticationException. Every other
                // RpcException, version mismatches included, becomes a ConnectionException.
                if (IsComplianceError(e))
                    throw new ComplianceException("A Reflect license is required to use this feature.", e);
                if (e.StatusCode == StatusCode.Unauthenticated)
                    throw new AuthenticationException("The access token is expired or invalid", e);
                throw new ConnectionException("Connection to cloud services failed", e);
            }
        }
    }
}
