namespace AutoGRAPHMonitor
{
	/// <summary>
	/// How a rule's schedule is given: hours of each week day (Simple) or time ranges on chosen days
	/// (Custom).
	/// </summary>
	public enum RuleSettingScheduleMode
	{
		Simple = 0,
		Custom = 1,
	}
}
