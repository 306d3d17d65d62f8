namespace ZennoDor
{
	/// <summary>
	/// Pairs a display text with its language; both properties accept null unchecked.
	/// </summary>
	public sealed class LngItem
	{
		public string language
		{
			get;
			set;
		}

		public string value
		{
			get;
			set;
		}

		public LngItem()
		{
		}

		public LngItem(string language, string value)
		{
			this.language = language;
			this.value = value;
		}
	}
}
