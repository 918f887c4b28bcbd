using Grpc.Core;

namespace Unity.Reflect.Utils
{
    /// <summary>
    /// Adds authentication headers to the metadata of an outgoing gRPC call.
    /// </summary>
    delegate void AuthInterceptor(AuthInterceptorContext context, Metadata metadata);
}
