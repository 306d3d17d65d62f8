/*
 * Carries a coordinate and timestamp for a stage start or end. The time is also exposed as
 * preformatted text, and the Ex variant adds separate date and time strings.
 */
using System;
using GarraTix;
using Newtonsoft.Json;

namespace Map.Extensions.Models
{
    public class MobileStagePoint
    {
        public double Lat { get; set; }

        public double Lng { get; set; }

        public DateTime DT { get; set; }

        /// <summary>
        /// A compact sortable form: year, month and day, a dash, then hour, minute and second, with
        /// no other separators.
        /// </summary>
        public string _DT => DT.ToString("yyyyMMdd-HHmmss");

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public MobileStagePoint()
        {
        }

        /// <summary>
        /// Copies latitude and longitude out of the coordinate; the point keeps no reference to it.
        /// </summary>
        internal MobileStagePoint(DateTime dt, Coordinates crd)
        {
            Lat = crd.latitude;
            Lng = crd.longitude;
            DT = dt;
        }
    }

    public class MobileStagePointEx : MobileStagePoint
    {
        public string D => DT.ToString("dd.MM.yyyy");

        public string T => DT.ToString("HH:mm:ss");

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public MobileStagePointEx()
        {
        }

        internal MobileStagePointEx(DateTime dt, Coordinates crd) : base(dt, crd)
        {
        }
    }
}
