/*
 * Helper for URL strings: removes a leading http or https scheme, matched case-insensitively.
 */
using System;
using GarraTix;


namespace Map.Extensions.Extenders
{
    public static class StringExtenders
    {
        private const string SCHEME_HTTP  = "http://";
        private const string SCHEME_HTTPS = "https://";

        public static string StripScheme( [CanBeNull] this string url )
        {
            return string.IsNullOrEmpty(url) ? ""
                : url.StartsWith(SCHEME_HTTP, true, System.Globalization.CultureInfo.InvariantCulture) ? url.Substring(SCHEME_HTTP.Length)
                : url.StartsWith(SCHEME_HTTPS, true, System.Globalization.CultureInfo.InvariantCulture) ? url.Substring(SCHEME_HTTPS.Length)
                : url;
        }
    }
}
