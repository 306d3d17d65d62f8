/*
 * Ok (0) and Failed (15) carry the same numbers and strings as in ResultCode.
 */
using System.Runtime.Serialization;

namespace ServerClient
{
    internal enum OperationResult
    {
        [EnumMember(Value = "ok")]
        Ok = 0,

        [EnumMember(Value = "failed")]
        Failed = 15,
    }
}
