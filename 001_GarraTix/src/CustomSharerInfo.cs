namespace GarraTix
{
	/// <summary>
	/// The item of a trip sharer that cut a trip: its caption, its place in the sharer's list, and whether the trips
	/// it cuts get tracks of the processed area.
	/// </summary>
	public class CustomSharerInfo
	{
		public string description;
		public int index;
		public bool createTracksForArea;

		public CustomSharerInfo(string description, int index)
		{
			this.description = description;
			this.index = index;
		}
	}
}
