namespace GarraTix.Constants
{
	/// <summary>What the controls that show the handler's final values share.</summary>
	public static class Controls
	{
		/// <summary>
		/// Between a parameter's name and its additional value's kind in the keys of the final values (OnlineInfo.finalParams),
		/// as the element selectors read them ("Speed_Max").
		/// </summary>
		public const string fieldSeparator = "_";
	}
}
