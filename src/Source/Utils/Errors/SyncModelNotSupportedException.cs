using System;

namespace Unity.Reflect.Source.Utils.Errors
{
    /// <summary>
    /// Built by the factory for SyncModelNotSupported (300); no HTTP status alone selects it.
    /// </summary>
    public class SyncModelNotSupportedException : ReflectException
    {
        public SyncModelNotSupportedException(string message) : base(message)
        {
        }

        public SyncModelNotSupportedException(ReflectError error) : base(error) {}

        public SyncModelNotSupportedException() : base("Model not supported") {}

        public SyncModelNotSupportedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
