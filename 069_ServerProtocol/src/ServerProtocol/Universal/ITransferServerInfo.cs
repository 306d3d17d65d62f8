/*
 * Describes a transfer server's address, port, format, status and redirect flag under the
 * snake_case JSON keys exchanged with the server.
 */
using Newtonsoft.Json;

namespace ServerProtocol.Universal
{
	public interface ITransferServerInfo
	{
		[JsonProperty("address")]
		string Address { get; set; }

		[JsonProperty("port")]
		int Port { get; set; }

		[JsonProperty("format")]
		int Format { get; set; }

		[JsonProperty("status")]
		TransferServerStatus Status { get; set; }

		[JsonProperty("redirect_all_devices")]
		bool RedirectAllDevices { get; set; }
	}
}
