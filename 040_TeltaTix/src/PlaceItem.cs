/*
 * Copies one tachograph place record into a display item, turning its country and daily work
 * period values into text.
 */
using System;
using Tachograph;

namespace TeltaTix
{
    public class PlaceItem
    {
        public DateTime? DT { get; set; }
        public string Location { get; set; }
        public string Event { get; set; }
        public int Odometer { get; set; }


        internal PlaceItem(TA_Place place)
        {
            this.DT = place.DT;
            this.Location = place.Country.ToString();
            this.Event = place.DailyWorkPeriod.ToString();
            this.Odometer = place.Odometer;
        }
    }
}
