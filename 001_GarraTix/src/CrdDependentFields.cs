using System;

namespace GarraTix
{
	/// <summary>
	/// The fields of one entry (fix) that an expression of a per-entry parameter reads; the handler sets them
	/// for each entry before ___Invoke.
	/// </summary>
	public abstract class CrdDependentFields : CrdIndependentFields
	{
		/// <summary>
		/// The longest time from the previous fix over which a fix still counts as seen (longer: the track is blind there, and
		/// its HDOP is read as 0). Only read, nothing sets it: it holds the default of the track's maximal duration, the bound
		/// by which DeviceDataHandler cuts the blind spans (TrackColoringSettings.trackMaxDuration, 15 min).
		/// </summary>
		public static TimeSpan _blindTimeSpan = TimeSpan.FromMinutes(15);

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
		// the geofences the entry is in (one a geofence level)
		public Guid GF1;
		public Guid GF2;
		public Guid GF3;
		public Guid GF4;
		/// <summary>The address found for the entry.</summary>
		public LocationAddr Address;
		/// <summary>copyFrom found values other than those the fields held.</summary>
		public bool anyChanges;

		protected CrdDependentFields(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
			: base(initInfo, prmInitInfo, translatedFields)
		{
		}

		/// <summary>Sets the address of the entry.</summary>
		public void setRecord(LocationAddr address)
		{
			Address = address;
		}

		/// <summary>Takes the entry's values from the other fields (those of the entry before), noting whether any differs.</summary>
		public void copyFrom(CrdIndependentFields other)
		{
			if (!(other is CrdDependentFields o)) return;
			anyChanges = DT != o.DT || Lat != o.Lat || Lon != o.Lon || Distance != o.Distance || PrevDist != o.PrevDist
				|| NextSpeed != o.NextSpeed || NextPSE != o.NextPSE || CrdReg != o.CrdReg || B != o.B || R != o.R || U != o.U
				|| TRaw != o.TRaw || Power != o.Power || Move != o.Move || Park != o.Park || Motion != o.Motion || S != o.S
				|| Inputs != o.Inputs || GF1 != o.GF1 || GF2 != o.GF2 || GF3 != o.GF3 || GF4 != o.GF4 || Address != o.Address;
			DT = o.DT;
			Lat = o.Lat;
			Lon = o.Lon;
			Distance = o.Distance;
			PrevDist = o.PrevDist;
			NextSpeed = o.NextSpeed;
			NextPSE = o.NextPSE;
			CrdReg = o.CrdReg;
			B = o.B;
			R = o.R;
			U = o.U;
			TRaw = o.TRaw;
			Power = o.Power;
			Move = o.Move;
			Park = o.Park;
			Motion = o.Motion;
			S = o.S;
			Inputs = o.Inputs;
			GF1 = o.GF1;
			GF2 = o.GF2;
			GF3 = o.GF3;
			GF4 = o.GF4;
			Address = o.Address;
		}
	}
}
