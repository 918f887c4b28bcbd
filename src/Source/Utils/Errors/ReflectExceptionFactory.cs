/*
 * Turns a ReflectError into the matching ReflectException subclass. A known Code picks the type
 * directly; otherwise the HTTP status decides, and a plain ReflectException is the last resort.
 */
using System.Net;

namespace Unity.Reflect.Source.Utils.Errors
{
    static class ReflectExceptionFactory
    {
        public static ReflectException Build(ReflectError error)
        {
            // Codes without a case here, such as GenericConflict, fall into the default branch and
            // are classified by status, just like Unknown.
            switch (error.ErrorCode)
            {
                case ReflectError.Code.LegacyNotCompliant: return new ComplianceException(error);
                case ReflectError.Code.LegacyVersionMismatch: return new ReflectVersionException(error);
                case ReflectError.Code.LicensingMaximumSeatReached: return new MaxSeatReachedException(error);
                case ReflectError.Code.LicensingNoSeat: return new NoSeatEntitlementException(error);
                case ReflectError.Code.LicensingNoEntitlementAvailable: return new NoEntitlementAvailableException(error);
                case ReflectError.Code.AuthUnauthorized: return new UnauthorizedException(error);
                case ReflectError.Code.AuthForbidden: return new ForbiddenException(error);
                case ReflectError.Code.SyncModelNotSupported: return new SyncModelNotSupportedException(error);
                case ReflectError.Code.ProjectAlreadyExists: return new ProjectAlreadyExistsException(error);
                case ReflectError.Code.GenericBadRequest: return new InvalidArgumentException(error);
                case ReflectError.Code.GenericNotFound: return new NotFoundException(error);
                case ReflectError.Code.GenericUnknownApp: return new UnknownApplicationException(error);
                case ReflectError.Code.GenericServerError: return new ServerException(error);
                case ReflectError.Code.Unknown:
                default:
                    // HasValue is also true for the default status of 0, which matches no case
                    // below and ends at the plain ReflectException.
                    if (error.HttpStatusCode.HasValue)
                    {
                        // The code is rewritten on the passed-in error before building, so the
                        // exception reports the derived code. For example, Unknown with status 404
                        // becomes GenericNotFound and yields a NotFoundException.
                        switch (error.HttpStatusCode.Value)
                        {
                            case HttpStatusCode.BadRequest:
                                error.ErrorCode = ReflectError.Code.GenericBadRequest;
                                return new InvalidArgumentException(error);
                            case HttpStatusCode.Unauthorized:
                                error.ErrorCode = ReflectError.Code.AuthUnauthorized;
                                return new UnauthorizedException(error);
                            case HttpStatusCode.Forbidden:
                                error.ErrorCode = ReflectError.Code.AuthForbidden;
                                return new ForbiddenException(error);
                            case HttpStatusCode.NotFound:
                                error.ErrorCode = ReflectError.Code.GenericNotFound;
                                return new NotFoundException(error);
                            case HttpStatusCode.InternalServerError:
                                error.ErrorCode = ReflectError.Code.GenericServerError;
                                return new ServerException(error);
                            // Other statuses, such as 409, keep the original code on the error.
                            default:
                                break;
                        }
                    }
                    // The exception is returned, not thrown; GetResponse throws what it receives.
                    return new ReflectException(error);
            }
        }
    }
}
