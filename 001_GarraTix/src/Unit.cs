using System.Drawing;

namespace GarraTix
{
	/// <summary>
	/// A working unit of an implement: its name, working width and offset from the track, the
	/// sensor that tells when it works, and how its track is drawn.
	/// </summary>
	public class Unit
	{
		public string Name { get; set; }
		public double Width { get; set; }
		public double Offset { get; set; }
		public string Sensor { get; set; }
		public bool IsTransparent { get; set; }
		public Color TrackColor { get; set; }
	}
}
