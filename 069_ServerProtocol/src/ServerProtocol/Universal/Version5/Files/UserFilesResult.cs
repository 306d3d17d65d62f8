/*
 * Result of a user-files operation, serialized through StringEnumConverter as the EnumMember
 * strings; each number equals the UniversalResult code with the same string.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ServerProtocol.Universal.Version5.Files
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum UserFilesResult
    {
        [EnumMember(Value = "ok")]
        Ok = 0,

        [EnumMember(Value = "user_not_found")]
        UserNotFound = 2,

        [EnumMember(Value = "object_not_defined")]
        ObjectNotDefined = 4,

        [EnumMember(Value = "already_exist")]
        AlreadyExist = 5,

        /// <summary>
        /// Declared after codes 2 to 5 yet numbered 1; member order does not affect the value or
        /// the JSON string.
        /// </summary>
        [EnumMember(Value = "access_denied")]
        AccessDenied = 1,

        [EnumMember(Value = "not_processed")]
        NotProcessed = 7,

        [EnumMember(Value = "virtual_pair_failed")]
        VirtualPairFailed = 32
    }
}
