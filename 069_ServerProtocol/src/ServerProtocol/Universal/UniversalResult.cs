/*
 * Result codes of the universal protocol, each bound to a snake_case string that Newtonsoft.Json
 * reads and writes instead of the number. The integers are set explicitly, and the smaller
 * Version5 result enums reuse the same integers and strings, so casting a value between them keeps
 * the same code.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ServerProtocol.Universal
{
    /// <summary>
    /// With StringEnumConverter the EnumMember strings, not the integers, go into JSON; a string
    /// missing from this list fails to deserialize.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum UniversalResult
    {
        [EnumMember(Value = "ok")]
        Ok = 0,

        [EnumMember(Value = "access_denied")]
        AccessDenied = 1,

        [EnumMember(Value = "user_not_found")]
        UserNotFound = 2,

        [EnumMember(Value = "ou_not_found")]
        OuNotFound = 3,

        [EnumMember(Value = "object_not_defined")]
        ObjectNotDefined = 4,

        [EnumMember(Value = "already_exist")]
        AlreadyExist = 5,

        [EnumMember(Value = "wrong_data")]
        WrongData = 6,

        [EnumMember(Value = "not_processed")]
        NotProcessed = 7,

        [EnumMember(Value = "query_not_found")]
        QueryNotFound = 8,

        [EnumMember(Value = "disabled")]
        Disabled = 9,

        [EnumMember(Value = "no_files")]
        NoFiles = 10,

        [EnumMember(Value = "file_access_denied")]
        FileAccessDenied = 11,

        [EnumMember(Value = "file_not_found")]
        FileNotFound = 12,

        [EnumMember(Value = "file_too_small")]
        FileTooSmall = 13,

        [EnumMember(Value = "file_not_readed")]
        FileNotReaded = 14,

        [EnumMember(Value = "failed")]
        Failed = 15,

        [EnumMember(Value = "unsupported")]
        Unsupported = 16,

        [EnumMember(Value = "no_changes")]
        NoChanges = 17,

        [EnumMember(Value = "in_transaction")]
        InTransaction = 18,

        [EnumMember(Value = "not_found")]
        NotFound = 19,

        [EnumMember(Value = "revision_changed")]
        RevisionChanged = 20,

        /// <summary>
        /// The member name differs from its wire string file_write_error; JSON depends only on the
        /// string, so renaming the member is harmless but editing Value changes the protocol.
        /// </summary>
        [EnumMember(Value = "file_write_error")]
        WriteFileError = 21,

        [EnumMember(Value = "transaction_not_found")]
        TransactionNotFound = 22,

        [EnumMember(Value = "mismatch_guid")]
        MismatchGuid = 23,

        [EnumMember(Value = "wrong_revision")]
        WrongRevision = 24,

        [EnumMember(Value = "busy")]
        Busy = 25,

        [EnumMember(Value = "wrong_format")]
        WrongFormat = 26,

        [EnumMember(Value = "wrong_channel")]
        WrongChannel = 27,

        /// <summary>
        /// Sent and read as reject, not rejected.
        /// </summary>
        [EnumMember(Value = "reject")]
        Rejected = 28,

        [EnumMember(Value = "locked")]
        Locked = 29,

        [EnumMember(Value = "do_not_reply")]
        NoReply = 30,

        /// <summary>
        /// Unknown is just code 31; the default value of this enum is Ok, since Ok is 0.
        /// </summary>
        [EnumMember(Value = "unknown")]
        Unknown = 31,

        [EnumMember(Value = "virtual_pair_failed")]
        VirtualPairFailed = 32,

        /// <summary>
        /// Wire string list_loading, with the words in the opposite order to the member name.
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
