namespace GarraTix.Constants
{
	/// <summary>The language keys of a caption's translations (StoreMultiCaption.TranslateTable).</summary>
	public static class Languages
	{
		public const string c_ZH = "ZH";
		public const string c_CS = "CS";
		public const string c_AZ = "AZ";
	}
}
