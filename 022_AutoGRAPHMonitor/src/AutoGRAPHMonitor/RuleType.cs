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
		// 023's journal grid's names (its RuleExtenders numbers them as above: RT_LESS, RT_MORE, RT_RANGE)
		Less = LessThan,
		Greater = MoreThan,
		Changed = Range,
	}
}
