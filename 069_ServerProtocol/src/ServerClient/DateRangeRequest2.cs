/*
 * Request body naming a device by serial number and an optional date window for the query.
 */
using Newtonsoft.Json;
using ServerProtocol.Universal.Version5;
using System;

namespace ServerClient
{
    class DateRangeRequest2 : DeviceId
    {
        private DateTime dateFrom;
        private DateTime dateTo;

        public DateRangeRequest2()
        {
        }

        /// <summary>
        /// DefaultValueHandling.Ignore leaves any bound that still holds default(DateTime) out of
        /// the JSON, so an unset bound is not sent at all.
        /// </summary>
        [JsonProperty("date_from", DefaultValueHandling = DefaultValueHandling.Ignore), JsonConverter(typeof(LocalIsoDateTimeConverter))]
        public DateTime DateFrom
        {
            get { return this.dateFrom; }
            set { this.dateFrom = value; }
        }

        [JsonProperty("date_to", DefaultValueHandling = DefaultValueHandling.Ignore), JsonConverter(typeof(LocalIsoDateTimeConverter))]
        public DateTime DateTo
        {
            get { return this.dateTo; }
            set { this.dateTo = value; }
        }
    }
}
