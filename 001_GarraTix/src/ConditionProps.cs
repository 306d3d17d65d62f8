namespace GarraTix
{
	/// <summary>
	/// A condition on a device parameter: the parameter's name, the comparison and the value it is
	/// compared with.
	/// </summary>
	public class ConditionProps
	{
		public string parameter { get; set; }

		public Operator oper { get; set; }

		public double value { get; set; }

		public ConditionProps()
		{
		}

		public ConditionProps(ConditionProps source)
		{
			if (source == null)
				return;
			parameter = source.parameter;
			oper = source.oper;
			value = source.value;
		}
	}
}
