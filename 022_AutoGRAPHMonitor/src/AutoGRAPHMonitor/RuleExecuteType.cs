namespace AutoGRAPHMonitor
{
	/// <summary>
	/// When a rule reports: on the value entering its condition (Start), leaving it (End) or both;
	/// the numbers are those the stored rules use. Periodic is the kind 023's module gives a device's
	/// item container (no rule stores it); ANY, EVENT and INTERVAL are 023's rule checker's names of
	/// Both, Start and End (its options sheet offers Start/End/Both for the same rule field).
	/// </summary>
	public enum RuleExecuteType
	{
		Start = 0,
		End = 1,
		Both = 2,
		Periodic = 3,
		ANY = Both,
		EVENT = Start,
		INTERVAL = End,
	}
}
