namespace GarraTix
{
	/// <summary>
	/// An item of a lookup list: the value it stands for and the text shown for it. Lists of them
	/// marked [Translatable] have their texts translated.
	/// </summary>
	public class LookUpEditItem
	{
		public object Value { get; set; }
		public string Display { get; set; }

		public LookUpEditItem()
		{
		}

		public LookUpEditItem(object value, string display)
		{
			Value = value;
			Display = display;
		}

		public override string ToString()
		{
			return Display;
		}
	}
}
