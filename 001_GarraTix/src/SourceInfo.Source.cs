namespace GarraTix
{
	public partial class SourceInfo
	{
		/// <summary>The other is the same part (first entry and number of entries) of the same file, unchanged since (the data viewer reloads when one is not).</summary>
		public bool SourceEquals(SourceInfo other) => OnlineInfo.SameSources(new[] { this }, new[] { other }, true);
	}
}
