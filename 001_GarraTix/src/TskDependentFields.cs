namespace GarraTix
{
	/// <summary>
	/// The fields an expression of a final (task) parameter reads besides the FinalFields it is given:
	/// the device's current location.
	/// </summary>
	public abstract class TskDependentFields : ExpressionBase
	{
		public Location Location;

		protected TskDependentFields(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
			: base(initInfo, prmInitInfo, translatedFields)
		{
		}
	}
}
