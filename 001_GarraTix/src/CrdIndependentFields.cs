using System;

namespace GarraTix
{
	/// <summary>
	/// The fields of an entry that do not depend on its coordinates: the base of CrdDependentFields. The handler
	/// makes it as it is for a parameter filled straight from the device's data (no compiled expression), and
	/// records in DataType which of the data it filled.
	/// </summary>
	public class CrdIndependentFields : ExpressionBase
	{
		/// <summary>The data a parameter's fill wrote (none: invalid).</summary>
		[Flags]
		public enum DataType
		{
			invalid = 0,
			Location = 1 << 0,
			Temporary = 1 << 1,
			CrdPointByCrd = 1 << 2,
			CrdPointByCrdSystem = 1 << 3,
			RecalcUniqueCount = 1 << 4,
			Tachometer = 1 << 5,
			Inline0 = 1 << 6,
			In_0 = 1 << 7,
			GSENSOR_0 = 1 << 8,
			GSENSOR_3 = 1 << 9,
			FUEL_LUNA = 1 << 10,
			FUEL_48V = 1 << 11,
			PERM0 = 1 << 12,
			CAN2_TankVolumeContent = 1 << 13,
			AnalogInput1 = 1 << 14,
			AnalogInput2 = 1 << 15,
			AnalogInputs1Inverted = 1 << 16,
			iButtonCountry = 1 << 17,
		}

		public CrdIndependentFields(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
			: base(initInfo, prmInitInfo, translatedFields)
		{
		}

		// filled straight from the data, the record computes nothing of its own per entry
		public override object ___Result => null;

		public override void ___Invoke(Array array, int i, object parms)
		{
		}
	}
}
