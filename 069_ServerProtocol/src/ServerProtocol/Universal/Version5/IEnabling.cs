/*
 * Gives any record a settable enabled flag under the JSON key enabled.
 */
using Newtonsoft.Json;

namespace ServerProtocol.Universal.Version5
{
	public interface IEnabling
	{
		[JsonProperty("enabled")]
		bool Enabled { get; set; }
	}
}
