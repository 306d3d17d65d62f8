using System;
using System.Globalization;
using System.Text;
using DBLayer;
using Newtonsoft.Json;

namespace WebMapRSNET
{
    /// <summary>
    /// The service's log prefix and the language its rule templates are read in.
    /// </summary>
    internal static class Shared
    {
        internal const string LOG_SYSTEM = "WebMapRS";
        internal const string DEFAULT_LANGUAGE = MultiLangText.LangDefault;
    }

    internal static class RuleExtenders
    {
        /// <summary>
        /// The text with its {0}-style places filled.
        /// </summary>
        internal static string FormatWith(this string format, params object[] args) => string.Format(format, args);

        /// <summary>
        /// An absolute http(s) address.
        /// </summary>
        internal static bool IsValidUrl(this string s)
            => Uri.TryCreate(s, UriKind.Absolute, out var u) && (u.Scheme == Uri.UriSchemeHttp || u.Scheme == Uri.UriSchemeHttps);

        /// <summary>
        /// The content of a rule log row (MRuleLog.Content, PreviousData) as UTF-8 JSON.
        /// </summary>
        internal static byte[] Serialize(this MRuleLogContent content) => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(content));

        internal static byte[] Serialize(this MRuleLogPreviousData data) => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(data));
    }
}
