/*
 * Wraps a loaded tachograph file for display by copying its driver name, file date and card ID. It
 * also builds an activity range text from the card's daily records. The range runs from the first
 * to the last record that carries a date, in local time. Files with no dated records show the
 * caller's fallback text.
 */
using DataLoader;
using System;
using System.Linq;
using Tacho;
using Tachograph;

namespace TeltaTix.UI
{
    public class DFileInfo
    {
        public DFileInfo(Tachograph.DDDFile from, string noActivity)
        {
            From = from;

            DriverName = from.DriverName;
            FileDate = from.FileDate;
            CardID = from.CardID;

            // A missing activity block becomes an empty array, so the code falls through to the
            // fallback text.
            var processDay = from.CardDriverActivities != null ? from.CardDriverActivities.Items : new Tachograph.TA_CardActivityDailyRecord[0];

            // The range takes the first and last dated items in stored order, not the earliest and
            // latest dates.
            var displayDays = processDay.Where(p => p.Date.HasValue).ToArray();
            string activity;
            if (displayDays.Any())
            {
                var beginDay = displayDays.First().Date.Value.ToLocalTime();
                var endDay = displayDays.Last().Date.Value.ToLocalTime();
                activity = beginDay.ToString("yyyy-MM-dd") + " - " + endDay.ToString("yyyy-MM-dd");

            }
            else
                activity = noActivity;
            this.Activity = activity;

        }

        public string DriverName { get; private set; }
        public DateTime? FileDate { get; private set; }
        public string Activity { get; private set; }
        public string CardID { get; set; }

        /// <summary>
        /// Display label, for example driver "Smith" with card "123" gives "Smith (123)".
        /// </summary>
        public string Name { get { return DriverName + " (" + CardID + ")"; } }

        public Tachograph.DDDFile From;
    }
}
