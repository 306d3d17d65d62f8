namespace GarraTix
{
	// The corners of the box the trip's track lies in, as the graphs viewer names them (the handler builds them as
	// geomFrom and geomTo).
	public partial class TripInfo
	{
		public Coordinates minCoords => geomFrom;

		public Coordinates maxCoords => geomTo;
	}
}
