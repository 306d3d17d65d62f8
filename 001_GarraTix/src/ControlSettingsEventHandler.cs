namespace GarraTix
{
	public delegate void AGBarEventHandler(object sender, AGBarEventArgs e);

	public delegate void ControlSettingsEventHandler(object sender, ControlSettingsEventArgs e);

	public delegate void OnControlActivateEventHandler(object sender, OnControlActivateEventArgs e);

	public delegate void OnControlDeactivateEventHandler(object sender, System.EventArgs e);

	public delegate void OnControlPanelVisibleChangedEventHandler(object sender, System.EventArgs e);
}
