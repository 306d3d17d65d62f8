/*
 * Declares the two event handler signatures used for bar events and control-settings events.
 */
namespace GarraTix
{
	public delegate void AGBarEventHandler(object sender, AGBarEventArgs e);

	public delegate void ControlSettingsEventHandler(object sender, ControlSettingsEventArgs e);
}
