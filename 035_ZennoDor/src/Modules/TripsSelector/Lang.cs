namespace ZennoDor.Modules.TripsSelector
{
	/// <summary>
	/// The codes of the languages a trip sharer's caption is given in besides the one it is written in
	/// (the keys of its caption's translation table, as the trip splitters write them).
	/// </summary>
	internal static class Lang
	{
		public const string zh = "zh";
		public const string cs = "cs";
		public const string az = "az";
	}
}
