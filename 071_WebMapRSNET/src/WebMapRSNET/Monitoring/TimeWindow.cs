/*
 * Holds a fixed start and end time, caches both as dd.MM.yyyy HH:mm text, and converts the pair to
 * a ReportTimeSpan.
 */
using System;

namespace WebMapRSNET.Monitoring
{

	internal class TimeWindow
	{
		internal readonly DateTime SD, ED;
		internal readonly string SDText, EDText;

		internal TimeWindow( DateTime sd, DateTime ed )
		{
			SD = sd;
			ED = ed;

			SDText = SD.ToString( "dd.MM.yyyy HH:mm" );
			EDText = ED.ToString( "dd.MM.yyyy HH:mm" );
		}

		internal GarraTix.ReportTimeSpan ToReportTimeSpan()
		{
			return new GarraTix.ReportTimeSpan( SD, ED );
		}


		public override string ToString()
		{
			// A window of two and a half hours ends with "(02:30:00)", and a reversed window shows
			// a negative span.
			return $"{SDText} - {EDText} ({ED.Subtract( SD ).ToString()})";
		}
	}

}
