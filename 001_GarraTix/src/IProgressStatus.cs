namespace GarraTix
{
	/// <summary>
	/// The progress shown in the program's status bar: the main bar (text, OLE text, maximum, value,
	/// shown or not while online) and the bar of the cache being built.
	/// </summary>
	public interface IProgressStatus
	{
		string Text { set; }

		string OLEText { set; }

		int Max { set; }

		int Value { set; }

		bool OnlineVisible { set; }

		// the online part's text, its hint and its progress position (036's shell sets them, its main window shows them)
		string OnlineText { set; }

		string OnlineHint { set; }

		int OnlinePosition { set; }

		int CacheMax { set; }

		int CacheValue { set; }

		string CacheText { set; }

		string CacheHint { set; }

		bool CacheVisible { set; }

		int CachePosition { set; }
	}

	/// <summary>
	/// Progress reports that do nothing when there is no status bar to report to.
	/// </summary>
	public static class ProgressStatusExtenders
	{
		public static void SafeMaximum(this IProgressStatus progressStatus, int maximum)
		{
			if (progressStatus != null)
				progressStatus.Max = maximum;
		}

		public static void SafeProgress(this IProgressStatus progressStatus, int value)
		{
			if (progressStatus != null)
				progressStatus.Value = value;
		}
	}
}
