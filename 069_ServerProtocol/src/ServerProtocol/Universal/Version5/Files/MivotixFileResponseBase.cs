using Newtonsoft.Json;
using ServerProtocol.Structure;

namespace ServerProtocol.Universal.Version5.Files
{
	/// <summary>
	/// Base of the answers about a user's or group's files: the object and the result, as
	/// DeviceFileResponseBase is for a device.
	/// </summary>
	internal abstract class MivotixFileResponseBase 
		: MivotixObject
	{
		[JsonProperty("result")]
		public UserFilesResult Result { get; set; }
	}
}
