/*
 * Serializable error record carrying a message, a Code and an optional HTTP status. The Code
 * values are grouped in numeric ranges, so category checks are plain comparisons.
 */
using System;
using System.Net;

namespace Unity.Reflect.Source.Utils.Errors
{
    [Serializable]
    public class ReflectError
    {
        public enum Code
        {
            Unknown = 0,

            LegacyNotCompliant = 1,
            LegacyVersionMismatch = 2,

            // Licencing errors
            LicensingMaximumSeatReached = 100,
            LicensingNoSeat = 101,
            LicensingNoEntitlementAvailable = 102,

            // Auth errors < 300
            AuthUnauthorized = 200,
            AuthForbidden = 201,

            SyncModelNotSupported = 300,
            ProjectAlreadyExists = 400,

            // Generic REST errors
            GenericBadRequest = 500, // corresponds to HTTP status code 400
            GenericNotFound = 501, // corresponds to HTTP status code 404
            GenericConflict = 502,
            GenericUnknownApp = 503,
            GenericServerError = 504 // corresponds to HTTP status code 500
        }

        public string Message { get; set; } = "";
        public Code ErrorCode { get; set; }
        /// <summary>
        /// This defaults to status 0 rather than null, so HasValue is true unless null is set
        /// explicitly, and ReflectExceptionFactory then matches no status case.
        /// </summary>
        public HttpStatusCode? HttpStatusCode { get; set; } = (HttpStatusCode)0;

        /// <summary>
        /// The ranges are half-open: licensing is 100 to 199 and auth is 200 to 299. So
        /// AuthForbidden (201) counts as an auth error, and SyncModelNotSupported (300) counts as
        /// neither.
        /// </summary>
        public bool IsLicensingError => ErrorCode >= Code.LicensingMaximumSeatReached && ErrorCode < Code.AuthUnauthorized;
        public bool IsAuthError => ErrorCode >= Code.AuthUnauthorized && ErrorCode < Code.SyncModelNotSupported;
    }
}
