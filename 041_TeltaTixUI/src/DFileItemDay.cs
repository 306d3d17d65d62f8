/*
 * Condenses one calculated driver day into grid values: the day's date, its distance, how long
 * each activity lasted and how many events it holds. Activity durations are grouped by type and
 * summed in seconds, then turned into nullable TimeSpans. An activity type that does not occur in
 * the day stays null rather than zero, so an empty cell and a zero duration look different.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tacho;

namespace TeltaTix.UI
{
    public class DFileItemDay
    {
        public DFileItemDay(CalculatedDriverActivityDay from)
        {
            From = from;

            // Uses the first event's timestamp when there are events, otherwise the day's own DT.
            DT = from.Items == null || !from.Items.Any() ? from.DT : from.Items.First().DT;
            // A distance of zero is stored as null, so no distance is shown for that day.
            DayDistance = from.DayDistance != 0 ? from.DayDistance : null;


            // Adds up seconds per activity type, e.g. two 30-minute driving blocks give 3600
            // seconds of driving. A null Items gives an empty set of totals, matching the check above.
            var statesTotal = from.Items == null ? new Dictionary<Tachograph.TA_ActivityType, double>() : from.Items.GroupBy(p => p.Activity).ToDictionary(p => p.Key, p => p.Sum(j=>j.Duration.TotalSeconds));

            // These four lookups pick out Availability, Break, Driving and Work, and any of them
            // missing from the day stays null.
            StateAvail = statesTotal.ContainsKey(Tachograph.TA_ActivityType.Availability) ? TimeSpan.FromSeconds(statesTotal[Tachograph.TA_ActivityType.Availability]) : null;
            StateRest = statesTotal.ContainsKey(Tachograph.TA_ActivityType.Break) ? TimeSpan.FromSeconds(statesTotal[Tachograph.TA_ActivityType.Break]) : null;
            StateDriving = statesTotal.ContainsKey(Tachograph.TA_ActivityType.Driving) ? TimeSpan.FromSeconds(statesTotal[Tachograph.TA_ActivityType.Driving]) : null;
            StateWork = statesTotal.ContainsKey(Tachograph.TA_ActivityType.Work) ? TimeSpan.FromSeconds(statesTotal[Tachograph.TA_ActivityType.Work]) : null;
            // Sums every group in statesTotal, not only the four above; 3600 s driving plus 1800 s
            // work gives 1 h 30 min. A day without events gets null.
            StateTotal = statesTotal.Any() ? TimeSpan.FromSeconds(statesTotal.Values.Sum()) : null;

        }

        public DateTime DT { get; private set; }
        public int? DayDistance { get; private set; }

        public TimeSpan? StateAvail { get; private set; }
        public TimeSpan? StateRest { get; private set; }
        public TimeSpan? StateWork { get; private set; }
        public TimeSpan? StateDriving { get; private set; }
        public TimeSpan? StateTotal { get; private set; }

        /// <summary>
        /// Counts the raw events, giving 0 when Items is null.
        /// </summary>
        public int EventCount { get { return From.Items?.Length ?? 0; } }

        public CalculatedDriverActivityDay From;
    }
}
