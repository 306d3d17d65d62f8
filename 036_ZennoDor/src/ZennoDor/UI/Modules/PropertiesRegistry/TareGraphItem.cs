/*
 * Holds one timestamped tare reading and, once linked to the previous reading, the per-second
 * rates of change of its ADC value and ADC-to-voltage ratio.
 */
using System;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
	public class TareGraphItem
	{
		private TareGraphItem _prevItem;

		public DateTime DateTime { get; set; }

		public TareGraphValue Value { get; } = new TareGraphValue();

		public double DeltaAdc { get; private set; }

		public double? DeltaAdcVoltageRatio { get; private set; }

		public TareGraphItem PrevItem
		{
			get => _prevItem;
			set
			{
				_prevItem = value;
				if (_prevItem == null) {
					DeltaAdc = 0;
					DeltaAdcVoltageRatio = null;
					return;
				}

				// Rates are computed only here, so set DateTime and Value before PrevItem; e.g.
				// ADC 100 then 130 two seconds later gives DeltaAdc 15.
				var deltaTime = (DateTime - PrevItem.DateTime).TotalSeconds;

				DeltaAdc = (Value.AdcValue - _prevItem.Value.AdcValue) / deltaTime;

				double? voltageRatio = PrevItem.Value.AdcVoltageRatio;

				if (voltageRatio == null || Value.AdcVoltageRatio == null) {
					return;
				} else {
					DeltaAdcVoltageRatio = (Value.AdcVoltageRatio.Value - voltageRatio.Value) / deltaTime;
				}
			}
		}

		public double AdcValue => Value.AdcValue;

		public double? Voltage => Value.Voltage;

		public double? AdcVoltageRatio => Value.AdcVoltageRatio;
	}
}
