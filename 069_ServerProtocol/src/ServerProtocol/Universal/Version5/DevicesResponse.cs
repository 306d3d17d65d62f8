/*
 * A response that adds a devices list to the fields of MivotixNameBase.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ServerProtocol.Universal.Version5
{
    class DevicesResponse : Structure.MivotixNameBase
    {
        [JsonProperty(PropertyName = "devices")]
        public List<DeviceInfoBase> Devices { get; set; }
    }
}
