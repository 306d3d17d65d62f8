namespace GarraTix
{
	/// <summary>
	/// The result of a module's check of a settings object: whether it was changed (repaired) and the object to keep.
	/// </summary>
	public class SettingsValidateResult
	{
		public bool Changed;
		public object SettingsObject;

		public SettingsValidateResult(bool changed, object settingsObject)
		{
			Changed = changed;
			SettingsObject = settingsObject;
		}
	}
}
