namespace GarraTix
{
	// Whether the last coordinates are the cell network's (LBS), which 019's map takes as a position like the
	// satellites' (IsTrueCoords); no data reader in the code fills it.
	public partial class FinalFields
	{
		public bool IsTrueLBSCoords;
	}
}
