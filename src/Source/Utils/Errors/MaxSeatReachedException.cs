/*
 * ReflectException built for LicensingMaximumSeatReached. Without arguments it uses a default
 * message, and every constructor except the ReflectError one reports the code as Unknown.
 */
using System;

namespace Unity.Reflect.Source.Utils.Errors
{
    public class MaxSeatReachedException : ReflectException
    {
        public MaxSeatReachedException(string message) : base(message)
        {
        }

        public MaxSeatReachedException(ReflectError error) : base(error) {}

        public MaxSeatReachedException() : base("Maximum number of seats reached")
        {
        }

        public MaxSeatReachedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
