using System;

namespace GarraTix
{
	/// <summary>
	/// The fields every device's latest state has: when data and coordinates came last, and where the device is.
	/// </summary>
	public class FinalFields
	{
		public DateTime LastUDT;
		public DateTime LastCrdUDT;
		public DateTime LastDT;
		public Coordinates Coords = Coordinates.Empty;
	}
}
