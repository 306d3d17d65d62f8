// Stand-in for DevExpress.XtraTab (DevExpress is not served by NuGet here): the tab control is a
// WinForms TabControl and its pages TabPages. No skins or painting; only the members the code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab.Buttons;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.DXErrorProvider;

namespace DevExpress.XtraTab
{
	public partial class XtraTabPage : TabPage
	{
		private bool pageVisible = true;

		public XtraTabPage()
		{
		}

		public XtraTabPage(string text) : base(text)
		{
		}

		public Image Image { get; set; }

		/// <summary>A page whose text was never set shows its tag (the designer's page name) in its header, so the header
		/// has room to be clicked.</summary>
		public override string Text
		{
			get => string.IsNullOrEmpty(base.Text) && Tag is string name ? name : base.Text;
			set => base.Text = value;
		}

		/// <summary>The control the page belongs to (it stays its owner while hidden).</summary>
		public XtraTabControl TabControl { get; internal set; }

		/// <summary>A hidden page is taken out of its control's tabs and put back in its place when shown.</summary>
		public bool PageVisible
		{
			get => pageVisible;
			set
			{
				if (pageVisible == value)
					return;
				pageVisible = value;
				TabControl?.ShowPage(this, value);
			}
		}

		/// <summary>The page's own visibility (Mono's tab page ignores a set): a page made visible creates its controls.</summary>
		public new bool Visible
		{
			get => base.Visible;
			set => ((Control)this).Visible = value;
		}

		/// <summary>A disabled page cannot be selected; its controls are disabled.</summary>
		public bool PageEnabled
		{
			get => Enabled;
			set => Enabled = value;
		}
	}

	/// <summary>The pages of a tab control, hidden ones included, in order.</summary>
	public class XtraTabPageCollection : IEnumerable<XtraTabPage>
	{
		private readonly XtraTabControl owner;
		private readonly List<XtraTabPage> pages = new List<XtraTabPage>();

		internal XtraTabPageCollection(XtraTabControl owner)
		{
			this.owner = owner;
		}

		public int Count => pages.Count;

		public XtraTabPage this[int index] => pages[index];

		public XtraTabPage Add(string text)
		{
			var page = new XtraTabPage(text);
			Add(page);
			return page;
		}

		public void Add(XtraTabPage page)
		{
			page.TabControl = owner;
			pages.Add(page);
			if (page.PageVisible)
				owner.ShowPage(page, true);
		}

		public void AddRange(XtraTabPage[] newPages)
		{
			foreach (var page in newPages)
				Add(page);
		}

		public void Insert(int index, XtraTabPage page)
		{
			page.TabControl = owner;
			pages.Insert(index, page);
			if (page.PageVisible)
				owner.ShowPage(page, true);
		}

		public void Remove(XtraTabPage page)
		{
			if (!pages.Remove(page))
				return;
			owner.ShowPage(page, false);
			page.TabControl = null;
		}

		public void RemoveAt(int index) => Remove(pages[index]);

		public void Clear()
		{
			foreach (var page in pages.ToList())
				Remove(page);
		}

		public int IndexOf(XtraTabPage page) => pages.IndexOf(page);

		public bool Contains(XtraTabPage page) => pages.Contains(page);

		public IEnumerator<XtraTabPage> GetEnumerator() => pages.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

		/// <summary>Moves a page to another place among the pages.</summary>
		public void Move(int newIndex, XtraTabPage page)
		{
			if (!pages.Remove(page))
				return;
			pages.Insert(Math.Max(0, Math.Min(newIndex, pages.Count)), page);
			owner.ShowPage(page, false);
			if (page.PageVisible)
				owner.ShowPage(page, true);
		}
	}

	public class TabPageChangingEventArgs : TabPageChangedEventArgs
	{
		public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) : base(prevPage, page)
		{
		}

		public bool Cancel { get; set; }
	}

	public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

	public class TabPageChangedEventArgs : System.EventArgs
	{
		public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
		{
			PrevPage = prevPage;
			Page = page;
		}

		public XtraTabPage PrevPage { get; }
		public XtraTabPage Page { get; }
	}

	public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

	public partial class XtraTabControl : TabControl, ISupportInitialize
	{
		private XtraTabPage lastPage;

		public XtraTabControl()
		{
			TabPages = new XtraTabPageCollection(this);
		}

		/// <summary>The pages (hidden ones included); the visible ones are the WinForms tabs.</summary>
		public new XtraTabPageCollection TabPages { get; }

		public CustomHeaderButtonCollection CustomHeaderButtons { get; } = new CustomHeaderButtonCollection();
		public object Images { get; set; }
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

		public event TabPageChangingEventHandler SelectedPageChanging;
		public event TabPageChangedEventHandler TabPageChanged;
		public event DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventHandler CustomHeaderButtonClick;

		/// <summary>Puts a page among the tabs (at its place among the pages) or takes it out.</summary>
		internal void ShowPage(XtraTabPage page, bool show)
		{
			if (!show)
			{
				base.TabPages.Remove(page);
				return;
			}
			if (base.TabPages.Contains(page))
				return;
			int index = TabPages.TakeWhile(p => p != page).Count(p => p.PageVisible && base.TabPages.Contains(p));
			base.TabPages.Insert(index, page);
		}

		/// <summary>A SelectedPageChanging handler may keep the current page.</summary>
		protected override void OnSelecting(TabControlCancelEventArgs e)
		{
			base.OnSelecting(e);
			var changing = new TabPageChangingEventArgs(lastPage, e.TabPage as XtraTabPage);
			SelectedPageChanging?.Invoke(this, changing);
			e.Cancel = changing.Cancel;
		}

		/// <summary>What is at a point: a page's header, or the page's client area.</summary>
		public XtraTabHitInfo CalcHitInfo(Point point)
		{
			for (int i = 0; i < base.TabPages.Count; i++)
				if (GetTabRect(i).Contains(point))
					return new XtraTabHitInfo(XtraTabHitTest.PageHeader, base.TabPages[i] as XtraTabPage);
			return new XtraTabHitInfo(DisplayRectangle.Contains(point) ? XtraTabHitTest.PageClient : XtraTabHitTest.None, SelectedTabPage);
		}

		public new void BeginUpdate() => SuspendLayout();

		public new void EndUpdate() => ResumeLayout();

		/// <summary>Raised after another page is selected.</summary>
		public event TabPageChangedEventHandler SelectedPageChanged;

		protected override void OnSelectedIndexChanged(System.EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			var page = SelectedTabPage;
			SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(lastPage, page));
			TabPageChanged?.Invoke(this, new TabPageChangedEventArgs(lastPage, page));
			lastPage = page;
		}

		public XtraTabPage SelectedTabPage
		{
			get => SelectedTab as XtraTabPage;
			set => SelectedTab = value;
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public int SelectedTabPageIndex
		{
			get => SelectedIndex;
			set => SelectedIndex = value;
		}

		/// <summary>Whether the page headers are shown (kept; WinForms tabs always show them).</summary>
		public DevExpress.Utils.DefaultBoolean ShowTabHeader { get; set; }

		public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
	}
}

namespace DevExpress.XtraTab
{
	public partial class XtraTabControl
	{
		/// <summary>The control's padding (a WinForms tab control's own Padding is the tabs' spacing, a point).</summary>
		public new Padding Padding
		{
			get => ((Control)this).Padding;
			set => ((Control)this).Padding = value;
		}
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

namespace DevExpress.XtraTab.Buttons
{
	/// <summary>A button in the tab headers' row (kind, caption, visibility as an editor button's).</summary>
	public class CustomHeaderButton : DevExpress.XtraEditors.Controls.EditorButton
	{
		public CustomHeaderButton() : base(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
		{
		}

		public CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines kind) : base(kind)
		{
		}
	}

	public class CustomHeaderButtonCollection : System.Collections.ObjectModel.Collection<CustomHeaderButton>
	{
		public void AddRange(CustomHeaderButton[] buttons)
		{
			foreach (var button in buttons)
				Add(button);
		}
	}
}

namespace DevExpress.XtraTab.ViewInfo
{
	// a header button's click (in this namespace, as the code names it)
	public class CustomHeaderButtonEventArgs : System.EventArgs
	{
		public CustomHeaderButtonEventArgs(DevExpress.XtraTab.Buttons.CustomHeaderButton button)
		{
			Button = button;
		}

		public DevExpress.XtraTab.Buttons.CustomHeaderButton Button { get; }
	}

	public delegate void CustomHeaderButtonEventHandler(object sender, CustomHeaderButtonEventArgs e);

	public enum XtraTabHitTest { None, PageHeader, PageClient, PageHeaderButtons }

	public class XtraTabHitInfo
	{
		public XtraTabHitInfo(XtraTabHitTest hitTest, XtraTabPage page)
		{
			HitTest = hitTest;
			Page = page;
		}

		public XtraTabHitTest HitTest { get; }
		public XtraTabPage Page { get; }

		public Point HitPoint { get; set; }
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
