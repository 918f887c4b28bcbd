/*
 * ReflectException for a cloud call that fails at the transport level. GrpcCall and GetResponse
 * throw it with the underlying exception as the inner exception.
 */
using System;

namespace Unity.Reflect.Source.Utils.Errors
{
    public class ConnectionException : ReflectException
    {
        public ConnectionException(ReflectError error) : base(error) { }

        public ConnectionException(string message, Exception innerException) : base(message, innerException) {}

        public ConnectionException(string message) : base(message) {}

        public ConnectionException() {}
    }
}
