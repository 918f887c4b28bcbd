/*
 * ReflectException built for LicensingNoSeat. The parameterless constructor gives a default
 * message, and only the ReflectError constructor records a code other than Unknown.
 */
using System;

namespace Unity.Reflect.Source.Utils.Errors
{
    public class NoSeatEntitlementException : ReflectException
    {
        public NoSeatEntitlementException(string message) : base(message)
        {
        }

        public NoSeatEntitlementException(ReflectError error) : base(error) {}

        public NoSeatEntitlementException() : base("No floating seats entitlement")
        {
        }

        public NoSeatEntitlementException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
