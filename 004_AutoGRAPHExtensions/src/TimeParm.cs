/*
 * Read-only period with start SD, end ED and a time zone used for display. Validate throws
 * InvalidDataException when SD is after ED, shows both ends shifted by the zone's base UTC offset
 * with no daylight saving applied, and returns the instance for chaining.
 */
using GarraTix;
using System;
using System.Diagnostics;
using System.IO;


namespace AutoGRAPH.Extensions
{
	public class TimeParm
	{
		public readonly DateTime SD;
		public readonly DateTime ED;
		public readonly TimeZoneInfo TZInfo;

		[DebuggerStepThrough]
		public TimeParm(DateTime sd, DateTime ed, TimeZoneInfo tzinfo)
		{
			SD = sd;
			ED = ed;
			TZInfo = tzinfo;
		}

		[DebuggerStepThrough]
		public ReportTimeSpan ToReportTimeSpan() => new ReportTimeSpan(SD, ED);

		public override string ToString() => String.Format("{0:u}  -  {1:u} ({2})", SD, ED, TZInfo.BaseUtcOffset);

		public TimeParm Validate(string errMessage = null)
		{
			if (String.IsNullOrEmpty(errMessage))
				errMessage = "TimeParm: SD > ED ({0} > {1})";
			if (SD > ED)
				throw new InvalidDataException(String.Format(errMessage, (SD + TZInfo.BaseUtcOffset).ToString("dd.MM.yyyy HH:mm"), (ED + TZInfo.BaseUtcOffset).ToString("dd.MM.yyyy HH:mm")));
			return this;
		}

		/// <summary>
		/// Intersects the given period with this one: this 10:00–14:00 restricted to 08:00–12:00
		/// gives 10:00–12:00. Periods that do not overlap give SD after ED (10:00–12:00 restricted
		/// to 13:00–15:00 gives 13:00–12:00), which Validate rejects.
		/// </summary>
		public TimeParm RestrictTo(DateTime periodSD, DateTime periodED)
		{
			if (SD > periodSD)
				periodSD = SD;
			if (ED < periodED)
				periodED = ED;
			return new TimeParm(periodSD, periodED, TZInfo);
		}
	}
}
