/*
 * A request that attaches a list of device descriptions to an object under devices; the caller's
 * list is stored as given.
 */
using Newtonsoft.Json;
using ServerProtocol.Structure;
using System.Collections.Generic;

namespace ServerProtocol.Universal.Version5
{
    class SetDevicesRequest : MivotixObject
    {
        [JsonProperty("devices")]
        public List<DeviceInfoBase> Devices { get; set; }

        public SetDevicesRequest(IMivotixObject mivotixObject, List<DeviceInfoBase> devices) : base(mivotixObject)
        {
            Devices = devices;
        }
    }
}
