/*
 * Outcome codes for device-list requests. Newtonsoft.Json reads and writes them as the snake_case
 * EnumMember strings, not as numbers. Each number matches the ResultCode member with the same
 * string, e.g. list_loading is 33 in both.
 */
using System.Runtime.Serialization;

namespace ServerClient
{
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    internal enum DeviceListStatus
    {
        [EnumMember(Value = "ok")]
        Ok = 0,

        [EnumMember(Value = "access_denied")]
        AccessDenied = 1,

        [EnumMember(Value = "virtual_pair_failed")]
        VirtualPairFailed = 32,

        [EnumMember(Value = "list_loading")]
        ListLoading = 33,

        [EnumMember(Value = "list_not_loaded")]
        ListNotLoaded = 34,

        [EnumMember(Value = "device_not_replied")]
        DeviceNotReplied = 35,

        [EnumMember(Value = "device_not_connected")]
        DeviceNotConnected = 36,
    }
}
