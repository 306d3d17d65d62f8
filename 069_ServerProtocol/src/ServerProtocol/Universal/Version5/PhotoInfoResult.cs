/*
 * Result of a photo information request, sent in JSON as snake_case strings; numbers equal the
 * same codes in UniversalResult.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ServerProtocol.Universal.Version5
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum PhotoInfoResult
    {
        [EnumMember(Value = "ok")]
        Ok = 0,

        [EnumMember(Value = "access_denied")]
        AccessDenied = 1,

        [EnumMember(Value = "virtual_pair_failed")]
        VirtualPairFailed = 32,

        /// <summary>
        /// Codes 33 to 36 come in sequence; the string list_loading deserializes to the member
        /// LoadingList.
        /// </summary>
        [EnumMember(Value = "list_loading")]
        LoadingList = 33,

        [EnumMember(Value = "list_not_loaded")]
        ListNotLoaded = 34,

        [EnumMember(Value = "device_not_replied")]
        DeviceNotReplied = 35,

        [EnumMember(Value = "device_not_connected")]
        DeviceNotConnected = 36
    }
}
