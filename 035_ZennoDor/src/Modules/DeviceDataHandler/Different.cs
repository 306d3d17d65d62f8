using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// A place where false positions are known to appear: a point that lands within skippedDist
	/// metres of skippedCoord while the last good point lies farther than unskippedDist metres
	/// from it is marked a teleportation.
	/// </summary>
	internal class Different
	{
		public Coordinates skippedCoord;
		public double skippedDist;
		public double unskippedDist;

		public Different(Coordinates skippedCoord, double skippedDist, double unskippedDist)
		{
			this.skippedCoord = skippedCoord;
			this.skippedDist = skippedDist;
			this.unskippedDist = unskippedDist;
		}
	}
}
