using System;

namespace Unity.Reflect.Source.Utils.Errors
{
    /// <summary>
    /// The factory builds this only for GenericUnknownApp; no HTTP status maps here.
    /// </summary>
    public class UnknownApplicationException : ReflectException
    {
        public UnknownApplicationException(string message) : base(message) {}

        public UnknownApplicationException(ReflectError error) : base(error) {}

        public UnknownApplicationException() : base("Unknown application") {}

        public UnknownApplicationException(string message, Exception innerException) : base(message, innerException) {}
    }
}
