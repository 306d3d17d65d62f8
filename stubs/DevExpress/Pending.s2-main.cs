// Stand-in for DevExpress (not served by NuGet here), added by s2-main for 036's main window: the alert form's interface
// through which outside code raises the form's own mouse events (036's AgAlertForm implements it).
using System.Windows.Forms;

namespace DevExpress.XtraBars.Alerter
{
	public interface IMouseEventRaiser
	{
		void RaiseMouseUp(MouseEventArgs e);
		void RaiseMouseDown(MouseEventArgs e);
		void RaiseMouseClick(MouseEventArgs e);
		void RaiseMouseMove(MouseEventArgs e);
		void RaiseMouseEnter();
		void RaiseMouseLeave();
	}
}

// The alert form's own buttons (close, pin) as the form-load handler sees them: their visibility is kept.
namespace DevExpress.XtraBars.Alerter
{
	public partial class AlertFormLoadEventArgs
	{
		public AlertFormButtons Buttons { get; } = new AlertFormButtons();
	}

	public class AlertFormButtons
	{
		public AlertFormButton CloseButton { get; } = new AlertFormButton();
		public AlertFormButton PinButton { get; } = new AlertFormButton();
	}

	public class AlertFormButton
	{
		public bool Visible { get; set; } = true;
	}
}

// The copy/paste popup menu (036 CopyPastePopupMenu): a popup menu made on a bar manager, a button made with its image index.
namespace DevExpress.XtraBars
{
	public partial class PopupMenu
	{
		public PopupMenu(BarManager manager)
		{
			Manager = manager;
		}
	}

	public partial class BarButtonItem
	{
		public BarButtonItem(BarManager manager, string caption, int imageIndex) : this(manager, caption)
		{
			ImageOptions.ImageIndex = imageIndex;
		}
	}
}

// A dock panel's layout under the names 036's CustomDockLayout uses: its panel, its docking style, and its re-layout.
namespace DevExpress.XtraBars.Docking.Helpers
{
	public partial class DockLayout
	{
		public DockPanel Panel => OwnerPanel;
		public DockingStyle Dock => DockingMode;
		protected void LayoutChanged() => InvalidateCore();
	}
}

// For the event log window (036 EventLogForm): a command item of a context menu, a popup menu seen as the submenu it is
// in the suite (its items are the menu's), and an item put in at a place.
namespace DevExpress.Utils.Menu
{
	public class CommandMenuItem : DXMenuItem
	{
		public CommandMenuItem(string caption) : base(caption)
		{
		}
	}

	public partial class DXSubMenuItem
	{
		private DXSubMenuItem(DXMenuItemCollection items)
		{
			Items = items;
		}

		public static explicit operator DXSubMenuItem(DXPopupMenu menu) => new DXSubMenuItem(menu.Items);
	}

	public partial class DXMenuItemCollection
	{
		/// <summary>Puts the item in before the index-th menu item (at the end when there are fewer).</summary>
		public void Insert(int index, DXMenuItem item)
		{
			int at = index < Count ? items.IndexOf(this[index]) : items.Count;
			items.Insert(at, item);
		}
	}
}

// A tree list's per-cell style event (036 DisableRowTreeList greys its disabled rows): the stand-in paints no cells, so
// it is never raised.
namespace DevExpress.XtraTreeList
{
	public partial class TreeList
	{
		public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
	}
}

// The skins menu (036 MainForm's module menu): the stand-in has no skins, so the menu gets no skin items.
namespace DevExpress.XtraBars.Helpers
{
	public static partial class SkinHelper
	{
		public static void InitSkinPopupMenu(BarLinksHolder menu)
		{
		}
	}
}

// The start path's docking of module panels (036 AppBootstrap.LoadDockManagerOptions): a panel made elsewhere docked to a
// side of the manager's form, and a panel put in as a tab of another (here docked beside it, on its side).
namespace DevExpress.XtraBars.Docking
{
	public partial class DockManager
	{
		/// <summary>Finishes the manager's set-up (the stand-in's is done at once: nothing to do).</summary>
		public void ForceInitialize()
		{
		}

		public void AddPanel(DockingStyle dock, DockPanel panel)
		{
			panel.Parent?.Controls.Remove(panel);
			panel.DockManager = this;
			if (!Panels.Contains(panel))
			{
				panel.Index = Panels.Count;
				Panels.Add(panel);
				RootPanels.Add(panel);
			}
			panel.Dock = dock;
			if (dock != DockingStyle.Float)
				form?.Controls.Add(panel);
		}
	}

	public partial class DockPanel
	{
		public void DockAsTab(DockPanel panel)
		{
			panel.DockManager?.AddPanel(panel.Dock, this);
		}
	}
}

// For the scheme sync (036 SyncWithServer): a message box under the default look and feel (no skins: a plain box); the
// tree lookup's RefreshEditValue is in DevExpress.S1Boot.cs.
namespace DevExpress.XtraEditors
{
	public static partial class XtraMessageBox
	{
		public static System.Windows.Forms.DialogResult Show(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel, string text) =>
			System.Windows.Forms.MessageBox.Show(text);
	}
}
