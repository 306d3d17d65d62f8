/*
 * Outcome codes for file-list requests, written to JSON as their EnumMember strings. The numbers
 * match ResultCode. Disabled (9) is declared after VirtualPairFailed (32), which has no effect
 * because names are serialized.
 */
using System.Runtime.Serialization;

namespace ServerClient
{
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    internal enum FileListResult
    {
        [EnumMember(Value = "ok")]
        Ok = 0,

        [EnumMember(Value = "access_denied")]
        AccessDenied = 1,

        [EnumMember(Value = "virtual_pair_failed")]
        VirtualPairFailed = 32,

        [EnumMember(Value = "disabled")]
        Disabled = 9,

        [EnumMember(Value = "no_files")]
        NoFiles = 10,
    }
}
