namespace AutoGRAPHMonitor
{
	/// <summary>
	/// When a rule reports: on the value entering its condition (Start), leaving it (End) or both;
	/// the numbers are those the stored rules use.
	/// </summary>
	public enum RuleExecuteType
	{
		Start = 0,
		End = 1,
		Both = 2,
	}
}
