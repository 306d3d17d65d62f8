using System;

namespace GarraTix
{
	/// <summary>
	/// The stages (trips, stops…) of a device's data: their descriptions and the stage table.
	/// </summary>
	public class StageArrays
	{
		public DevSwitchPrmStatusInfo[] stagesInfoArray;
		public Array[] stage;
	}
}
