/*
 * Gives transfer-server records a shared integer id under the JSON key server_id.
 */
using Newtonsoft.Json;

namespace ServerProtocol.Universal
{
	public interface ITransferServerId
	{
		[JsonProperty("server_id")]
		int Id { get; set; }
	}
}
