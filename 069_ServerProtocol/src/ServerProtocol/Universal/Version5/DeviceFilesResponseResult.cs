/*
 * Result codes for a device-files response, serialized by Newtonsoft.Json as their snake_case
 * strings; numbers and strings match the same codes in UniversalResult.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ServerProtocol.Universal.Version5
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum DeviceFilesResponseResult
    {
        [EnumMember(Value = "ok")]
        Ok = 0,

        [EnumMember(Value = "access_denied")]
        AccessDenied = 1,

        /// <summary>
        /// Declared out of numeric order; the explicit values keep it at 32 regardless of position.
        /// </summary>
        [EnumMember(Value = "virtual_pair_failed")]
        VirtualPairFailed = 32,

        [EnumMember(Value = "disabled")]
        Disabled = 9,

        [EnumMember(Value = "no_files")]
        NoFiles = 10
    }
}
