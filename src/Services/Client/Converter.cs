/*
 * Extension methods that map between service message types and the public API types. User and
 * license data are converted from the service into API types, and length units and axis inversion
 * are converted in both directions. Enum mappings fall back to a neutral value for any unlisted
 * member. The license mapping is the exception: it throws on an unknown type.
 */
using System;
using Grpc.Core;
using Unity.Reflect.ProjectServer.Services;
using Unity.Reflect.Services;
using Unity.Reflect.Model;

namespace Unity.Reflect.Services.Client
{
    static class Converter
    {
        /// <summary>
        /// A missing or empty logout URL becomes null, and a missing session expiry is treated as
        /// never expiring (DateTime.MaxValue); the license goes through the ToApi overload below.
        /// </summary>
        public static UnityUser ToApi(this UserInfo user, string accessToken)
        {
            var logoutUrl = string.IsNullOrEmpty(user.LogoutUrl) ? null : new Uri(user.LogoutUrl);
            var sessionExpiry = user.SessionExpiry?.ToDateTime() ?? DateTime.MaxValue;
            return new UnityUser(accessToken, user.Name, user.Id, logoutUrl, sessionExpiry) { License = ToApi(user.License) };
        }

        /// <summary>
        /// Returns null both for a null message and for LicenseType.None, so callers get no license
        /// object rather than an empty one; any type other than Trial or Paid throws
        /// NotSupportedException.
        /// </summary>
        public static LicenseInfo ToApi(this ProjectServer.Services.LicenseInfo data)
        {
            if (data == null || data.Type == LicenseType.None)
                return null;

            LicenseInfo.LicenseTypeOption type;
            switch (data.Type)
            {
                case LicenseType.Trial:
                    type = LicenseInfo.LicenseTypeOption.Trial;
                    break;
                case LicenseType.Paid:
                    type = LicenseInfo.LicenseTypeOption.Paid;
                    break;
                default:
                    throw new NotSupportedException();
            }
            return new LicenseInfo(data.Expiry.ToDateTime(), type);
        }

        /// <summary>
        /// Meters has no case and maps to UnitNone through the default, which matches ToApi below
        /// mapping UnitNone, or any unknown value, back to Meters.
        /// </summary>
        public static Services.UnitConversion ToGrpc(this LengthUnit lengthUnit)
        {
            switch (lengthUnit)
            {
                case LengthUnit.Feet:
                    return Services.UnitConversion.UnitFeetToMeter;
                case LengthUnit.Inches:
                    return Services.UnitConversion.UnitInchesToMeter;
                case LengthUnit.Custom:
                    return Services.UnitConversion.UnitCustom;
                default:
                    return Services.UnitConversion.UnitNone;
            }
        }

        public static LengthUnit ToApi(this Services.UnitConversion unitConversion)
        {
            switch (unitConversion)
            {
                case Services.UnitConversion.UnitFeetToMeter:
                    return LengthUnit.Feet;
                case Services.UnitConversion.UnitInchesToMeter:
                    return LengthUnit.Inches;
                case Services.UnitConversion.UnitCustom:
                    return LengthUnit.Custom;
                default:
                    return LengthUnit.Meters;
            }
        }

        /// <summary>
        /// Pairs with the ToApi overload below: FlipYZ and InvertZ map one to one, and every other
        /// value becomes the None member on either side.
        /// </summary>
        public static Services.AxisConversion ToGrpc(this AxisInversion axisInversion)
        {
            switch (axisInversion)
            {
                case AxisInversion.FlipYZ:
                    return Services.AxisConversion.AxisFlipYZ;
                case AxisInversion.InvertZ:
                    return Services.AxisConversion.AxisInvertZ;
                default:
                    return Services.AxisConversion.AxisNone;
            }
        }

        public static AxisInversion ToApi(this Services.AxisConversion axisConversion)
        {
            switch (axisConversion)
            {
                case Services.AxisConversion.AxisFlipYZ:
                    return AxisInversion.FlipYZ;
                case Services.AxisConversion.AxisInvertZ:
                    return AxisInversion.InvertZ;
                default:
                    return AxisInversion.None;
            }
        }
    }
}
