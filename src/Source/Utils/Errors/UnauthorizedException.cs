using System;

namespace Unity.Reflect.Source.Utils.Errors
{
    /// <summary>
    /// Built by the factory for AuthUnauthorized, or for HTTP 401 when the body gives no known
    /// code.
    /// </summary>
    public class UnauthorizedException : ReflectException
    {
        public UnauthorizedException() : base("Unauthorized access")
        {
        }

        public UnauthorizedException(ReflectError error) : base(error)
        {
        }

        public UnauthorizedException(string msg) : base(msg)
        {
        }

        public UnauthorizedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
