namespace GarraTix.UI
{
	/// <summary>
	/// An item of a context bar menu: its caption and whether a separator stands before it.
	/// </summary>
	public class AgContextBarItem
	{
		public string Caption { get; private set; }
		public bool BeginGroup { get; private set; }

		/// <summary>Whether the item can be clicked, and whether it is shown (both by default).</summary>
		public bool Enabled { get; set; } = true;
		public bool Visible { get; set; } = true;

		public AgContextBarItem(string caption, bool beginGroup)
		{
			Caption = caption;
			BeginGroup = beginGroup;
		}
	}
}
