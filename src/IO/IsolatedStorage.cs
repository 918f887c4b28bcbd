/*
 * Reads, writes and deletes files in the per-user, per-assembly isolated store, with the text
 * methods converting to and from UTF-8 around the byte methods. Reads turn a wrapped
 * FileNotFoundException back into the plain exception, and deletes ignore security and
 * isolated-storage failures.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Security;
using System.Text;

namespace Unity.Reflect.IO
{
    internal static class IsolatedStorage
    {
        public static string ReadAllText(string fileName)
        {
            var bytes = ReadAllBytes(fileName);
            return Encoding.UTF8.GetString(bytes, 0, bytes.Length);
        }

        public static void WriteAllText(string fileName, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            WriteAllBytes(fileName, bytes);
        }

        /// <summary>
        /// Copies the whole stream into memory, so the returned array holds the full file. When a
        /// missing file is reported as an IsolatedStorageException wrapping FileNotFoundException,
        /// the inner exception is thrown instead, so callers can catch the usual type.
        /// </summary>
        public static byte[] ReadAllBytes(string fileName)
        {
            var isolatedStorageFile = IsolatedStorageFile.GetUserStoreForAssembly();
            try
            {
                using (var stream = isolatedStorageFile.OpenFile(fileName, FileMode.Open))
                {
                    using (var memoryStream = new MemoryStream())
                    {
                        stream.CopyTo(memoryStream);
                        return memoryStream.ToArray();
                    }
                }
            }
            catch (IsolatedStorageException e)
            {
                if (e.InnerException is FileNotFoundException)
                {
                    throw e.InnerException;
                }

                throw;
            }
        }

        public static void WriteAllBytes(string fileName, byte[] bytes)
        {
            var isolatedStorageFile = IsolatedStorageFile.GetUserStoreForAssembly();
            using (var stream = isolatedStorageFile.OpenFile(fileName, FileMode.OpenOrCreate))
            {
                using (var bw = new BinaryWriter(stream))
                {
                    // OpenOrCreate keeps any existing bytes, so the length is cut to zero first;
                    // without this a shorter payload would leave the tail of the old file behind.
                    stream.SetLength(0);
                    // Write(byte[]) writes the raw bytes with no length prefix, so ReadAllBytes
                    // gets back exactly this array.
                    bw.Write(bytes);
                }
            }
        }

        public static void RemoveFile(string fileName)
        {
            try
            {
                var isolatedStorageFile = IsolatedStorageFile.GetUserStoreForAssembly();
                isolatedStorageFile.DeleteFile(fileName);
            }
            catch (Exception e)
            {
                // Failures of these two types end the call quietly; any other exception
                // propagates.
                if (e is SecurityException || e is IsolatedStorageException)
                {
                    return;
                }
                throw;
            }
        }
    }
}
