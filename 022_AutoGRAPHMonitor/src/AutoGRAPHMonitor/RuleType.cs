namespace AutoGRAPHMonitor
{
	/// <summary>
	/// The condition of a rule on its parameter's value; the numbers are those RuleExtenders.RT_*
	/// and the stored rules use.
	/// </summary>
	public enum RuleType
	{
		LessThan = 0,
		Equal = 1,
		NotEqual = 2,
		MoreThan = 3,
		Range = 4,
		List = 5,
		NotList = 6,
	}
}
