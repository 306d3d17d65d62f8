/*
 * Independent extension helpers for talking to the sync server: they add credential and version
 * headers to a WebClient, wrap strings in Base64, build a server URL from host, port and path, and
 * convert item names between the server's '/' form and paths under
 * GlobalSettings.commonDataFolder. They share no state other than reading GlobalSettings.
 */
using System;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.IO;

namespace ZennoDor.UI.SyncServer
{
    public static class HttpExtenders
    {
        public static void AddStandardHeaders(this WebClient client, string login, string pass)
        {
            // Login and password are percent-escaped, so characters that a header value cannot
            // carry are still sent.
            client.Headers.Add("login", Uri.EscapeDataString(login));
            client.Headers.Add("pass", Uri.EscapeDataString(pass));
            client.Headers.Add("inst-v", Application.ProductVersion);
        }

        public static string FromBase64(this string value)
        {
            // The decoded bytes are read as UTF-16 and converted to Encoding.Default, which
            // reverses ToBase64.
            return Encoding.Default.GetString(Encoding.Convert(Encoding.Unicode, Encoding.Default, Convert.FromBase64String(value)));
        }

        public static string ToBase64(this string value)
        {
            // The Base64 payload is the UTF-16 bytes of the text.
            return Convert.ToBase64String(Encoding.Convert(Encoding.Default, Encoding.Unicode, Encoding.Default.GetBytes(value)));
        }

        internal static string NormalizeServerUrl(this string host, int port, string path)
        {
            // Lowercasing lets the scheme checks match upper-case prefixes, but it also lowercases
            // any base path given with the host.
            host = host.ToLower();

            string cur_schemeWithDelim = Uri.UriSchemeHttp + Uri.SchemeDelimiter;
            string secure_schemeWithDelim = Uri.UriSchemeHttps + Uri.SchemeDelimiter;
            bool secure = port == 443;
            if (host.StartsWith(cur_schemeWithDelim)) host = host.Substring(cur_schemeWithDelim.Length);
            else if (host.StartsWith(secure_schemeWithDelim)) { host = host.Substring(secure_schemeWithDelim.Length); secure = true; }

            if (host.EndsWith("/") || host.EndsWith("\\")) host = host.TrimEnd('/', '\\');

            int ind_slash = host.IndexOf('/');
            // A slash at index 0 does not count as a base path, so that host takes the else branch
            // unchanged.
            if (ind_slash > 0)
            {
                string host_only = host.Substring(0, ind_slash);
                string path_only = host.Substring(ind_slash + 1);
                if (path_only.EndsWith("/")) path_only = path_only.TrimEnd('/');
                if (path_only.EndsWith("\\")) path_only = path_only.TrimEnd('\\');
                return string.Format("{4}{0}:{1}/{2}/{3}", host_only, port, path_only, path.TrimStart('/'), secure ? secure_schemeWithDelim : cur_schemeWithDelim);
            }
            else
            {
                return string.Format("{3}{0}:{1}/{2}", host, port, path.TrimStart('/'), secure ? secure_schemeWithDelim : cur_schemeWithDelim);
            }
        }

        public static string FilterInvalidChars(this string name)
        {
            if (string.IsNullOrEmpty(name)) return name;
            // '*' becomes a space and '\' becomes '_' before the filter, so they are kept as
            // something rather than dropped.
            name = name.Replace('*', ' ').Replace('\\', '_');
            // Any character invalid in either file names or paths is then removed.
            char[] except = Path.GetInvalidFileNameChars().Concat(Path.GetInvalidPathChars()).Distinct().ToArray();
            return new string(name.ToCharArray().Where(c => !except.Contains(c)).ToArray());
        }

        /// <summary>The place of a server item (its name, '/' between folders) in the program's data folder.</summary>
        public static string ToGlobalPath(this string itemUrl)
        {
            // The server's '/' separators are replaced with DSC before being joined to the data
            // folder.
            return Path.Combine(ZennoDor.Classes.GlobalSettings.commonDataFolder, itemUrl.Replace('/', ZennoDor.Classes.GlobalSettings.DSC));
        }

        /// <summary>A path in the program's data folder as the server names the item: relative, '/' between folders.</summary>
        public static string ToLocalPath(this string path)
        {
            string root = ZennoDor.Classes.GlobalSettings.commonDataFolder;
            // The root is matched ignoring case; a path outside the root keeps its full text and
            // only has its separators converted.
            if (path.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                path = path.Substring(root.Length);
            // Leading separators are trimmed so the result is relative.
            return path.TrimStart(ZennoDor.Classes.GlobalSettings.DSC, '/').Replace(ZennoDor.Classes.GlobalSettings.DSC, '/');
        }
    }
}
