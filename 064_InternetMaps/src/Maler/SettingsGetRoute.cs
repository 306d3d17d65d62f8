namespace Maler
{
	/// <summary>What a route is the best of: length or travel time.</summary>
	public enum TypeModeGetRoute
	{
		Shortest,
		Fastest,
		RouteForWay = Shortest,
		RouteForTime = Fastest,
	}

	/// <summary>How a route is found on the map.</summary>
	public class SettingsGetRoute
	{
		public TypeModeGetRoute typeModeGetRoute;

		public bool IsEnabledOneNode { get; set; }
	}
}
