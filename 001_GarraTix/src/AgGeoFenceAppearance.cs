namespace GarraTix
{
	/// <summary>
	/// The appearance a single geofence is given in its own settings (DeviceDataHandler's GFIndSettingsAppearance,
	/// the KML converters); the shared style of geofences is AgGeoFenceStyle.
	/// </summary>
	public class AgGeoFenceAppearance
	{
	}
}
