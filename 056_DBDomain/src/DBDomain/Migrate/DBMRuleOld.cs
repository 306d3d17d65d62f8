/*
 * Holds one MRule row in its old shape, with the single-condition columns that
 * MigrateMRuleConditions reads through Dapper before it drops them.
 */
namespace DBDomain.Migrate
{
	using System;
	using DBLayer;

	[Obsolete]
	public class DBMRuleOld : BaseLoggableEntity
	{
		public string Parameter { get; set; }

		public MRuleParameterType ParameterType { get; set; }

		public MRuleType Condition { get; set; }

		public string Value { get; set; }

		public string ValueTo { get; set; }

		public string ValueType { get; set; }

		public string ValueToType { get; set; }
	}
}
