// Stand-in for the DevExpress members 036's device data handler module and element selector use (DevExpress is not
// served by NuGet here): the export namespace (imported only); the per-monitor DPI helpers (no per-monitor DPI under
// WinForms here: a window's handle is made as usual); the regular-expression mask manager (a type named in a mask's
// settings); a popup window's view info with its default appearance (the colours it is drawn with), its creation and
// update hooks; the active look-and-feel style and the Office 2003 colour table (system colours).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Export
{
	/// <summary>Export options of the controls (named by the code's usings only).</summary>
	public static class ExportSettings
	{
	}
}

namespace DevExpress.Data.Mask
{
	/// <summary>The manager of a regular-expression mask (named as the mask's kind in its settings).</summary>
	public class RegExpMaskManager
	{
	}
}

namespace DevExpress.Utils.DPI
{
	/// <summary>Whether the process follows each monitor's DPI: not here (WinForms under Mono has one DPI).</summary>
	public class DpiAwarenessHelper
	{
		public static DpiAwarenessHelper Default { get; } = new DpiAwarenessHelper();

		public bool IsPerMonitor() => false;
	}

	public class DpiUtilities
	{
		public static DpiUtilities Default { get; } = new DpiUtilities();

		/// <summary>Makes the control's window handle (at the one DPI there is).</summary>
		public void ForceCreateHandle(Control control)
		{
			if (!control.IsHandleCreated)
				control.CreateControl();
		}
	}
}

namespace DevExpress.Utils
{
	/// <summary>The default colours of an element: its text and its background.</summary>
	public class AppearanceDefault
	{
		public AppearanceDefault(Color foreColor, Color backColor)
		{
			ForeColor = foreColor;
			BackColor = backColor;
		}

		public Color ForeColor { get; set; }

		public Color BackColor { get; set; }
	}
}

namespace DevExpress.Utils.Drawing
{
	public enum Office2003Color { Window, Text, Border, Header }

	/// <summary>The Office 2003 colour table: the system colours of each slot.</summary>
	public class Office2003Colors
	{
		public static Office2003Colors Default { get; } = new Office2003Colors();

		public Color this[Office2003Color color] => color switch
		{
			Office2003Color.Text => SystemColors.ControlText,
			Office2003Color.Border => SystemColors.ControlDark,
			Office2003Color.Header => SystemColors.Control,
			_ => SystemColors.Window,
		};
	}
}

namespace DevExpress.LookAndFeel
{
	public enum ActiveLookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

	public partial class UserLookAndFeel
	{
		/// <summary>The style in effect: the active look and feel's.</summary>
		public ActiveLookAndFeelStyle ActiveStyle => (ActiveLookAndFeelStyle)(int)ActiveLookAndFeel.Style;
	}
}

namespace DevExpress.XtraEditors.Popup
{
	/// <summary>What a popup window is drawn with: its form and the default colours.</summary>
	public class PopupBaseFormViewInfo
	{
		public PopupBaseFormViewInfo(PopupBaseForm form)
		{
			Form = form;
		}

		public PopupBaseForm Form { get; }

		protected virtual DevExpress.Utils.AppearanceDefault DefaultAppearance => new DevExpress.Utils.AppearanceDefault(SystemColors.ControlText, Form.BackColor);

		/// <summary>The colours the window's background and text take.</summary>
		public DevExpress.Utils.AppearanceDefault Appearance => DefaultAppearance;

		protected Color GetSystemColor(Color color) => color;
	}

	/// <summary>The view info of a popup window that holds a blob (a custom control).</summary>
	public class CustomBlobPopupFormViewInfo : PopupBaseFormViewInfo
	{
		public CustomBlobPopupFormViewInfo(PopupBaseForm form) : base(form)
		{
		}
	}

	public partial class PopupBaseForm
	{
		private PopupBaseFormViewInfo viewInfo;
		private int updateCount;

		/// <summary>Made when first asked for; its background colour is the window's.</summary>
		protected PopupBaseFormViewInfo ViewInfo => viewInfo ??= CreateViewInfo();

		protected virtual PopupBaseFormViewInfo CreateViewInfo() => new PopupBaseFormViewInfo(this);

		public virtual void ForceCreateHandle()
		{
			if (!IsHandleCreated)
				CreateHandle();
		}

		public void BeginUpdate()
		{
			if (updateCount++ == 0)
				SuspendLayout();
		}

		public void EndUpdate()
		{
			if (updateCount > 0 && --updateCount == 0)
				ResumeLayout();
		}
	}
}

namespace DevExpress.XtraBars
{
	/// <summary>The link of a bar edit item; its editor's value already stands in the item (no in-place editor to post).</summary>
	public partial class BarEditItemLink : BarItemLink
	{
		public BarEditItemLink(BarItem item) : base(item, false)
		{
		}

		public void PostEditor()
		{
		}
	}

	public partial class BarManager
	{
		private BarEditItemLink activeEditItemLink;

		/// <summary>The link of the edit item being edited (one link kept for the manager: its value is posted as it is typed).</summary>
		public BarEditItemLink ActiveEditItemLink => activeEditItemLink ??= new BarEditItemLink(null);
	}

	public partial class LinkPersistInfo
	{
		public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool mostRecentlyUsed, bool visible, int width)
			: this(userDefines, item, caption, beginGroup, mostRecentlyUsed, visible, width, null, BarItemPaintStyle.Standard)
		{
		}
	}

	public partial class PopupMenu
	{
		/// <summary>Raised when the menu has closed.</summary>
		public event EventHandler CloseUp;

		protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
		{
			base.OnClosed(e);
			CloseUp?.Invoke(this, EventArgs.Empty);
		}
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public partial class ColumnViewOptionsBehavior
	{
		/// <summary>How a cell's editor opens (kept: the grid opens it on a click).</summary>
		public DevExpress.Utils.EditorShowMode EditorShowMode { get; set; }

		/// <summary>Whether Tab leaves the grid (kept).</summary>
		public bool FocusLeaveOnTab { get; set; }
	}
}
