// Stand-in for DevExpress (not served by NuGet here), added by u2-gsc for 036's data viewer: a submenu's GetItemData (raised
// before it opens, as its Popup), the menu or submenu a link's item is shown in (LinkedObject), and the link of a button or
// check item (BarBaseButtonItemLink, what a links collection makes for such an item).
using System;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public partial class BarSubItem
	{
		/// <summary>Raised before the submenu opens, so its handler can set its items' states.</summary>
		public event EventHandler GetItemData
		{
			add => Popup += value;
			remove => Popup -= value;
		}
	}

	public partial class BarItemLink
	{
		/// <summary>The menu the link's item is shown in (a submenu's item: the submenu item); null while it is in none.</summary>
		public object LinkedObject => Item.Owner is ToolStripDropDown dropDown && dropDown.OwnerItem != null ? dropDown.OwnerItem : (object)Item.Owner;
	}

	/// <summary>The link of a button or check item.</summary>
	public class BarBaseButtonItemLink : BarItemLink
	{
		public BarBaseButtonItemLink(BarItem item, bool beginGroup) : base(item, beginGroup)
		{
		}
	}
}
