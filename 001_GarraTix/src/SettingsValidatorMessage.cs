namespace GarraTix
{
	/// <summary>
	/// One finding of a settings check: its level, its kind and the text shown to the user.
	/// </summary>
	public class SettingsValidatorMessage
	{
		public SettingsValidatorLevel svLevel;

		public ValidatorMessageType svType;

		public string message;

		public SettingsValidatorMessage(SettingsValidatorLevel svLevel, ValidatorMessageType svType, string message)
		{
			this.svLevel = svLevel;
			this.svType = svType;
			this.message = message;
		}

		public override string ToString() => message;
	}
}
