/*
 * ReflectException for denied access, built for AuthForbidden or an HTTP 403 reply. The
 * parameterless constructor supplies a default message and leaves the code Unknown.
 */
using System;

namespace Unity.Reflect.Source.Utils.Errors
{
    public class ForbiddenException : ReflectException
    {
        public ForbiddenException() : base("Resource access forbidden")
        {
        }

        public ForbiddenException(ReflectError error) : base(error)
        {
        }

        public ForbiddenException(string msg) : base(msg)
        {
        }

        public ForbiddenException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
