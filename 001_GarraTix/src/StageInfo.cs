namespace GarraTix
{
	/// <summary>
	/// A park found on the track: its first and last coordinate index, its centre and radius, and
	/// the indexes of the landing before it and the takeoff after it (-1 when there is none).
	/// </summary>
	public class StageInfo
	{
		public int firstIndex;
		public int lastIndex;
		public Coordinates centr;
		public double radius;
		public int prevLandingIndex = -1;
		public int nextTakeoffIndex = -1;

		public StageInfo(int firstIndex, int lastIndex, Coordinates centr, double radius)
		{
			this.firstIndex = firstIndex;
			this.lastIndex = lastIndex;
			this.centr = centr;
			this.radius = radius;
		}
	}
}
