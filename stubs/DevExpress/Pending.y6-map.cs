// Members the map module (019) uses, on the DevExpress stand-in's classes (plain WinForms behaviour).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public partial class Bar
	{
		/// <summary>The control the bar is drawn on (the bar itself).</summary>
		public Control GetBarControl() => this;
	}

	public partial class BarButtonItem
	{
		/// <summary>Raised when the button is pressed down (before its click).</summary>
		public event ItemClickEventHandler ItemPress;

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left)
				ItemPress?.Invoke(this, new ItemClickEventArgs(this, null));
		}
	}

	public partial class BarItemLink
	{
		/// <summary>The item's bounds on the screen (empty while it is not shown).</summary>
		public Rectangle ScreenBounds => Item?.Owner == null ? Rectangle.Empty : Item.Owner.RectangleToScreen(Item.Bounds);
	}

	public partial class BarEditItemLink
	{
		/// <summary>The in-place editor of the item while it is being edited.</summary>
		public DevExpress.XtraEditors.BaseEdit ActiveEditor { get; private set; }

		/// <summary>Makes the in-place editor from the item's settings, holding the item's value.</summary>
		public void ShowEditor()
		{
			if (ActiveEditor != null || !(Item is BarEditItem edit) || edit.Edit == null)
				return;
			ActiveEditor = edit.Edit.CreateEditor();
			ActiveEditor.EditValue = edit.EditValue;
		}

		/// <summary>Ends editing: the editor's value goes back to the item.</summary>
		public void CloseEditor()
		{
			if (ActiveEditor == null)
				return;
			if (Item is BarEditItem edit)
				edit.EditValue = ActiveEditor.EditValue;
			ActiveEditor.Dispose();
			ActiveEditor = null;
		}
	}

	public partial class BarManager
	{
		public DevExpress.Utils.ToolTipController ToolTipController { get; set; }
	}

	public partial class PopupMenuBase
	{
		public void ShowPopup(Point screenPoint) => Show(screenPoint);
	}
}

namespace DevExpress.XtraEditors
{
	public partial class ColorEdit
	{
		/// <summary>Raised before the colour dialog opens; a handler may cancel it.</summary>
		public event CancelEventHandler QueryPopUp
		{
			add => Properties.QueryPopUp += value;
			remove => Properties.QueryPopUp -= value;
		}
	}

	public partial class ListBoxControl
	{
		public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

		/// <summary>Whether each item is as tall as its text needs (kept).</summary>
		public bool ItemAutoHeight { get; set; }
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemColorEdit
	{
		/// <summary>The colours of the custom palette.</summary>
		public Color[] CustomColors { get; } = new Color[16];
	}

	public partial class RepositoryItemComboBox
	{
		/// <summary>Raised before the drop-down closes; a handler may keep it open.</summary>
		public event CancelEventHandler QueryCloseUp;
	}

	public partial class RepositoryItemMarqueeProgressBar
	{
		public bool ShowTitle { get; set; }
	}
}

namespace DevExpress.Utils
{
	public enum ToolTipStyle { Default, Windows7, WindowsXP }

	public enum ToolTipIconSize { Small, Large }

	public partial class ToolTipControllerShowEventArgs
	{
		public ToolTipControllerShowEventArgs()
		{
		}

		public ToolTipControllerShowEventArgs(object selectedControl, object selectedObject, string toolTip, string title, ToolTipLocation toolTipLocation,
			bool showBeak, bool rounded, int roundRadius, ToolTipStyle toolTipStyle, DevExpress.XtraEditors.ToolTipIconType iconType,
			ToolTipIconSize iconSize, Image image, int imageIndex, AppearanceObject appearance, AppearanceObject appearanceTitle)
		{
			SelectedObject = selectedObject;
			ToolTip = toolTip;
			Title = title;
			ToolTipLocation = toolTipLocation;
			ShowBeak = showBeak;
		}

		public ToolTipLocation ToolTipLocation { get; set; }
		public bool ShowBeak { get; set; }
	}

	public partial class ToolTipController
	{
		/// <summary>Shows the tool tip the arguments describe at the screen point.</summary>
		public void ShowHint(ToolTipControllerShowEventArgs args, Point screenPoint) => ShowHint(args.ToolTip, args.Title, screenPoint);
	}
}
