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

		// the same under the names 035's online track sheet uses (stored once, under the names above)
		[MsgPack.Serialization.MessagePackIgnore, Polenter.Serialization.ExcludeFromSerialization, Newtonsoft.Json.JsonIgnore]
		public string Parameter { get => parameter; set => parameter = value; }
		[MsgPack.Serialization.MessagePackIgnore, Polenter.Serialization.ExcludeFromSerialization, Newtonsoft.Json.JsonIgnore]
		public Operator Operator { get => oper; set => oper = value; }
		[MsgPack.Serialization.MessagePackIgnore, Polenter.Serialization.ExcludeFromSerialization, Newtonsoft.Json.JsonIgnore]
		public double Value { get => value; set => this.value = value; }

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
