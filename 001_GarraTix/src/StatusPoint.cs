using System;

namespace GarraTix
{
	/// <summary>
	/// One stage of a status on the track: where its image stands, when the stage began and ended,
	/// its number among the stages and the caption rendered for it.
	/// </summary>
	public struct StatusPoint
	{
		public Coordinates coordinates;
		public DateTime start;
		public DateTime end;
		public int index;
		public string caption;
	}
}
