/*
 * Pairs a server_id with the outcome of an operation on that server.
 */
using Newtonsoft.Json;

namespace ServerProtocol.Universal
{
	public interface ITransferServerResult : ITransferServerId
	{
		[JsonProperty("result")]
		TransferServerOperationResult Result { get; set; }
	}

	/// <summary>
	/// The numbers are explicit and out of declaration order; Ok 0, AccessDenied 1 and
	/// ObjectNotDefined 4 match SchemeAccessResult's numbers and strings.
	/// </summary>
	public enum TransferServerOperationResult
	{
		[System.Runtime.Serialization.EnumMember(Value = "ok")]
		Ok = 0,

		[System.Runtime.Serialization.EnumMember(Value = "access_denied")]
		AccessDenied = 1,

		[System.Runtime.Serialization.EnumMember(Value = "virtual_pair_failed")]
		VirtualPairFailed = 32,

		[System.Runtime.Serialization.EnumMember(Value = "object_not_defined")]
		ObjectNotDefined = 4,

		[System.Runtime.Serialization.EnumMember(Value = "not_processed")]
		NotProcessed = 7
	}
}
