using System;

namespace GarraTix
{
	/// <summary>
	/// The stages (trips, stops…) of a device's data: their descriptions and the stage table.
	/// </summary>
	public class StageArrays
	{
		public StatusStage[] stagesInfoArray;
		public Array[] stage;
		/// <summary>The trip the stages were taken from.</summary>
		public int tripIndex;
	}
}
