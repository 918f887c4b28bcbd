using System;

namespace Unity.Reflect.Source.Utils.Errors
{
    /// <summary>
    /// Built by the factory for GenericServerError, or for HTTP 500 without a known code.
    /// </summary>
    public class ServerException : ReflectException
    {
        public ServerException() : base("Unexpected server error") {}

        public ServerException(ReflectError error) : base(error) {}

        public ServerException(string msg) : base(msg) {}

        public ServerException(string message, Exception innerException) : base(message, innerException) {}
    }
}
