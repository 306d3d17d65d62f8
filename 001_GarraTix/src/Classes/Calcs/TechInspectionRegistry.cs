namespace GarraTix.Classes.Calcs.OperationField
{
	/// <summary>
	/// The names of the technical inspection counters' data set in reports and of its fields: the counter's id,
	/// name and unit, its current and reference values and its hysteresis.
	/// </summary>
	public static class TechInspectionRegistry
	{
		public const string CounterDataSet = "Counters";
		public const string CounterGuid = "CounterGuid";
		public const string CounterName = "CounterName";
		public const string CounterUM = "CounterUM";
		public const string CurrentValue = "CurrentValue";
		public const string ReferenceValue = "ReferenceValue";
		public const string HysteresisValue = "HysteresisValue";
	}
}
