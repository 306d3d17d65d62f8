namespace GarraTix
{
	/// <summary>How a route is found on a vector map.</summary>
	public class SettingsRouteVectorMap
	{
		public TypeModeRouteVectorMap typeModeRouteVectorMap;

		public bool IsEnabledOneNode { get; set; }
	}
}
