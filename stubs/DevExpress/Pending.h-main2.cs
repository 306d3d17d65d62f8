// Stand-in for DevExpress (not served by NuGet here), added by h-main2 for 036's main window: the form's look and feel and icon, the bar
// manager's menu options and its dock manager (kept), a menu link's "most recently used" flag and its focus (the menu
// item is selected), the 11-value link entry of the designer, a check item made on a manager, a submenu's CloseUp (its
// drop-down closed), the dock manager's auto-hide speed, serialization options and float-form option (kept) and its
// StartDocking event (no drag docking here, so never raised), an alert shown with an image and a tag.
using System;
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

	public partial class FormIconOptions
	{
		public Icon Icon
		{
			get => form.Icon;
			set => form.Icon = value;
		}
	}
}

namespace DevExpress.XtraBars
{
	public partial class BarItemLink
	{
		/// <summary>Whether the link is one of the menu's recently used (kept; all are shown).</summary>
		public bool MostRecentlyUsed { get; set; } = true;

		public void Focus() => Item.Select();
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
