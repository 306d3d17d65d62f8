using System;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// An image condition of the track, bound to its parameter's arrays: where the parameter's value
	/// compared with oper to value holds, the image imageIndex is shown. Without a parameter the
	/// condition is empty.
	/// </summary>
	internal class ql
	{
		public readonly DeviceParameter parameter;
		public readonly Array values;
		public readonly BaseOperator valuesOperator;
		public readonly ArrayGetterAsDouble getter;
		public readonly ValueUpdateType[] updated;
		public readonly int imageIndex;
		public readonly string value;
		public readonly string oper;

		public ql(DeviceParameter parameter, Array values, BaseOperator valuesOperator, ArrayGetterAsDouble getter,
			ValueUpdateType[] updated, int imageIndex, string value, string oper)
		{
			this.parameter = parameter;
			this.values = values;
			this.valuesOperator = valuesOperator;
			this.getter = getter;
			this.updated = updated;
			this.imageIndex = imageIndex;
			this.value = value;
			this.oper = oper;
		}
	}
}
