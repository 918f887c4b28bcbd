using System;

namespace Unity.Reflect.Utils
{
    /// <summary>
    /// Transports chosen in the process environment, read again on each call.
    /// </summary>
    static class ProtocolConfiguration
    {
        /// <summary>
        /// Http when REFLECT_PUBLISHER_PROTOCOL is Http (any case), Grpc otherwise.
        /// </summary>
        public static Protocol GetPublisherProtocol() => GetProtocol("REFLECT_PUBLISHER_PROTOCOL");

        /// <summary>
        /// Http when REFLECT_VIEWER_PROTOCOL is Http (any case), Grpc otherwise.
        /// </summary>
        public static Protocol GetViewerProtocol() => GetProtocol("REFLECT_VIEWER_PROTOCOL");

        static Protocol GetProtocol(string variable)
        {
            return string.Equals(Environment.GetEnvironmentVariable(variable), nameof(Protocol.Http), StringComparison.OrdinalIgnoreCase) ? Protocol.Http : Protocol.Grpc;
        }
    }
}
