/*
 * Named object carrying a list of device descriptions under the JSON key "devices".
 */
using Newtonsoft.Json;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Version5;
using System.Collections.Generic;

namespace ServerClient
{
    class DeviceListObject : MivotixNameBase
    {
        /// <summary>
        /// Not initialised; null until assigned or filled by deserialisation.
        /// </summary>
        private List<DeviceInfoBase> devices;

        public DeviceListObject()
        {
        }

        [JsonProperty(PropertyName = "devices")]
        public List<DeviceInfoBase> Devices
        {
            get { return this.devices; }
            set { this.devices = value; }
        }
    }
}
