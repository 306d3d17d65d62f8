/*
 * A request that sends an integer status for a device, and its response, which returns the result
 * in the enum used by file responses.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ServerClient;
using ServerProtocol.Universal.Version5.Converters;

namespace ServerProtocol.Universal.Version5
{
    class DeviceSetRouteStatusRequest : DeviceId
    {
        [JsonProperty("status")]        
        public int Status { get; set; }
    }

    class DeviceSetRouteStatusResponse : DeviceId
    {
        [JsonProperty("result")]
        public DeviceFilesResponseResult Result { get; set; }
    }
}
