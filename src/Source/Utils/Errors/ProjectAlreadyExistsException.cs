/*
 * Internal ReflectException that ReflectExceptionFactory builds for ProjectAlreadyExists. Its
 * parameterless constructor sets no message of its own.
 */
using System;

namespace Unity.Reflect.Source.Utils.Errors
{
    class ProjectAlreadyExistsException : ReflectException
    {
        public ProjectAlreadyExistsException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public ProjectAlreadyExistsException(ReflectError error) : base(error) {}

        public ProjectAlreadyExistsException() {}
        public ProjectAlreadyExistsException(string message) : base(message) {}
    }
}
