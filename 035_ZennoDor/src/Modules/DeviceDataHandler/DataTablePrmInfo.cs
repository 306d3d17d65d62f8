/*
 * Carries, in public fields, what building the exact-data table needs about a parameter: switch
 * and dynamic-status flags, input and output indices, an array getter, a format string and the on,
 * off and final status records. The constructor copies its arguments unchanged, and arrays by
 * reference.
 */
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// Временный класс, для информации, необходимой для построения таблицы точных данных.
	/// </summary>
	internal class DataTablePrmInfo
	{
		public bool isSwitchPrm;
		public bool hasDynamicStatuses;
		public int inputIndex;
		public int outputIndex;
		public ArrayGetter arrayGetter;
		public string customFormat;
		public DevSwitchPrmStatusInfo[] onStArray;
		public DevSwitchPrmStatusInfo[] offStArray;
		public DevSwitchPrmStatusInfo finalStatus;

		public DataTablePrmInfo (bool isSwitchPrm, bool hasDynamicStatuses, int inputIndex, int outputIndex,
			                     ArrayGetter arrayGetter, string format, 
			                     DevSwitchPrmStatusInfo[] onStArray, DevSwitchPrmStatusInfo[] offStArray,
			                     DevSwitchPrmStatusInfo finalStatus)
		{
			this.isSwitchPrm = isSwitchPrm;
			this.hasDynamicStatuses = hasDynamicStatuses;
			this.inputIndex = inputIndex;
			this.outputIndex = outputIndex;
			this.arrayGetter = arrayGetter;
			// The constructor's format argument is stored in customFormat; only the names differ,
			// and the value is kept as passed.
			this.customFormat = format;
			this.onStArray = onStArray;
			this.offStArray = offStArray;
			this.finalStatus = finalStatus;
		}
	}
}
