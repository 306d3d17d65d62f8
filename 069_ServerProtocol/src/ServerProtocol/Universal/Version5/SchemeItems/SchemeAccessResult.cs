/*
 * Result codes of scheme calls, written and read as their EnumMember strings through
 * StringEnumConverter. The numbers are explicit and out of declaration order.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ServerProtocol.Universal.Version5.SchemeItems
{
	[JsonConverter(typeof (StringEnumConverter))]
	public enum SchemeAccessResult
	{
		[EnumMember(Value = "ok")]
		Ok = 0,
		[EnumMember(Value = "no_changes")]
		NoChanges = 17,
		[EnumMember(Value = "in_transaction")]
		InTransaction = 18,
		[EnumMember(Value = "access_denied")]
		AccessDenied = 1,
		[EnumMember(Value = "not_found")]
		NotFound = 19,
		[EnumMember(Value = "file_not_found")]
		FileNotFound = 12,
		[EnumMember(Value = "revision_changed")]
		RevisionChanged = 20,
		[EnumMember(Value = "failed")]
		Failed = 15,
		[EnumMember(Value = "file_write_error")]
		WriteFileError = 21,
		[EnumMember(Value = "object_not_defined")]
		ObjectNotDefined = 4,
		[EnumMember(Value = "transaction_not_found")]
		TransactionNotFound = 22,
		[EnumMember(Value = "mismatch_guid")]
		MismatchGuid = 23,
		[EnumMember(Value = "wrong_revision")]
		WrongRevision = 24,
		// the names 036's scheme sync gives the same results
		Allow = Ok,
		Successful = Ok,
		/// <summary>
		/// Aliases share their targets' numbers: Denied is 20, so a check for Denied also matches a
		/// revision_changed reply, and a switch cannot list both as case labels.
		/// </summary>
		Denied = RevisionChanged,
		DeniedForEditing = AccessDenied,
		SomeProblem = Failed,
		SchemeIsProtected = InTransaction,
	}
}
