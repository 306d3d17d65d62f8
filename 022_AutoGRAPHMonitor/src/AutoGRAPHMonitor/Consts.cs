namespace AutoGRAPHMonitor
{
	/// <summary>
	/// Names the monitor uses: the speed parameter its speed check reads, and the description of its
	/// rule settings.
	/// </summary>
	internal static class Consts
	{
		/// <summary>The parameter holding the speed (the name the data handler gives it).</summary>
		internal const string _kTimeMS = "Speed";

		internal static class Prms
		{
			internal const string Rule_TypeComment = "Monitoring rules";
		}
	}

	/// <summary>
	/// Rule conditions named in message templates: Изменение is the one with a second value (a range).
	/// </summary>
	internal static class Условия
	{
		internal const int Изменение = (int)RuleType.Range;
	}
}
