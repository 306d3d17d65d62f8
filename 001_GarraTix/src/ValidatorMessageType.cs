namespace GarraTix
{
	/// <summary>
	/// What a settings-check message is about; ALL stands for every kind.
	/// </summary>
	public enum ValidatorMessageType
	{
		ALL,
		Error,
		Warning,
		Disruption,
		ModuleSettings,
		BackgroundImage,
		ForegroundImage,
		CHECK_VIOLATIONS,
		CHECK_CRDINDICATOR_OUTSTATUSES
	}
}
