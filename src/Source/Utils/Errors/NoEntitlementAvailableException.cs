/*
 * ReflectException built for LicensingNoEntitlementAvailable. Without arguments it carries a
 * default message, and only a ReflectError passed in gives it a code other than Unknown.
 */
using System;

namespace Unity.Reflect.Source.Utils.Errors
{
    public class NoEntitlementAvailableException : ReflectException
    {
        public NoEntitlementAvailableException(string message) : base(message)
        {
        }

        public NoEntitlementAvailableException(ReflectError error) : base(error) {}

        public NoEntitlementAvailableException() : base("No entitlement available")
        {
        }

        public NoEntitlementAvailableException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
