/*
 * Extension helpers for the sync server client: they add login, password and product version
 * request headers, convert strings to and from Base64, and make names usable as file names.
 */
using System;
using System.Net;
using System.Text;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace ZennoDor.UI.SyncServer
{
    public static class HttpExtenders
    {
        public static void AddStandardHeaders(this WebClient client,string login, string pass)
        {
            // EscapeDataString percent-encodes the value, so "a b" becomes "a%20b".
            client.Headers.Add("login", Uri.EscapeDataString(login));
            client.Headers.Add("password", Uri.EscapeDataString(pass));
            client.Headers.Add("version", Application.ProductVersion);
        }

        public static string FromBase64(this string value)
        {
            // The decoded bytes are read as UTF-16 and converted to the system default code page;
            // characters missing from that page are lost.
            return Encoding.Default.GetString(
                Encoding.Convert(
        Encoding.Unicode, Encoding.Default, Convert.FromBase64String(value)));
        }
        public static string ToBase64(this string value)
        {
            // This reverses FromBase64: default-code-page bytes are converted to UTF-16 before
            // encoding.
            return Convert.ToBase64String(
                Encoding.Convert(
            Encoding.Default, Encoding.Unicode, Encoding.Default.GetBytes(value)));
        }

        public static string FilterInvalidChars(this string name)
        {
            if (string.IsNullOrEmpty(name))
                return name;

            // Asterisks and backslashes are replaced rather than removed, so "a:b*c" ends as "ab
            // c".
            name = name.Replace('*', ' ').Replace('\\', '_');

            char[] invalidChars = Path.GetInvalidFileNameChars()
                .Concat(Path.GetInvalidPathChars()).Distinct().ToArray();

            return new string(name.ToCharArray()
                .Where(c => !invalidChars.Contains(c)).ToArray());
        }
    }
}
