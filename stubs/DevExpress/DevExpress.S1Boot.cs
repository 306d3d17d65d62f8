// Stand-in (DevExpress is not served by NuGet here): what the desktop program's own `src/` helpers name and the other
// files do not: the holder of bar links that menus and sub-menus share (036 AgContextBarItemExtenders; a popup menu
// shows the links added by code after its own) and the banded
// grid's band view info (036 GridLayoutExtenders). The stand-in paints nothing, so a banded view's info has no bands.
using System.Collections.ObjectModel;
using System.Drawing;

namespace DevExpress.XtraBars
{
	/// <summary>What holds a list of bar item links: a popup menu, a sub-menu.</summary>
	public interface BarLinksHolder
	{
		BarItemLinkCollection ItemLinks { get; }
	}

	/// <summary>The base of the button and check items: items with the same group index above 0 are exclusive (kept).</summary>
	public abstract class BarBaseButtonItem : BarItem
	{
		public int GroupIndex { get; set; }

		/// <summary>Whether a check button stands pressed (a check item: whether it is checked).</summary>
		public virtual bool Down { get; set; }
	}

	public partial class BarSubItem : BarLinksHolder
	{
	}

	public partial class PopupMenu : BarLinksHolder
	{
		private BarItemLinkCollection itemLinks;

		/// <summary>The links added by code; the menu shows them (with their groups) after its own links each time it opens.</summary>
		public BarItemLinkCollection ItemLinks
		{
			get
			{
				if (itemLinks == null)
				{
					itemLinks = new BarItemLinkCollection(FillAllLinks);
					Opening += (sender, e) => { if (itemLinks.Count > 0) FillAllLinks(); };
				}
				return itemLinks;
			}
		}

		// the menu's own links (LinksPersistInfo) and then those added by code: one list of links in DevExpress
		private void FillAllLinks()
		{
			LinksPersistInfo.FillInto(Items);
			foreach (var link in itemLinks)
			{
				if (link.BeginGroup && Items.Count > 0)
					Items.Add(new System.Windows.Forms.ToolStripSeparator());
				link.Item.CurrentLink = link;
				Items.Add(link.Item);
			}
		}
	}
}

namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
	/// <summary>The view info of a banded grid view: its bands' bounds.</summary>
	public class BandedGridViewInfo : DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo
	{
		public BandedGridViewInfo(BandedGridView view) : base(view)
		{
		}

		public GridBandInfoCollection BandsInfo { get; } = new GridBandInfoCollection();
	}

	/// <summary>The bands of a banded view (or of a band), each with its bounds.</summary>
	public class GridBandInfoCollection : Collection<GridBandInfoArgs>
	{
		public int BandCount => Count;
	}

	/// <summary>A band's bounds, its caption's bounds and its child bands.</summary>
	public class GridBandInfoArgs
	{
		public GridBand Band { get; set; }
		public Rectangle Bounds { get; set; }
		public Rectangle CaptionRect { get; set; }
		public GridBandInfoCollection Children { get; } = new GridBandInfoCollection();
	}
}

namespace DevExpress.Utils
{
	public partial class AppearanceObject
	{
		/// <summary>The size of the text laid out in the given width with this appearance's font.</summary>
		public SizeF CalcTextSize(DevExpress.Utils.Drawing.GraphicsCache cache, StringFormat format, string text, int width) =>
			cache.Graphics.MeasureString(text ?? "", Font ?? System.Windows.Forms.Control.DefaultFont, width, format);
	}
}

namespace DevExpress.Skins
{
	/// <summary>The skins known to the program: assemblies of skins registered with it; forms are drawn by WinForms.</summary>
	public class SkinManager
	{
		private readonly System.Collections.Generic.List<System.Reflection.Assembly> assemblies = new System.Collections.Generic.List<System.Reflection.Assembly>();

		public static SkinManager Default { get; } = new SkinManager();

		public void RegisterAssembly(System.Reflection.Assembly assembly)
		{
			if (!assemblies.Contains(assembly))
				assemblies.Add(assembly);
		}

		/// <summary>Kept: the stand-in paints no skins on forms.</summary>
		public static void EnableFormSkins()
		{
		}

		/// <summary>Kept: the stand-in paints no skins on MDI forms.</summary>
		public static void EnableMdiFormSkins()
		{
		}
	}
}

namespace DevExpress.LookAndFeel
{
	public partial class UserLookAndFeel
	{
		/// <summary>Whether the system's (XP) theme is used instead of a skin.</summary>
		public bool UseWindowsXPTheme { get; set; }

		/// <summary>Uses the skin of that name (SkinName).</summary>
		public void SetSkinStyle(string skinName)
		{
			Style = LookAndFeelStyle.Skin;
			SkinName = skinName;
		}
	}
}

namespace DevExpress.XtraEditors
{
	public static partial class XtraMessageBox
	{
		/// <summary>The text in a box owned by the window (the scheme recovery's load errors).</summary>
		public static System.Windows.Forms.DialogResult Show(System.Windows.Forms.IWin32Window owner, string text) =>
			System.Windows.Forms.MessageBox.Show(owner, text);
	}
}

namespace DevExpress.XtraEditors
{
	/// <summary>The registry editors' tree look-up (036 Registry*PersistentRepository): the text typed to search (none:
	/// the stand-in's list has no incremental search), the selected part of the text (kept), and a refresh of the shown
	/// value.</summary>
	public partial class TreeListLookUpEdit
	{
		public string AutoSearchText => string.Empty;

		public string SelectedText { get; set; } = string.Empty;

		public void RefreshEditValue() => Refresh();
	}
}
