/*
 * Extension helpers for a WebClient-based sync client: header-name constants, attaching
 * credentials and a version header, base64 text encoding, building a URL from host, port and
 * command, and stripping file-name-illegal characters. AddStandardHeaders relies on ToBase64, so
 * login and password travel as base64 of their UTF-8 bytes, which FromBase64 reverses.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;


namespace ZennoDor.SyncServer
{
    public static class HttpExtenders
    {
        public const string HDR_LOGIN = "login";
        public const string HDR_PASS = "password";
        public const string HDR_VERSION = "X-Server-Version";
        public const string HDR_UID = "uid";
        public const string HDR_XML = "xml";
        public const string HDR_LANG = "lang";
        public const string HDR_MAPS = "maps";
        public const string HDR_DATA_OFFS = "X-DataOffset";
        public const string HDR_DATA_LENGTH = "X-DataLength";
        public const string HDR_FILE_LENGTH = "X-FileLength";
        public const string HDR_TZ_OFFSET = "X-TimeZone-Offset";
        public const string HDR_TZ_DAY_LIGHT_SAVING = "X-TimeZone-DaylightSaving";
        public const string HDR_TZ_ID= "X-TimeZone-ID";

        public const string HDR_SCHEMA_CAPTION = "schema-caption";

        public const string HDR_DROP_CARS = "drop-non-existing-cars";
        public const string HDR_DROP_GF = "drop-non-existing-geofences";

        public const string HDR_USER_LOGIN = "user-login";
        public const string HDR_USER_PASS = "user-pass";
        public const string HDR_USER_ROLE = "user-role";

        public const string HDR_SADDR = "setup-address";
        public const string HDR_SNAME = "setup-name";
        public const string HDR_SCONTACTS = "setup-contacts";

        public static void AddStandardHeaders(this WebClient client, string login, string pass)
        {
            // Login and password must be non-null, since ToBase64 passes them to
            // Encoding.Unicode.GetBytes, which throws on null.
            client.Headers.Add(HDR_LOGIN, login.ToBase64());
            client.Headers.Add(HDR_PASS, pass.ToBase64());
            client.Headers.Add(HDR_VERSION, "1.0");
        }

        public static string FromBase64(this string value)
        {
            // The decoded bytes are treated as UTF-8, converted to UTF-16 and read back, so input
            // that is not valid base64 throws FormatException.
            return Encoding.Unicode.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Unicode, Convert.FromBase64String(value)));
        }

        public static string ToBase64(this string value)
        {
            // The result is base64 of the UTF-8 bytes, for example "abc" gives "YWJj".
            return Convert.ToBase64String(Encoding.Convert(Encoding.Unicode, Encoding.UTF8, Encoding.Unicode.GetBytes(value)));
        }

        internal static string BuildUrl(this string host, int port, string command)
        {
            host = host.Trim();
            
            var httpProtoPref = Uri.UriSchemeHttp + Uri.SchemeDelimiter;
            var httpsProtoPref = Uri.UriSchemeHttps + Uri.SchemeDelimiter;
            var useHttps = port == 443;
            if (host.StartsWith(httpProtoPref))
            {
                host = host.Substring(httpProtoPref.Length);
            }
            else if (host.StartsWith(httpsProtoPref))
            {
                host = host.Substring(httpsProtoPref.Length);
                useHttps = true;
            }

            if (host.EndsWith("/") || host.EndsWith("\\"))
                host = host.TrimEnd('/', '\\');


            var i = host.IndexOf('/');
            // A slash at index 0 does not count as a path separator, so such a host skips this
            // branch.
            if (i > 0)
            {
                var hostPart = host.Substring(0, i);
                var commandPart = host.Substring(i + 1);

                if (commandPart.EndsWith("/"))
                    commandPart = commandPart.TrimEnd('/');
                    
                if(commandPart.EndsWith("\\"))
                    commandPart = commandPart.TrimEnd('\\');

                return string.Format(@"{4}{0}:{1}/{2}{3}", hostPart, port, commandPart, command, useHttps ? httpsProtoPref : httpProtoPref);
            }

            return string.Format(@"{3}{0}:{1}{2}", host, port, command, useHttps ? httpsProtoPref : httpProtoPref);
        }

        public static string FilterInvalidChars(this string name)
        {
            if (string.IsNullOrEmpty(name))
                return name;

            // '*' and backslash are replaced before the removal pass, so they survive as a space
            // and an underscore instead of being dropped.
            name = name.Replace('*', ' ');
            name = name.Replace('\\', '_');

            // Both platform sets are merged, and every listed character is removed outright.
            var invalidChars = Path.GetInvalidFileNameChars().Concat(Path.GetInvalidPathChars()).Distinct().ToArray();

            var res = new string(name.Where(ch => !invalidChars.Contains(ch)).ToArray());

            return res;
        }

    }

}
