using System;

namespace Unity.Reflect.Source.Utils.Errors
{
    /// <summary>
    /// Built by the factory for LegacyVersionMismatch; the parameterless form keeps the default
    /// message.
    /// </summary>
    public class ReflectVersionException : ReflectException
    {
        public ReflectVersionException(string message) : base(message) {}

        public ReflectVersionException(ReflectError error) : base(error) {}

        public ReflectVersionException(string message, Exception innerException) : base(message, innerException) {}

        public ReflectVersionException() {}
    }
}
