using System;

namespace GarraTix
{
	public partial class TareTable
	{
		/// <summary>The device input and period the table was last tared from by the taring form (null: tared by hand).</summary>
		public AutoTaringSettings AutoTaringSettings { get; set; }
	}

	/// <summary>What the taring form reads a table's points from: the device's input and the period (UTC) of its data.</summary>
	public class AutoTaringSettings
	{
		public DeviceInput DeviceInput { get; set; }
		public DateTime TaringPeriodStart { get; set; }
		public DateTime TaringPeriodEnd { get; set; }
	}

	/// <summary>
	/// A device input a calibration table can be tared from, as the taring form's calibrator reads it from the device's
	/// records: the fuel level sensors (the first four from the LLS records, the next four from the extended ones, whose
	/// sensor number is the value + 1), the counter, magneto, frequency and encoder inputs (frequencies), the two analog
	/// inputs and the six CAN values.
	/// </summary>
	public enum DeviceInput
	{
		LLS1, LLS2, LLS3, LLS4, LLS5, LLS6, LLS7, LLS8,
		Counter1, Counter2, Magneto1, Magneto2, Freq1, Freq2, Encoder1, Encoder2,
		ADC1, ADC2,
		CAN1, CAN2, CAN3, CAN4, CAN5, CAN6,
	}
}
