// Stand-in for DevExpress (not served by NuGet here), added by u3-ddh-sheets for 036's data handler sheets: a tree's
// column errors (taken, not shown), a control's look-and-feel, a look-and-feel's
// system colours (the plain ones: the stand-in paints no skins), and a tab control's header view info (each page's header
// rectangle, as WinForms lays the tabs out; another control put on it stands on its parent, over it; its header
// buttons in a menu on the tabs' right click).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTreeList
{
	public partial class TreeList
	{
		/// <summary>Gives a column an error text of the focused node (the stand-in shows no column errors).</summary>
		public void SetColumnError(Columns.TreeListColumn column, string errorText, ErrorType errorType = ErrorType.Default)
		{
		}
	}
}

namespace DevExpress.XtraEditors
{
	public abstract partial class BaseControl
	{
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
	}
}

namespace DevExpress.LookAndFeel
{
	public static class LookAndFeelHelper
	{
		/// <summary>A system colour as the look-and-feel paints it: the system colour itself (the stand-in has no skins).</summary>
		public static Color GetSystemColor(UserLookAndFeel lookAndFeel, Color color) => color;
	}
}

namespace DevExpress.XtraTab
{
	/// <summary>A tab control with its header view info.</summary>
	public interface IXtraTab
	{
		BaseTabControlViewInfo ViewInfo { get; }
	}

	public partial class XtraTabControl : IXtraTab
	{
		// the header buttons (DevExpress draws them at the right of the tabs): here a menu on the tabs' right click, each
		// item a button, which raises CustomHeaderButtonClick as a click on the button does
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button != MouseButtons.Right || CustomHeaderButtons.Count == 0)
				return;
			var menu = new ContextMenuStrip();
			foreach (var button in CustomHeaderButtons)
			{
				var headerButton = button;
				menu.Items.Add(string.IsNullOrEmpty(headerButton.Caption) ? headerButton.Kind.ToString() : headerButton.Caption, null,
					(s, a) => PerformHeaderButtonClick(headerButton));
			}
			menu.Show(this, e.Location);
		}

		/// <summary>Raises CustomHeaderButtonClick, as a click on the header button does.</summary>
		public void PerformHeaderButtonClick(DevExpress.XtraTab.Buttons.CustomHeaderButton button) =>
			CustomHeaderButtonClick?.Invoke(this, new CustomHeaderButtonEventArgs(button));

		// DevExpress's tab control hosts other controls beside its pages (an editor over a page's header); WinForms' takes
		// pages only, so another control is put on the tab control's parent, over it
		protected override Control.ControlCollection CreateControlsInstance() => new PagesAndOverlays(this);

		private sealed class PagesAndOverlays : TabControl.ControlCollection
		{
			private readonly XtraTabControl owner;

			public PagesAndOverlays(XtraTabControl owner) : base(owner) => this.owner = owner;

			public override void Add(Control value)
			{
				if (value is TabPage || owner.Parent == null)
				{
					if (value is TabPage)
						base.Add(value);
					return;
				}
				owner.Parent.Controls.Add(value);
				value.BringToFront();
			}
		}

		BaseTabControlViewInfo IXtraTab.ViewInfo
		{
			get
			{
				var pages = new List<BaseTabPageViewInfo>();
				for (int i = 0; i < TabPages.Count; i++)
					pages.Add(new BaseTabPageViewInfo((XtraTabPage)TabPages[i], GetTabRect(i)));
				return new BaseTabControlViewInfo(new BaseTabHeaderViewInfo(pages));
			}
		}
	}

	public partial class XtraTabPage
	{
		// the page's header (read by reflection, as DevExpress keeps it non-public)
		internal BaseTabPageViewInfo HeaderBounds =>
			new BaseTabPageViewInfo(this, Parent is TabControl tabs && tabs.TabPages.IndexOf(this) is int index && index >= 0 ? tabs.GetTabRect(index) : Rectangle.Empty);
	}
}

namespace DevExpress.XtraTab.ViewInfo
{
	public class BaseTabControlViewInfo
	{
		public BaseTabControlViewInfo(BaseTabHeaderViewInfo headerInfo) => HeaderInfo = headerInfo;

		public BaseTabHeaderViewInfo HeaderInfo { get; }
	}

	public class BaseTabHeaderViewInfo
	{
		public BaseTabHeaderViewInfo(List<BaseTabPageViewInfo> allPages) => AllPages = allPages;

		/// <summary>The pages' headers, in the pages' order.</summary>
		public List<BaseTabPageViewInfo> AllPages { get; }
	}

	public class BaseTabPageViewInfo
	{
		public BaseTabPageViewInfo(XtraTabPage page, Rectangle bounds)
		{
			Page = page;
			Bounds = bounds;
		}

		public XtraTabPage Page { get; }

		public Rectangle Bounds { get; }
	}
}
