using System;
using System.Drawing;

namespace GarraTix
{
	/// <summary>
	/// A point of a trip's track: the time and coordinates of the record it comes from, its index
	/// among the records, the run and speed there, its marks, the track and cursor colour and
	/// cursor images, and the implements working (one bit each).
	/// </summary>
	public struct TrackPoint
	{
		public DateTime udt;
		public Coordinates coordinates;
		public int index;
		public double run;
		public double speed;
		public TrackPointAttrs attrs;
		public Color trackColor;
		public Color cursorColor;
		public int cursorImgs;
		public int implements;

		/// <summary>The time of the record (UTC), under the name 014's fields processing reads.</summary>
		public DateTime TimeStamp => udt;
	}
}
