namespace GarraTix
{
	/// <summary>
	/// The unformatted value of a device parameter at a moment, with its name and type.
	/// </summary>
	public class MonitorParameterRawValue
	{
		public MonitorParameterRawValue(string name, ReturnType returnType, object value)
		{
			Name = name;
			Type = returnType;
			Value = value;
		}

		public string Name { get; }
		public ReturnType Type { get; }
		public object Value { get; }
	}
}
