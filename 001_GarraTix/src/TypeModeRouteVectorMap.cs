namespace GarraTix
{
	/// <summary>What a route on a vector map is the best of: length or travel time.</summary>
	public enum TypeModeRouteVectorMap
	{
		Shortest,
		Fastest,
		// 019's map names them so
		RouteForWay = Shortest,
		RouteForTime = Fastest,
	}
}
