/*
 * A request that names a device and a time window. Each bound goes through UtcDateTimeConverter
 * and is omitted while it still holds DateTime's default value.
 */
using System;
using Newtonsoft.Json;
using ServerProtocol.Universal.Version5.Converters;

namespace ServerProtocol.Universal.Version5
{
    class DevicePeriodRequest : DeviceId
    {
        [JsonProperty("date_from", DefaultValueHandling = DefaultValueHandling.Ignore)]
        [JsonConverter(typeof(UtcDateTimeConverter))]
        public DateTime DateFrom { get; set; }

        [JsonProperty("date_to", DefaultValueHandling = DefaultValueHandling.Ignore)]
        [JsonConverter(typeof(UtcDateTimeConverter))]
        public DateTime DateTo { get; set; }
    }
}
