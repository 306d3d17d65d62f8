/*
 * Response carrying a device serial number and a raw integer status read from the "status" key.
 */
using Newtonsoft.Json;
using ServerProtocol.Universal.Version5;

namespace ServerClient
{
    class StatusResponse : DeviceId
    {
        private int status;

        public StatusResponse()
        {
        }

        [JsonProperty("status")]
        public int Status
        {
            get { return this.status; }
            set { this.status = value; }
        }
    }
}
