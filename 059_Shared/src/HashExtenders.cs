/*
 * Computes SHA1 digests with one lazily created hasher per thread: byte content yields a hex
 * string and text yields the raw digest bytes.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Shared
{
    public static class HashExtenders
    {
        [ThreadStatic]
        private static SHA1 sha1;

        public static string GetHash(this byte[] content)
        {
            if(content == null)
            {
                return String.Empty;
            }

            if(sha1 == null)
            { 
                sha1 = SHA1.Create();
            }

            return Formatters.ToHex(sha1.ComputeHash(content), 0, -1);
        }

        public static byte[] GetHash(this String plainPassword)
        {
            if(sha1 == null)
            { 
                sha1 = SHA1.Create();
            }

            // Null or empty text gives an empty array; other text passes through the Default code
            // page and is re-encoded as UTF-16 before hashing.
            return String.IsNullOrEmpty(plainPassword) ? new byte[0] : sha1.ComputeHash(Encoding.Convert(Encoding.Default, Encoding.Unicode, Encoding.Default.GetBytes(plainPassword)));
        }
    }
}
