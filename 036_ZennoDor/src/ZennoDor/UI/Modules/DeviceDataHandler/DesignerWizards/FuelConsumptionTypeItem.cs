/*
 * Holds a display string paired with a FuelConsumptionType value; both properties read and write
 * their fields directly, without checks.
 */
using ZennoDor.Modules.DeviceDataHandler;


namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
	public class FuelConsumptionTypeItem
	{
		private string displayText;

		private FuelConsumptionType consumptionType;

		public string Display
		{
			get
			{
				return displayText;
			}
			set
			{
				displayText = value;
			}
		}

		public FuelConsumptionType Value
		{
			get
			{
				return consumptionType;
			}
			set
			{
				consumptionType = value;
			}
		}

		/// <summary>
		/// Leaves Display null and Value at its type's default until they are set.
		/// </summary>
		public FuelConsumptionTypeItem()
		{
		}

		/// <summary>
		/// Accepts any arguments, including a null display text.
		/// </summary>
		public FuelConsumptionTypeItem(string _Display, FuelConsumptionType _Value)
		{
			Display = _Display;
			Value = _Value;
		}
	}
}
