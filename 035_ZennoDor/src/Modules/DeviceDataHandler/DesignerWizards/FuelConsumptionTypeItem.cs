/*
 * Pairs a display string with a FuelConsumptionType value, set together by the two-argument
 * constructor or separately through the properties.
 */
namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
	public class FuelConsumptionTypeItem
	{
		private string display;

		private FuelConsumptionType value;

		public string Display
		{
			get
			{
				return display;
			}
			set
			{
				display = value;
			}
		}

		public FuelConsumptionType Value
		{
			get
			{
				return this.value;
			}
			set
			{
				// The this qualifier is required because the setter's implicit value parameter
				// hides the field of the same name.
				this.value = value;
			}
		}

		public FuelConsumptionTypeItem()
		{
		}

		public FuelConsumptionTypeItem(string _Display, FuelConsumptionType _Value)
		{
			Display = _Display;
			Value = _Value;
		}
	}
}
