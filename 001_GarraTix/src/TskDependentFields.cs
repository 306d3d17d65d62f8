namespace GarraTix
{
	/// <summary>
	/// The fields an expression of a final (task) parameter reads besides the FinalFields it is given:
	/// the device's current location; on the entry fields, which 035's handler takes a final parameter's instance as.
	/// </summary>
	public abstract class TskDependentFields : CrdDependentFields
	{
		public Location Location;

		protected TskDependentFields(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
			: base(initInfo, prmInitInfo, translatedFields)
		{
		}
	}
}
