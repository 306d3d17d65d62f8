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

		// The language and its text under the names the caption editor's grid binds (LanguageCode, Name).
		public string LanguageCode
		{
			get => language;
			set => language = value;
		}

		public string Name
		{
			get => value;
			set => this.value = value;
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
