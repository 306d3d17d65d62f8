namespace GarraTix
{
	/// <summary>How a route is found on a vector map.</summary>
	public class SettingsRouteVectorMap
	{
		public TypeModeRouteVectorMap typeModeRouteVectorMap;

		public bool IsEnabledOneNode { get; set; }

		/// <summary>The settings the device data handler finds its routes with: the shortest route, as a new setting has.</summary>
		public static SettingsRouteVectorMap GetSettingsForNavigationMines()
		{
			return new SettingsRouteVectorMap { typeModeRouteVectorMap = TypeModeRouteVectorMap.Shortest };
		}
	}
}
