using System;

namespace Map.Extensions.Models
{
	/// <summary>
	/// A car's last point as the map client gets it: 058's PNT with the time (shifted by the UTC
	/// offset), course, speed and the current park or move duration (OtherExtenders.ToPNTExt).
	/// </summary>
	public class PNTExt : PNT
	{
		public DateTime DT { get; set; }
		public int Angle { get; set; }
		public double Speed { get; set; }
		public TimeSpan Duration { get; set; }

		public PNTExt() { }
		public PNTExt(double lat, double lng) : base(lat, lng) { }
	}
}
