namespace GarraTix
{
	/// <summary>
	/// Raised by a control when the user changed a setting it keeps.
	/// </summary>
	public delegate void OnSettingsChangedDelegate();
}
