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
		/// <summary>The expression read the fields.</summary>
		public bool read;
		// the processed-area state the trip expressions carry from one trip to the next
		public bool prevAreaInfoSetted;
		public bool prevOutOfMemory;
		public AreaInfo areaInfo;
		public Area deviceAreas;

		protected TripFields(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
			: base(initInfo, prmInitInfo, translatedFields)
		{
		}

		public void resetRead()
		{
			read = false;
		}
	}
}
