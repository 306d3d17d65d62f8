/*
 * Token request outcome with codes 0 and 15, matching UniversalResult's ok and failed.
 */
using System.Runtime.Serialization;

namespace ServerProtocol.Universal.Version5
{
    internal enum PersistentTokenResult
    {
        /// <summary>
        /// Success
        /// </summary>
        [EnumMember(Value = "ok")]
        Ok = 0,

        [EnumMember(Value = "failed")]
        Failed = 15
    }
}
