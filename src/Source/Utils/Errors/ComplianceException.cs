/*
 * Internal ReflectException for compliance failures. ReflectExceptionFactory builds it for
 * LegacyNotCompliant, and GrpcCall throws it when an RPC trailer reports non-compliance.
 */
using System;

namespace Unity.Reflect.Source.Utils.Errors
{
    class ComplianceException : ReflectException
    {
        public ComplianceException(string message) : base(message) {}

        public ComplianceException(ReflectError error) : base(error) {}

        public ComplianceException(string message, Exception innerException) : base(message, innerException) {}

        public ComplianceException() {}
    }
}
