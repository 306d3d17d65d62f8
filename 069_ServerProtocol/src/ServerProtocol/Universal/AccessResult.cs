/*
 * Outcome codes for access requests, serialized as EnumMember strings. From 4 on, the numbers
 * differ from ResultCode: already_exist is 4 here and 5 there. Convert between the two enums by
 * string, not by number.
 */
using System.Runtime.Serialization;

namespace ServerProtocol.Universal
{
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum AccessResult
    {
        [EnumMember(Value = "ok")]
        Ok = 0,

        [EnumMember(Value = "access_denied")]
        AccessDenied = 1,

        [EnumMember(Value = "user_not_found")]
        UserNotFound = 2,

        [EnumMember(Value = "ou_not_found")]
        OuNotFound = 3,

        [EnumMember(Value = "already_exist")]
        AlreadyExist = 4,

        [EnumMember(Value = "wrong_data")]
        WrongData = 5,

        [EnumMember(Value = "not_processed")]
        NotProcessed = 6,
    }
}
