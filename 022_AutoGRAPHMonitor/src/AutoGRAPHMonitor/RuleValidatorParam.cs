using MsgPack.Serialization;

namespace AutoGRAPHMonitor
{
	/// <summary>
	/// An extra condition of a rule: a reading is checked only while another parameter's value meets
	/// Condition against Value.
	/// </summary>
	public class RuleValidatorParam
	{
		public bool Enabled { get; set; }
		public string Parameter { get; set; }
		public RuleType Condition { get; set; } = RuleType.Equal;
		public string ValueType { get; set; }

		[MessagePackRuntimeType]
		public object Value { get; set; }

		/// <summary>The check of Condition for the type of Value; null when there is none.</summary>
		[MessagePackIgnore]
		public ValidatorComparers.ComparerDelegate comparer => Value == null ? null : Condition.GetComparer(Value.GetType());
	}
}
