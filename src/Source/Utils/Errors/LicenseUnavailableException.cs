/*
 * ReflectException for a missing license. Only the ReflectError constructor keeps a specific code,
 * and the others report Unknown.
 */
using System;

namespace Unity.Reflect.Source.Utils.Errors
{
    public class LicenseUnavailableException : ReflectException
    {
        public LicenseUnavailableException(string message) : base(message)
        {
        }

        public LicenseUnavailableException(ReflectError error) : base(error)
        {
        }

        public LicenseUnavailableException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public LicenseUnavailableException() {}
    }
}
