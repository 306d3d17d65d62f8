/*
 * Adds helpers that format a ReportTimeSpan for logs and cut a time range into hourly slices or
 * pieces of a set length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.Extenders;
using DBLayer;

namespace CacheDataStore
{
	static class Extenders {
		internal static string ToLogString(this ReportTimeSpan rts) =>
			$"{rts.startDateTime:s} - {rts.endDateTime:s}";

		/// <summary>
		/// The last slice can run past ed, e.g. 00:00–02:30 gives three slices ending at 03:00. An
		/// empty or reversed range gives an empty array.
		/// </summary>
		internal static ImplementTimeSpan[] ToHourlySlices(this DateTime sd, DateTime ed) {
			List<ImplementTimeSpan> hsl = new List<ImplementTimeSpan>();

			while(sd < ed) {
				hsl.Add(new ImplementTimeSpan(sd, sd.AddHours(1)));
				sd = sd.AddHours(1);
			}
			return hsl.ToArray();
		}

		/// <summary>
		/// Because this is an iterator, a non-positive maxPeriod throws only when enumeration
		/// starts. A 5 h span with 2 h pieces yields 0–2, 2–4 and 4–5; a 4 h span yields 0–2 and
		/// 2–4.
		/// </summary>
		static IEnumerable<ReportTimeSpan> SplitByPeriod(this ReportTimeSpan rts, TimeSpan maxPeriod) {
			if(maxPeriod <= TimeSpan.Zero) {
				throw new System.ArgumentException("ReportTimeSpan.SplitTo: Invalid value: " + maxPeriod, nameof(maxPeriod));
			}

			var (sd, ed) = (rts.startDateTime, rts.endDateTime);

			while(ed.Subtract(sd) > maxPeriod) {
				yield return new ReportTimeSpan(sd, sd.Add(maxPeriod));
				sd += maxPeriod;
			}

			if(ed.Subtract(sd) > TimeSpan.Zero)
				yield return new ReportTimeSpan(sd, ed);
		}
	}
}
