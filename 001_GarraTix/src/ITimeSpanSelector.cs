using System;

namespace GarraTix
{
	/// <summary>
	/// A module that selects the period the viewers show, and the current time in it.
	/// </summary>
	public interface ITimeSpanSelector : IAutoGRAPHModule
	{
		ReportTimeSpan GetTimeSpan(IZennoDor shellProvider);

		void SetTimeSpan(IZennoDor shellProvider, ReportTimeSpan timeSpan);

		/// <summary>
		/// Moves the current time to the given offset in the selected period.
		/// </summary>
		void SetCurrentTimeSpan(TimeSpan offset, int fileID);
	}
}
