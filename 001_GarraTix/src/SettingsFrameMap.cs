namespace GarraTix
{
	public class SettingsFrameMap
	{
	}
}
