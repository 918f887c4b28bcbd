/*
 * String helpers for Base64 over UTF-8, a URL-friendly Base64 variant, and a text dump of a sync
 * model.
 */
using System;
using System.Text;
using Unity.Reflect.Model;
using Unity.Reflect.Internal;

namespace Unity.Reflect.Utils
{
    public static class StringUtils
    {
        public static string Base64Encode(this string plainText)
        {
            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }

        public static string Base64Decode(this string b64string)
        {
            var b64bytes = Convert.FromBase64String(b64string);
            return Encoding.UTF8.GetString(b64bytes);
        }

        public static string GetJson(ISyncModel model)
        {
            // The cast requires the model to implement ISyncModelInternal, or it throws
            // InvalidCastException. The returned text is whatever the data model's ToString
            // produces.
            var dataModel = ((ISyncModelInternal) model).ToData();
            return dataModel.ToString();
        }

        public static string UrlBase64Encode(this string plainText)
        {
            // Only '/' and '+' are swapped, for '_' and '-'. Trailing '=' padding is kept, and
            // UrlBase64Decode reverses the swap before decoding.
            return Base64Encode(plainText).Replace("/", "_").Replace("+", "-");
        }

        public static string UrlBase64Decode(this string b64string)
        {
            return Base64Decode(b64string.Replace('_', '/').Replace('-', '+'));
        }
    }
}
