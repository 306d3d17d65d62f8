/*
 * Exposes a device's serial number read-only, under the JSON key virtual_id.
 */
using Newtonsoft.Json;

namespace ServerProtocol.Universal.Version5
{
	public interface IDeviceId
	{
		[JsonProperty("virtual_id")]
		int SerialNumber { get; }
	}
}
