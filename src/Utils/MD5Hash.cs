/*
 * Wraps a 16-byte MD5 digest as a value whose equality, hash code and lowercase hex text all come
 * from its bytes, and adds extension methods that hash strings, byte arrays, streams, protobuf
 * messages and files into it. Each hashing path ends in the byte-array or stream overload, which
 * runs MD5 and passes the 16-byte digest to the array constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using Google.Protobuf;
using System.Linq;

namespace Unity.Reflect.Utils
{
    /// <summary>
    /// cryptographically immutable hash
    /// </summary>
    public class MD5Hash
    {
        /// <summary>
        /// Filled once by a constructor, and never handed out directly, since ToByteArray returns a
        /// copy, so outside code cannot change the bytes.
        /// </summary>
        readonly byte[] m_Bytes = new byte[16];

        public MD5Hash(IEnumerable<byte> data)
        {
            // A null input becomes an empty array, so it fails the length check below like any
            // other wrong size.
            var dataArray = data?.ToArray() ?? Array.Empty<byte>();
            if (dataArray.Length != 16)
                throw new ArgumentException("Array size must be 16", nameof(data));

            dataArray.CopyTo(m_Bytes, 0);
        }

        public MD5Hash(string hex)
        {
            if (hex?.Length != 32)
                throw new ArgumentException("String length must be 32", nameof(hex));

            // Each pair of hex characters is parsed in base 16. For example, "0aff..." gives
            // m_Bytes[0] = 10 and m_Bytes[1] = 255. Both cases of hex digits parse, and any other
            // character makes Convert.ToByte throw.
            for (int i = 0; i < 16; i++)
            {
                string currentByte = hex.Substring(i * 2, 2);
                m_Bytes[i] = Convert.ToByte(currentByte, 16);
            }
        }

        public override bool Equals(object obj)
        {
            if (!(obj is MD5Hash other)) return false;
            return m_Bytes.SequenceEqual(other.m_Bytes);
        }

        // compiler generated from HashCode = data
        public override int GetHashCode()
        {
            // Computed from the bytes, as Equals compares them.
            return -1799801308 + StructuralComparisons.StructuralEqualityComparer.GetHashCode(m_Bytes);
        }

        // returns hex encoded lower case string
        public override string ToString()
        {
            // BitConverter yields text like "0A-FF-...". Removing the dashes and lowering the case
            // gives 32 characters, which the string constructor accepts back as the same hash.
            return BitConverter.ToString(m_Bytes).Replace("-", "").ToLowerInvariant();
        }

        public byte[] ToByteArray()
        {
            return m_Bytes.ToArray();
        }
    }

    /// <summary>
    /// Provides MD5 hashing.
    /// </summary>
    public static class HashingUtils
    {
        public static MD5Hash MD5Hash(this string value)
        {
            // UTF-8 keeps every character apart, and ASCII text keeps the bytes it had.
            return MD5Hash(System.Text.Encoding.UTF8.GetBytes(value));
        }

        public static MD5Hash MD5Hash(this byte[] value)
        {
            using (var md5 = MD5.Create())
                return new MD5Hash(md5.ComputeHash(value));
        }

        public static MD5Hash MD5Hash(this System.IO.Stream stream)
        {
            using (var md5 = MD5.Create())
                return new MD5Hash(md5.ComputeHash(stream));
        }

        internal static MD5Hash MD5Hash(this Google.Protobuf.IMessage message)
        {
            using var ms = new System.IO.MemoryStream();
            message.WriteTo(ms);
            // Rewinds after writing, so the stream overload hashes the serialized bytes from the
            // start.
            ms.Position = 0;
            return MD5Hash(ms);
        }

        internal static MD5Hash GetFileMD5Hash(string filePath)
        {
            using var fs = System.IO.File.OpenRead(filePath);
            return MD5Hash(fs);
        }
    }
}
