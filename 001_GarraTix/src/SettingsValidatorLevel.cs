namespace GarraTix
{
	/// <summary>
	/// How grave a settings-check message is (the callers name each level in two spellings).
	/// </summary>
	public enum SettingsValidatorLevel
	{
		Warning,
		Error,
		WARNING = Warning,
		ERROR = Error
	}
}
