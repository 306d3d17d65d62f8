namespace GarraTix
{
	/// <summary>
	/// A trip sharer as the trips' table shows it: its caption, column width, colour and visibility, and the place
	/// of its column among the sharers.
	/// </summary>
	public class SharerInfo
	{
		public string description;
		public int width;
		public int color;
		public bool visible;
		public int creationIndex;

		public SharerInfo(string description, int width, int color, bool visible)
		{
			this.description = description;
			this.width = width;
			this.color = color;
			this.visible = visible;
		}

		/// <summary>
		/// Whether the other sharer would cut and show the trips as this one does.
		/// </summary>
		public bool SourceEquals(SharerInfo other)
		{
			return other != null && description == other.description && width == other.width && color == other.color && visible == other.visible;
		}
	}
}
