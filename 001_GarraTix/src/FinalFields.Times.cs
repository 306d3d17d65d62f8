using System;

namespace GarraTix
{
	// The spans of the final fields that the graphs viewer shows: whether the records' times and coordinates are
	// known, the first coordinates' local time (as LastCrdDT is the last's) and the time the coordinates cover.
	public partial class FinalFields
	{
		public DateTime FirstCrdDT;

		/// <summary>The records have times (a first one, and a last one not before it).</summary>
		public bool IsTrueTime => FirstUDT != DateTime.MinValue && LastUDT >= FirstUDT;

		/// <summary>Some records have coordinates (a first one, and a last one not before it).</summary>
		public bool IsTrueCoords => FirstCrdUDT != DateTime.MinValue && LastCrdUDT >= FirstCrdUDT;

		/// <summary>The time from the first record with coordinates to the last (zero when none has them).</summary>
		public TimeSpan CrdTrackingTime => IsTrueCoords ? LastCrdUDT - FirstCrdUDT : TimeSpan.Zero;
	}
}
