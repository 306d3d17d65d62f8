namespace GarraTix
{
	/// <summary>
	/// How far a settings check goes: only the property values in force now, only long identifiers.
	/// </summary>
	public class SettingsValidatorParams
	{
		public bool OnlyActualPropValue { get; set; }

		public bool OnlyLongIdentifier { get; set; }
	}
}
