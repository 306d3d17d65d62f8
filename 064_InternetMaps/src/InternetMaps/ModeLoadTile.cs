namespace InternetMaps
{
	/// <summary>Where map tiles are taken from: the tile cache alone, or the internet.</summary>
	public enum ModeLoadTile
	{
		Internet,
		Cache,
	}
}
