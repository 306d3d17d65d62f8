/*
 * JSON contract for license data whose base license also carries web hosts and a repeating time
 * slot, with InSlot checking the current UTC time against that slot.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using ServerProtocol.Universal.Version5.Converters;

namespace ServerProtocol.Universal
{
    public class ServerLicenseData
    {
        [JsonProperty("base_license")]
        public ExtBaseLicense BaseLicense { get; set; }

        [JsonProperty("device_list_licenses")]
        public List<DevicesLicense> DevicesLicenses { get; set; }
    }

    public class ExtBaseLicense: BaseLicense
    {
        [JsonProperty("web_hosts")]
        public string WebHosts { get; set; }
        
        [JsonProperty("time_slot")]
        public TimeSlot TimeSlot { get; set; }
    }

    public class TimeSlot
    {
        [JsonProperty("start")]
        [JsonConverter(typeof(UnixDateTimeConverter))]
        public DateTime Start { get; set; }

        [JsonProperty("interval")]
        [JsonConverter(typeof(IntTimeSpanJsonConverter))]
        public TimeSpan Interval { get; set; }

        [JsonProperty("slot")]
        [JsonConverter(typeof(IntTimeSpanJsonConverter))]
        public TimeSpan Slot { get; set; }

        /// <summary>
        /// Counts whole intervals since Start, rounded down, to find the current period's start,
        /// then tests now against [periodStart, periodStart + Slot). For example, with Start 00:00,
        /// Interval 1 h, Slot 10 min and now 02:05, 7500/3600 floors to 2, so the period runs 02:00
        /// to 02:10 and the result is true.
        /// </summary>
        public bool InSlot()
        {
            var now = DateTime.UtcNow;
            var periodStart = Start.AddSeconds(Convert.ToInt64(Math.Floor((now - Start).TotalSeconds / Interval.TotalSeconds)) * Interval.TotalSeconds);
            var periodEnd = periodStart.Add(Slot);
            return periodStart <= now && now < periodEnd;
        }
    }
}
