/*
 * Outcome codes for user operations, serialized as EnumMember strings with the same numbers as
 * ResultCode. They are declared out of numeric order: AccessDenied (1) follows AlreadyExist (5).
 */
using System.Runtime.Serialization;

namespace ServerClient
{
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    internal enum UserOperationResult
    {
        [EnumMember(Value = "ok")]
        Ok = 0,

        [EnumMember(Value = "user_not_found")]
        UserNotFound = 2,

        [EnumMember(Value = "object_not_defined")]
        ObjectNotDefined = 4,

        [EnumMember(Value = "already_exist")]
        AlreadyExist = 5,

        [EnumMember(Value = "access_denied")]
        AccessDenied = 1,

        [EnumMember(Value = "not_processed")]
        NotProcessed = 7,

        [EnumMember(Value = "virtual_pair_failed")]
        VirtualPairFailed = 32,
    }
}
