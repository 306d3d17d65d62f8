/*
 * Outcome codes for device access, serialized as EnumMember strings whose numbers match
 * ResultCode: 0, 4, 1, 32 and 7.
 */
using System.Runtime.Serialization;

namespace ServerProtocol.Universal
{
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum DeviceAccessResult
    {
        [EnumMember(Value = "ok")]
        Ok = 0,
        /// <summary>
        /// Alias with the same value 0 as Ok.
        /// </summary>
        Success = Ok,

        [EnumMember(Value = "object_not_defined")]
        ObjectNotDefined = 4,

        [EnumMember(Value = "access_denied")]
        AccessDenied = 1,

        [EnumMember(Value = "virtual_pair_failed")]
        VirtualPairFailed = 32,

        [EnumMember(Value = "not_processed")]
        NotProcessed = 7,
    }
}
