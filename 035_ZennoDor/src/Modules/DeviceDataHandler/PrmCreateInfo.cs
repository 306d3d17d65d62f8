using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// Структура для хранения параметров, необходимых для расчёта одного параметра.
	/// </summary>
	sealed internal class PrmCreateInfo
	{
		public DeviceParameter prm;
		public AddValueType type;
		public ChartType chartType;

		/// <summary>
		/// Only type is set here, so chartType keeps its default value; type defaults to the
		/// default AddValueType when omitted.
		/// </summary>
		public PrmCreateInfo (DeviceParameter prm, AddValueType type = default(AddValueType))
		{
			this.prm = prm;
			this.type = type;
		}

		/// <summary>
		/// Only chartType is set here, so type keeps its default AddValueType value.
		/// </summary>
		public PrmCreateInfo (DeviceParameter prm, ChartType chartType)
		{
			this.prm = prm;
			this.chartType = chartType;
		}
	}
}
