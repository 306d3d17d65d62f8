/*
 * Gives any record a settable owner name under the JSON key owner_name.
 */
using Newtonsoft.Json;

namespace ServerProtocol.Universal.Version5
{
	public interface IHasOwnerName
	{
		[JsonProperty("owner_name")]
		string OwnerName { get; set; }
	}
}
