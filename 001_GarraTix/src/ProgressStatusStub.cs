namespace GarraTix
{
	/// <summary>
	/// The progress status of work that has no status bar to report to (a store loaded or saved outside the program's
	/// window): it takes every value and shows none.
	/// </summary>
	public sealed class ProgressStatusStub : IProgressStatus
	{
		public string Text { set { } }

		public string OLEText { set { } }

		public int Max { set { } }

		public int Value { set { } }

		public bool OnlineVisible { set { } }

		public string OnlineText { set { } }

		public string OnlineHint { set { } }

		public int OnlinePosition { set { } }

		public int CacheMax { set { } }

		public int CacheValue { set { } }

		public string CacheText { set { } }

		public string CacheHint { set { } }

		public bool CacheVisible { set { } }

		public int CachePosition { set { } }
	}
}
