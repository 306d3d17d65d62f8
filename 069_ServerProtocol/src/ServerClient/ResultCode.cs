/*
 * The full set of result codes, numbered contiguously from 0 to 36, each with its JSON string.
 * Newtonsoft.Json's StringEnumConverter uses the EnumMember text, so renaming a member is harmless
 * but changing a Value breaks parsing. The narrower result enums reuse these numbers for the same
 * strings, e.g. file_not_found is 12 here and in FileReadResult.
 */
using System.Runtime.Serialization;

namespace ServerClient
{
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    internal enum ResultCode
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
        /// <summary>
        /// The wire text is file_not_readed, not the member name, and must stay exactly so.
        /// </summary>
        [EnumMember(Value = "file_not_readed")]
        FileNotReadable = 14,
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
        [EnumMember(Value = "file_write_error")]
        FileWriteError = 21,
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
        /// Rejected is written as reject, and NoReply below as do_not_reply.
        /// </summary>
        [EnumMember(Value = "reject")]
        Rejected = 28,
        [EnumMember(Value = "locked")]
        Locked = 29,
        [EnumMember(Value = "do_not_reply")]
        NoReply = 30,
        [EnumMember(Value = "unknown")]
        Unknown = 31,
        /// <summary>
        /// Codes 32 to 36 are the same numbers and strings that DeviceListStatus uses.
        /// </summary>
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
