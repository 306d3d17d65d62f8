/*
 * One reading: an ADC value, an optional voltage, and their ratio when voltage is known.
 */
namespace ZennoDor.UI.Modules.PropertiesRegistry
{
	public class TareGraphValue
	{
		public double AdcValue;

		public double? Voltage;

		public double? AdcVoltageRatio
		{
			get => null != Voltage
					? AdcValue / Voltage.Value
					: null;
		}
	}
}
