namespace GarraTix
{
	/// <summary>
	/// The result of a module's check of its settings: whether they were changed (so what rests on
	/// them must be compiled again) and the settings to keep, which may be a new object.
	/// </summary>
	public class SettingsValidateResult
	{
		public bool needRecompile;
		public object settingsArray;

		public SettingsValidateResult(bool needRecompile, object settingsArray)
		{
			this.needRecompile = needRecompile;
			this.settingsArray = settingsArray;
		}
	}
}
