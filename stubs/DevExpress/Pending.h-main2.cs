// Stand-in for DevExpress (not served by NuGet here), added by h-main2 for 036's main window: the form's look and feel, the bar
// manager's menu options and its dock manager (kept), a menu link's "most recently used" flag and its focus (the menu
// item is selected), the 11-value link entry of the designer, a check item made on a manager, a submenu's CloseUp (its
// drop-down closed), the dock manager's auto-hide speed, serialization options and float-form option (kept) and its
// StartDocking event (no drag docking here, so never raised), an alert shown with an image and a tag.
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;

namespace DevExpress.XtraEditors
{
	public partial class XtraForm
	{
		/// <summary>The form's look and feel (kept; raises StyleChanged when its skin changes).</summary>
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
	}
}

namespace DevExpress.XtraBars
{
	public partial class BarItemLink
	{
		/// <summary>Whether the link is one of the menu's recently used (kept; all are shown).</summary>
		public bool MostRecentlyUsed { get; set; } = true;

		public void Focus() => Item.Select();

		/// <summary>The width of an editor's link in its bar (kept).</summary>
		public int Width { get; set; }
	}

	public partial class LinkPersistInfo
	{
		public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool mostRecentlyUsed, bool visible, int width, string keyTip, BarItemPaintStyle paintStyle, string keyTipLink, string dropDownKeyTip)
			: this(userDefines, item, caption, beginGroup, mostRecentlyUsed, visible, width, keyTip, paintStyle)
		{
		}
	}

	public partial class BarCheckItem
	{
		public BarCheckItem(BarManager manager) : this()
		{
			Attach(manager, null);
		}
	}

	public partial class BarSubItem
	{
		/// <summary>Raised when the submenu closes.</summary>
		public event EventHandler CloseUp
		{
			add => DropDownClosed += value;
			remove => DropDownClosed -= value;
		}
	}

	public partial class BarManager
	{
		public bool ShowFullMenus { get; set; }
		public bool ShowScreenTipsInMenus { get; set; }
		public bool UseAltKeyForMenu { get; set; } = true;
		public DockManager DockManager { get; set; }
	}
}

namespace DevExpress.XtraBars.Docking
{
	public class DockManagerSerializationOptions
	{
		public bool RestoreDockPanelsText { get; set; } = true;
	}

	public partial class DockPanel
	{
		/// <summary>The index-th of the panels inside (as Count counts them).</summary>
		public DockPanel this[int index] => Controls.OfType<DockPanel>().ElementAt(index);
	}

	public partial class DockManager
	{
		public int AutoHideSpeed { get; set; } = 1;
		public DockManagerSerializationOptions SerializationOptions { get; } = new DockManagerSerializationOptions();
		public bool ValidateFloatFormChildrenOnDeactivate { get; set; } = true;

		/// <summary>Raised when a panel starts to be dragged for docking (no drag docking here).</summary>
		public event DockPanelCancelEventHandler StartDocking;
	}
}

namespace DevExpress.XtraBars.Alerter
{
	public partial class AlertControl
	{
		public void Show(Form owner, string caption, string text, string hotTrackedText, Image image, object tag)
		{
			Show(owner, new AlertInfo(caption, text, hotTrackedText, image, tag));
		}
	}
}

// For the event log window (037's EventLogControl): the tooltip controller's close-on-click and location (kept), a
// grid row's visibility (whether the grid shows it now), mouse arguments taken from any event, and a hit on a data row.
namespace DevExpress.Utils
{
	public enum ToolTipLocation { Default, Fixed, BottomLeft, BottomCenter, BottomRight, TopLeft, TopCenter, TopRight, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom }

	public partial class ToolTipController
	{
		public ToolTipLocation ToolTipLocation { get; set; }
	}

	public partial class DXMouseEventArgs
	{
		/// <summary>The event's own mouse arguments, or the mouse's place over the control now.</summary>
		public static DXMouseEventArgs GetMouseArgs(Control control, EventArgs e)
		{
			if (e is DXMouseEventArgs dx)
				return dx;
			if (e is MouseEventArgs m)
				return new DXMouseEventArgs(m.Button, m.Clicks, m.X, m.Y, m.Delta);
			var point = control.PointToClient(Control.MousePosition);
			return new DXMouseEventArgs(Control.MouseButtons, 0, point.X, point.Y, 0);
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public enum RowVisibleState { Hidden, Visible, Partially }

	public partial class GridView
	{
		public RowVisibleState IsRowVisible(int rowHandle)
		{
			if (GridControl == null || rowHandle < 0 || rowHandle >= GridControl.Rows.Count || !GridControl.Rows[rowHandle].Displayed)
				return RowVisibleState.Hidden;
			var rect = GridControl.GetRowDisplayRectangle(rowHandle, false);
			return rect.Height == GridControl.GetRowDisplayRectangle(rowHandle, true).Height ? RowVisibleState.Visible : RowVisibleState.Partially;
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public partial class GridHitInfo
	{
		public bool InDataRow => InRow;
	}
}

// For the main window's update alert (036 SchemeUpdatedNotificationControl): a user control's appearance (kept) and a
// layout item's image options (kept; the item shows its caption).
namespace DevExpress.XtraEditors
{
	public partial class XtraUserControl
	{
		public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
	}
}

namespace DevExpress.XtraLayout
{
	public class LayoutControlItemImageOptions
	{
		public Image Image { get; set; }
		public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
		public Size SvgImageSize { get; set; }
		public ContentAlignment Alignment { get; set; }
	}

	public partial class LayoutControlItem
	{
		public LayoutControlItemImageOptions ImageOptions { get; } = new LayoutControlItemImageOptions();
	}
}
