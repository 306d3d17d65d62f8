using System;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// Класс, хранящий информацию необходимую для создания параметра.
	/// </summary>
	sealed internal class DevPrmCreateInfo
	{
		public DeviceParameter parameter;
		public Type baseType;
		public Type parmType;

		/// <summary>
		/// Fields are stored as passed, with no check that parmType relates to baseType.
		/// </summary>
		public DevPrmCreateInfo (DeviceParameter parameter, Type baseType, Type parmType)
		{
			this.parameter = parameter;
			this.baseType = baseType;
			this.parmType = parmType;
		}
	}
}
