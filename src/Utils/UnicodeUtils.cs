/*
 * Cleans strings by encoding them to UTF-16 and decoding them back. The custom encoder fallback
 * replaces each character that cannot be encoded, such as an unpaired surrogate, with '?'.
 */
using System.Collections.Generic;
using System.Text;

namespace Unity.Reflect.Utils
{
    public static class UnicodeUtils
    {
        static readonly Encoding s_Encoding = InitializeEncoding();

        static Encoding InitializeEncoding()
        {
            // Decoding throws on invalid bytes instead of substituting characters.
            return Encoding.GetEncoding("utf-16", new UTF16EncoderFallback(), new DecoderExceptionFallback());
        }

        public static string SanitizeUnicodeString(string dirtyName)
        {
            // For example, "a" followed by a lone high surrogate is encoded with the surrogate
            // replaced, so the result reads "a?".
            var encodedName = s_Encoding.GetBytes(dirtyName);
            return s_Encoding.GetString(encodedName);
        }
    }

    class UTF16EncoderFallback : EncoderFallback
    {
        public override EncoderFallbackBuffer CreateFallbackBuffer() => new UTF16EncoderFallbackBuffer();

        /// <summary>
        /// Each fallback emits exactly one character.
        /// </summary>
        public override int MaxCharCount => 1;
    }

    class UTF16EncoderFallbackBuffer : EncoderFallbackBuffer
    {
        const char k_FallbackChar = '?';

        readonly List<char> m_Encoded = new List<char>();
        int m_NextIndex;

        /// <summary>
        /// Both overloads reset the buffer to a single '?', so a surrogate pair that cannot be
        /// encoded becomes one '?' rather than two.
        /// </summary>
        public override bool Fallback(char unknownChar, int index)
        {
            m_Encoded.Clear();
            m_Encoded.Add(k_FallbackChar);
            m_NextIndex = 0;
            return true;
        }

        public override bool Fallback(char charUnknownHigh, char charUnknownLow, int index)
        {
            m_Encoded.Clear();
            m_Encoded.Add(k_FallbackChar);
            m_NextIndex = 0;
            return true;
        }

        public override char GetNextChar()
        {
            if (m_NextIndex < m_Encoded.Count)
            {
                var ret = m_Encoded[m_NextIndex];
                m_NextIndex++;
                return ret;
            }

            // Returning '\0' tells the encoder that the fallback has no more characters.
            return '\0';
        }

        public override bool MovePrevious()
        {
            if (m_NextIndex > 0)
            {
                --m_NextIndex;
                return true;
            }

            return false;
        }

        public override int Remaining => m_Encoded.Count - m_NextIndex;

        public override void Reset()
        {
            m_Encoded.Clear();
            m_NextIndex = 0;
        }
    }
}
