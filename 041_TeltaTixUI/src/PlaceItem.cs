/*
 * Copies one TA_Place into display fields, turning its country and daily work period into text
 * while keeping time and odometer.
 */
using System;
using Tachograph;

namespace TeltaTix.UI
{
    public class PlaceItem
    {
        public DateTime? DT { get; set; }
        public string Location { get; set; }
        public string Event { get; set; }
        public int Odometer { get; set; }
        public PlaceItem(TA_Place p)
        {
            this.DT = p.DT;
            this.Location = p.Country.ToString();
            this.Event = p.DailyWorkPeriod.ToString();
            this.Odometer = p.Odometer;
        }
    }
}
