using System;

namespace GarraTix
{
	/// <summary>
	/// A stage of a status parameter: the status it holds, the first and last record of the stage,
	/// its number among the stages (index, and absIndex over all of them), the status point it
	/// belongs to and the coordinates shown for it.
	/// </summary>
	public struct StatusStage
	{
		public int Status;

		public int startFileID;

		public int endFileID;

		public int index;

		public int absIndex;

		public int pointIndex;

		public Coordinates coordinates;

		// the times the stage starts and ends at, and its caption
		public DateTime startDateTime;
		public DateTime endDateTime;
		public string caption;

		/// <summary>The first record of the stage (its startFileID).</summary>
		public int startPos { get { return startFileID; } set { startFileID = value; } }

		/// <summary>The last record of the stage (its endFileID).</summary>
		public int endPos { get { return endFileID; } set { endFileID = value; } }
	}
}
