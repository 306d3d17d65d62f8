using System;

namespace GarraTix.UI
{
	/// <summary>
	/// A button of a context bar menu: its caption, description and what a click on it does.
	/// </summary>
	public class AgContextBarButton : AgContextBarItem
	{
		public string Description { get; set; }

		public event EventHandler Click;

		public AgContextBarButton(string caption, bool beginGroup) : base(caption, beginGroup)
		{
		}

		/// <summary>Clicks the button (the menu built from it calls this when its item is clicked).</summary>
		public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
	}
}
