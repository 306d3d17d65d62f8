/*
 * Outcome of a file change, written to JSON as its EnumMember string; values 0, 11 and 21 mirror
 * UniversalResult.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ServerProtocol.Universal.Version5.Files
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum ChangeFileResult
    {
        [EnumMember(Value = "ok")]
        Ok = 0,

        [EnumMember(Value = "file_access_denied")]
        FileAccessDenied = 11,

        /// <summary>
        /// Member WriteFileError travels as file_write_error.
        /// </summary>
        [EnumMember(Value = "file_write_error")]
        WriteFileError = 21
    }
}
