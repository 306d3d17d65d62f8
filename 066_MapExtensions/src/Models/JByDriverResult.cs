/*
 * Turns driver activity totals, tachograph card records and vehicle history rows into
 * display-ready items, mostly with preformatted strings. JByCarItem sums a set of calculated
 * activities by status and hands the totals to JByDriverItem, so both item kinds share one
 * duration order: driving, other work, rest, availability, then driving plus other work. Card,
 * history and data-presence items turn dates into short date strings and derive day counts or
 * odometer differences.
 */
using GarraTix.Localization;
using DBLayer;
using Map.Extensions.Builders;
using System;
using System.Collections.Generic;
using System.Linq;
using Tacho;
using Tachograph;

namespace Map.Extensions.Models
{
	public class JByDriverResult
	{
		public string[] Summary { get; set; }
		public JByDriverItem[] Items { get; set; }
	}

	public abstract class JDDDBase
	{
		public string Name { get; set; }
		public double Distance { get; set; }
		public string[] StateDurations { get; set; }
	}

	public class JByDriverItem : JDDDBase
	{
		public string ID { get; set; }
		/// <summary>
		/// The dictionary must hold all four activity keys, or the indexer throws; the fifth string
		/// adds driving and other work, so 2h driving and 1h other work give 3h.
		/// </summary>
		public JByDriverItem(Dictionary<TA_ActivityType, TimeSpan> durations,
			CommonFields commonFields
		)
		{
			StateDurations = new string[] {
				durations[TA_ActivityType.Driving].ToCustomString(commonFields),
				durations[TA_ActivityType.OtherWork].ToCustomString(commonFields),
				durations[TA_ActivityType.Rest].ToCustomString(commonFields),
				durations[TA_ActivityType.Availability].ToCustomString(commonFields),
				TimeSpan.FromSeconds(durations[TA_ActivityType.Driving].TotalSeconds + durations[TA_ActivityType.OtherWork].TotalSeconds).ToCustomString(commonFields) };
		}

		public string Driver { get; set; }
		public string Vehicle { get; set; }
		public string Day { get; set; }
	}

	public class JByCarItem : JDDDBase
	{
		public int ID { get; set; }
		public string Vehicle { get; set; }
		public string Driver { get; set; }
		public string Day { get; set; }
		public JDriverItem[] Items { get; set; }

		public JByCarItem(string name,
			IEnumerable<CalculatedDriverActivityItem> from,
			CommonFields commonFields
		)
		{
			Name = name;
			// Builds a throwaway JByDriverItem only to reuse its five formatted durations, keeping
			// the same order as per-driver rows.
			StateDurations = new JByDriverItem(from.SumByStatus(), commonFields).StateDurations;
		}
	}

	public class JDriverItem : NameItemString
	{
		public JDriverItem(string from) : base(from, from)
		{ }
		public JDriverItem(string id, string name) : base(id, name)
		{ }
	}

	public class JCardInfoItem
	{
		public string ID { get; }
		public string Driver { get; }
		public string LastUpdated { get; }
		public int UntilReadDays { get; }

		public JCardInfoItem(DCardDriverItem p, TimeSpan UTCOffset, int readLimitDays)
		{
			Driver = p.DriverName;
			ID = p.CardID;
			var t = DateTime.UtcNow;
			// Only the displayed date is shifted by the offset; the day count below uses the raw
			// stored time against UTC now.
			LastUpdated = (p.LastUpdated + UTCOffset).ToShortDateString();
			// Days past the read deadline: now minus (last update plus the limit); read 10 days
			// ago with a 28-day limit gives -18, meaning 18 days remain, and the int cast drops
			// part days.
			UntilReadDays = (int)(t.Subtract(p.LastUpdated.AddDays(readLimitDays))).TotalDays;
       }
	}

	public class JCarHistoryItem
	{
		public string SD { get; }
		public string ED { get; }
		public string Driver { get; }
		public int O1 { get; }
		public int O2 { get; }
		public int Diff { get; }

		public JCarHistoryItem(DVehicleHistoryItem from)
		{
			SD = from.SD.ToShortDateString();
			ED = from.ED.ToShortDateString();
			Driver = from.DriverName ?? "";
			O1 = from.OdometerFrom;
			O2 = from.OdometerTo;
			// Distance for the period as end reading minus start reading, so 1200 and 1000 give
			// 200.
			Diff = from.OdometerTo - from.OdometerFrom;
		}
	}

	public class JCarDataPresencePeriodItem
	{
		public string SD { get; }
		public string ED { get; }
		public int Days { get; }
		public bool DataPresence { get; }

		public JCarDataPresencePeriodItem(DCardDataPresencePeriod from)
		{
			SD = from.SD.ToShortDateString();
			ED = from.ED.ToShortDateString();
			DataPresence = from.DataPresent;
			// ED minus SD is zero or positive when ED comes later, for example 5 Jan minus 1 Jan
			// gives 4.
			Days = (int)from.ED.Subtract(from.SD).TotalDays;
		}
	}
}
