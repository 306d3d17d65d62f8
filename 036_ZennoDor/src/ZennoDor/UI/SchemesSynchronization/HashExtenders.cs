/*
 * Computes the SHA-1 digest of a byte array and returns it as a string, formatting each hash byte
 * in turn. A null array gives an empty string instead of an exception.
 */
using System.Security.Cryptography;
using System.Text;

namespace ZennoDor.UI.SchemesSynchronization
{
    public static class HashExtenders
    {
        public static string GetSha1Hash(this byte[] content)
        {
            if (content == null) return string.Empty;
            using(var sha1 = new SHA1Managed())
            {
                var hash = sha1.ComputeHash(content);
                // Two characters are reserved per hash byte.
                var str = new StringBuilder(hash.Length * 2);
                foreach (var by in hash)
                    str.Append(by.ToString(ResourceStrings.DecryptString("", 60391)));
                return str.ToString();
            }
        }
    }
}
