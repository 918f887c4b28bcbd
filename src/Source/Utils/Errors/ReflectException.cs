/*
 * Base exception that pairs the Exception message with a ReflectError so callers can branch on
 * ErrorCode. The error object itself stays private.
 */
using System;

namespace Unity.Reflect.Source.Utils.Errors
{
    public class ReflectException : Exception
    {
        /// <summary>
        /// The protected parameterless constructor relies on this default, which leaves the code
        /// Unknown and the message empty.
        /// </summary>
        ReflectError ReflectError { get; set; } = new ReflectError { ErrorCode = ReflectError.Code.Unknown };

        protected ReflectException()
        {
        }

        /// <summary>
        /// The base message is read from error.Message, so a null error throws before the body
        /// runs.
        /// </summary>
        public ReflectException(ReflectError error)
            : base(error.Message)
        {
            ReflectError = error;
        }

        protected ReflectException(string message)
            : base(message)
        {
            ReflectError = new ReflectError {ErrorCode = ReflectError.Code.Unknown, Message = message};
        }

        public ReflectException(string message, Exception innerException)
            : base(message, innerException)
        {
            ReflectError = new ReflectError {ErrorCode = ReflectError.Code.Unknown, Message = message};
        }

        public ReflectError.Code ErrorCode => ReflectError.ErrorCode;
    }
}
