/*
 * Per-file status carried in JSON as snake_case strings, reusing UniversalResult's numbers and
 * strings 0 and 11 to 14.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ServerProtocol.Universal.Version5.Files
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum FileStatus
    {
        [EnumMember(Value = "ok")]
        Ok = 0,

        [EnumMember(Value = "file_not_found")]
        FileNotFound = 12,

        /// <summary>
        /// Listed after FileNotFound but numbered 11; the explicit values, not the order, fix each
        /// code.
        /// </summary>
        [EnumMember(Value = "file_access_denied")]
        FileAccessDenied = 11,

        [EnumMember(Value = "file_too_small")]
        FileTooSmall = 13,

        [EnumMember(Value = "file_not_readed")]
        FileNotReaded = 14
    }
}
