namespace GarraTix
{
	/// <summary>
	/// How the viewers player lays out the spans of several trips selectors: each on its own time
	/// line (All), or all on one line from the earliest start (Selected: every span gets the
	/// minimal start as its initDateTime, and the line runs to the latest end).
	/// </summary>
	public enum MultiTimeSpanMode
	{
		All,
		Selected,

		// the same under the names of 036's player ("by all views" / "by current view") and its provider
		AllRoses = All,
		PowerView = Selected,
		OneInitialDateTimeOfMinimal = Selected,
	}
}
