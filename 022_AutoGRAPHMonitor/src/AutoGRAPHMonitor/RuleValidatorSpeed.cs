namespace AutoGRAPHMonitor
{
	/// <summary>
	/// An extra condition of a rule on the speed: readings are checked only while From &lt;= speed &lt; To.
	/// </summary>
	public class RuleValidatorSpeed
	{
		public bool Enabled { get; set; }
		public double From { get; set; }
		public double To { get; set; }
	}
}
