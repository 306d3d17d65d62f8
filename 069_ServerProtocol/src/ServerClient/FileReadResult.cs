/*
 * Outcome codes for file reads, serialized as EnumMember strings whose numbers match ResultCode.
 * The wire text for FileNotReadable is file_not_readed, and it must stay spelled that way to
 * parse.
 */
using System.Runtime.Serialization;

namespace ServerClient
{
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    internal enum FileReadResult
    {
        [EnumMember(Value = "ok")]
        Ok = 0,

        [EnumMember(Value = "file_not_found")]
        FileNotFound = 12,

        [EnumMember(Value = "file_access_denied")]
        FileAccessDenied = 11,

        [EnumMember(Value = "file_too_small")]
        FileTooSmall = 13,

        [EnumMember(Value = "file_not_readed")]
        FileNotReadable = 14,
    }
}
