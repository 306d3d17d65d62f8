using System;
using System.Drawing;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// A colour condition of the track colouring, bound to its parameter's arrays: where the
	/// parameter's value compared with oper to value holds, the track takes color.
	/// </summary>
	internal class qk
	{
		public readonly DeviceParameter parameter;
		public readonly Array values;
		public readonly ReturnType type;
		public readonly BaseOperator valuesOperator;
		public readonly ArrayGetterAsDouble getter;
		public readonly ValueUpdateType[] updated;
		public readonly Color color;
		public readonly double value;
		public readonly Operator oper;

		public qk(DeviceParameter parameter, Array values, ReturnType type, BaseOperator valuesOperator,
			ArrayGetterAsDouble getter, ValueUpdateType[] updated, Color color, double value, Operator oper)
		{
			this.parameter = parameter;
			this.values = values;
			this.type = type;
			this.valuesOperator = valuesOperator;
			this.getter = getter;
			this.updated = updated;
			this.color = color;
			this.value = value;
			this.oper = oper;
		}
	}
}
