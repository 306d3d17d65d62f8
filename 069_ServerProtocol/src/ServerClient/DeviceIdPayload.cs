/*
 * Carries one integer device id, which Json.NET reads and writes under the JSON name "device_id"
 * rather than the property name.
 */
using Newtonsoft.Json;
using ServerProtocol.Universal;

namespace ServerClient
{
    internal class DeviceIdPayload
    {
        private int _id;

        public DeviceIdPayload(int id)
        {
            Id = id;
        }

        [JsonProperty("device_id")]
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
    }
}
