/*
 * Outcome codes for file writes, serialized as EnumMember strings. The numbers 0, 11 and 21 match
 * the same codes in ResultCode.
 */
using System.Runtime.Serialization;

namespace ServerClient
{
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    internal enum FileWriteResult
    {
        [EnumMember(Value = "ok")]
        Ok = 0,

        [EnumMember(Value = "file_access_denied")]
        FileAccessDenied = 11,

        [EnumMember(Value = "file_write_error")]
        FileWriteError = 21,
    }
}
