using System;

namespace GarraTix
{
	/// <summary>
	/// The fields of one end of a trip (or span) that a trip expression reads; ___Invoke is given the record of
	/// the other end and gives the difference or the value it needs.
	/// </summary>
	public abstract class TripFields : ExpressionBase
	{
		public DateTime UDT;
		// distance covered up to this end (m)
		public double Distance;
		public Location Location;

		protected TripFields(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
			: base(initInfo, prmInitInfo, translatedFields)
		{
		}
	}
}
