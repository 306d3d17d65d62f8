using System;

namespace GarraTix
{
	/// <summary>
	/// A working unit of an implement: its name, working width, offset from the track and the
	/// sensor that tells when it works.
	/// </summary>
	public class Unit
	{
		public string Name { get; set; }
		public double Width { get; set; }
		public double Offset { get; set; }
		public string Sensor { get; set; }
		public bool IsTransparent { get; set; }
		public int TrackColor { get; set; }
	}
}
