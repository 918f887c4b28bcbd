/*
 * ReflectException for rejected requests, built for GenericBadRequest or an HTTP 400 reply. Its
 * string constructors record the code as Unknown.
 */
using System;

namespace Unity.Reflect.Source.Utils.Errors
{
    public class InvalidArgumentException : ReflectException
    {
        public InvalidArgumentException() : base("Invalid argument") {}

        public InvalidArgumentException(ReflectError error) : base(error) {}

        public InvalidArgumentException(string msg) : base(msg) {}

        public InvalidArgumentException(string message, Exception innerException) : base(message, innerException) {}
    }
}
