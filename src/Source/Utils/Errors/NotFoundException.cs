/*
 * ReflectException built for GenericNotFound or an HTTP 404 reply. The parameterless constructor
 * supplies a default message.
 */
using System;

namespace Unity.Reflect.Source.Utils.Errors
{
    public class NotFoundException : ReflectException
    {
        public NotFoundException(string message) : base(message) {}

        public NotFoundException(ReflectError error) : base(error) {}

        public NotFoundException(string message, Exception innerException) : base(message, innerException) {}

        public NotFoundException() : base("Requested resource not found") {}
    }
}
