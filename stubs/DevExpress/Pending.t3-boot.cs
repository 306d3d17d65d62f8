// DevExpress stand-in: members the desktop program's start path uses (t3-boot)
namespace DevExpress.XtraTreeList.Menu
{
	/// <summary>A tree list's context menu and the kind of it.</summary>
	public class TreeListMenu : DevExpress.Utils.Menu.DXPopupMenu
	{
		public TreeListMenuType MenuType { get; set; }
	}
}

namespace DevExpress.XtraTreeList
{
	/// <summary>A tree list's context menu about to show at a point; a handler may fill or cancel it.</summary>
	public class PopupMenuShowingEventArgs : System.EventArgs
	{
		public PopupMenuShowingEventArgs(DevExpress.XtraTreeList.Menu.TreeListMenu menu, System.Drawing.Point point)
		{
			Menu = menu;
			Point = point;
		}

		public DevExpress.XtraTreeList.Menu.TreeListMenu Menu { get; }
		public System.Drawing.Point Point { get; }
		public bool Allow { get; set; } = true;
	}
}
