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
		// the text a list shows, under the name the lists' designers bind it by (017's parameter lists: DisplayMember "Text")
		public string Text { get => Display; set => Display = value; }

		public LookUpEditItem()
		{
		}

		public LookUpEditItem(object value, string display)
		{
			Value = value;
			Display = display;
		}

		/// <summary>An item with a tag of its own (a short code the list keeps beside the value).</summary>
		public LookUpEditItem(object value, string display, string tag) : this(value, display)
		{
			Tag = tag;
		}

		public string Tag { get; set; }

		/// <summary>The name of the item's image in the image collection of the menu that shows the list (the route types' images).</summary>
		public string Image { get; set; }

		public override string ToString()
		{
			return Display;
		}
	}
}
