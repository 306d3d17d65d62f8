using System;

namespace GarraTix
{
	/// <summary>
	/// The fields of one entry (fix) that an expression of a per-entry parameter reads; the handler sets them
	/// for each entry before ___Invoke.
	/// </summary>
	public abstract class CrdDependentFields : CrdIndependentFields
	{
		// time of the entry
		public DateTime DT;
		public double Lat;
		public double Lon;
		// distance covered up to the entry and from the previous entry (m)
		public double Distance;
		public double PrevDist;
		// speed to the next entry, and whether the next entry's position is valid
		public double NextSpeed;
		public bool NextPSE;
		// registration of coordinates (null where unknown)
		public bool? CrdReg;
		// status flags of the entry
		public bool B;
		public bool R;
		public bool U;
		public bool TRaw;
		public bool Power;
		public bool Move;
		public bool Park;
		public byte Motion;
		// signal level and discrete inputs
		public int S;
		public int Inputs;
		// the first geofence the entry is in
		public Guid GF1;

		protected CrdDependentFields(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
			: base(initInfo, prmInitInfo, translatedFields)
		{
		}
	}
}
