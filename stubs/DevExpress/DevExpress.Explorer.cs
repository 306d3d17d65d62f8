// Stand-in members the device data loader's servers' explorer (012's ExplorerForm) uses: the explorer view's image
// lists, column set and options, the bread crumb's parent-less helpers, the grid's focus/filter-row queries, the column
// menu's kind, a footer cell's value, the vector image renderer (blank, as the suite's pictures are here).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Views.WinExplorer
{
	public enum IconItemSelectionMode { Press, Click }

	public partial class WinExplorerView
	{
		public object ExtraLargeImages { get; set; }
		public object LargeImages { get; set; }
		public object MediumImages { get; set; }
		public object SmallImages { get; set; }
		public WinExplorerViewColumns ColumnSet { get; } = new WinExplorerViewColumns();
		public WinExplorerViewOptionsBehavior OptionsBehavior { get; } = new WinExplorerViewOptionsBehavior();
		public WinExplorerViewOptionsNavigation OptionsNavigation { get; } = new WinExplorerViewOptionsNavigation();
		public WinExplorerViewOptionsSelection OptionsSelection { get; } = new WinExplorerViewOptionsSelection();

		/// <summary>Raised when the view has no rows to show (the stand-in paints nothing, so never).</summary>
		public event DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler CustomDrawEmptyForeground;

		private MouseEventHandler mouseUp, mouseWheel;

		/// <summary>The grid's mouse-up, with the view as the sender.</summary>
		public event MouseEventHandler MouseUp
		{
			add { if (mouseUp == null && GridControl != null) GridControl.MouseUp += (s, e) => mouseUp?.Invoke(this, new DevExpress.Utils.DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta)); mouseUp += value; }
			remove => mouseUp -= value;
		}

		/// <summary>The grid's mouse wheel, with the view as the sender.</summary>
		public event MouseEventHandler MouseWheel
		{
			add { if (mouseWheel == null && GridControl != null) GridControl.MouseWheel += (s, e) => mouseWheel?.Invoke(this, new DevExpress.Utils.DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta)); mouseWheel += value; }
			remove => mouseWheel -= value;
		}
	}

	public class WinExplorerViewColumns
	{
		public DevExpress.XtraGrid.Columns.GridColumn TextColumn { get; set; }
		public DevExpress.XtraGrid.Columns.GridColumn DescriptionColumn { get; set; }
		public DevExpress.XtraGrid.Columns.GridColumn ExtraLargeImageIndexColumn { get; set; }
		public DevExpress.XtraGrid.Columns.GridColumn LargeImageIndexColumn { get; set; }
		public DevExpress.XtraGrid.Columns.GridColumn MediumImageIndexColumn { get; set; }
		public DevExpress.XtraGrid.Columns.GridColumn SmallImageIndexColumn { get; set; }
	}

	public class WinExplorerViewOptionsBehavior
	{
		public bool EnableSmoothScrolling { get; set; }
	}

	public class WinExplorerViewOptionsNavigation
	{
		public bool UseTabKey { get; set; }
	}

	public class WinExplorerViewOptionsSelection
	{
		public bool AllowMarqueeSelection { get; set; }
		public IconItemSelectionMode ItemSelectionMode { get; set; }
		public bool MultiSelect { get; set; }
	}

	public partial class WinExplorerViewOptionsViewStyles
	{
		public WinExplorerViewStyleOptions ExtraLarge { get; } = new WinExplorerViewStyleOptions();
		public WinExplorerViewStyleOptions Large { get; } = new WinExplorerViewStyleOptions();
		public WinExplorerViewStyleOptions Small { get; } = new WinExplorerViewStyleOptions();
		public WinExplorerViewStyleOptions List { get; } = new WinExplorerViewStyleOptions();
		public WinExplorerViewStyleOptions Tiles { get; } = new WinExplorerViewStyleOptions();
		public WinExplorerViewStyleOptions Content { get; } = new WinExplorerViewStyleOptions();
	}

	public partial class WinExplorerViewStyleOptions
	{
		public int ItemWidth { get; set; }
	}

	public partial class WinExplorerViewOptionsView
	{
		public DevExpress.XtraGrid.WinExplorer.ItemHoverBordersShowMode ItemHoverBordersShowMode { get; set; }
		public bool ShowViewCaption { get; set; }
	}
}

namespace DevExpress.XtraGrid.WinExplorer
{
	public enum ItemHoverBordersShowMode { Default, Always, Never, ContextButtons }
}

namespace DevExpress.XtraGrid
{
	public partial class GridControl
	{
		/// <summary>Whether the grid or one of its editors has the focus.</summary>
		public bool IsFocused => Focused || ContainsFocus;

		/// <summary>Raised with the keys the grid gets, before its view handles them.</summary>
		public event KeyEventHandler ProcessGridKey
		{
			add => KeyUp += value;
			remove => KeyUp -= value;
		}
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public abstract partial class BaseView
	{
		/// <summary>The view's rows as its data source lists them.</summary>
		public BaseViewDataController DataController => new BaseViewDataController(this);
	}

	public sealed class BaseViewDataController
	{
		private readonly BaseView view;

		internal BaseViewDataController(BaseView view) => this.view = view;

		public object GetRow(int rowHandle) => view.GetRow(rowHandle);
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	/// <summary>The part of a view a context menu is asked for.</summary>
	public enum GridMenuType { User, Summary, Column, Group, Row }

	public partial class PopupMenuShowingEventArgs
	{
		/// <summary>A column header's menu, or a row's (the stand-in has no group or footer rows).</summary>
		public GridMenuType MenuType => HitInfo != null && HitInfo.InColumnPanel ? GridMenuType.Column : GridMenuType.Row;
	}

	public partial class FooterCellInfo
	{
		public DevExpress.XtraGrid.Columns.GridColumn Column { get; set; }
		public object Value { get; set; }
	}

	public partial class GridOptionsView
	{
		public bool AllowGlyphSkinning { get; set; }
	}

	public partial class GridView
	{
		/// <summary>Whether this view is the one its grid shows and the grid has the focus.</summary>
		public bool IsFocusedView => GridControl != null && GridControl.MainView == this && GridControl.IsFocused;

		/// <summary>The auto filter row's handle: the stand-in shows none, so no row is it.</summary>
		public bool IsFilterRow(int rowHandle) => false;

		/// <summary>Removes the grouping (the stand-in groups no rows).</summary>
		public void ClearGrouping()
		{
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public partial class GridHitInfo
	{
		/// <summary>The point the hit was tested at.</summary>
		public Point HitPoint { get; internal set; }

		/// <summary>A group row (the stand-in has none).</summary>
		public bool InGroupRow => false;
	}
}

namespace DevExpress.XtraEditors
{
	public partial class BreadCrumbNodeCollection
	{
		public void AddRange(IEnumerable<BreadCrumbNode> nodes)
		{
			foreach (var node in nodes)
				Add(node);
		}
	}

	public partial class XtraForm
	{
		/// <summary>
		/// A form is kept no smaller than its minimum size, as Windows keeps it (a dialog that restores a saved size of none, as
		/// 012's server and user dialogs do the first time, opens at its minimum size; Mono's form took the empty size).
		/// </summary>
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
			=> base.SetBoundsCore(x, y, Math.Max(width, MinimumSize.Width), Math.Max(height, MinimumSize.Height), specified);
	}

	public partial class ListBoxControl
	{
		public IStyleController StyleController { get; set; }
	}

	public partial class RadioGroup
	{
		public bool AutoSizeInLayoutControl { get; set; }
	}

	public partial class ListBoxDrawItemEventArgs
	{
		public Graphics Graphics { get; set; }

		/// <summary>The item's default drawing (none in the stand-in).</summary>
		public void DefaultDraw()
		{
		}
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public partial class EditorButton
	{
		/// <summary>The key that presses the button (none by default).</summary>
		public DevExpress.Utils.KeyShortcut Shortcut { get; set; } = DevExpress.Utils.KeyShortcut.Empty;
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemDateEdit
	{
		/// <summary>The date shown as empty.</summary>
		public DateTime NullDate { get; set; }
	}
}

namespace DevExpress.Utils
{
	public partial class Images
	{
		public int IndexOf(Image image) => images.IndexOf(image);
	}

	public partial class SvgImageCollection
	{
		/// <summary>Adds an image without a name (found by its position).</summary>
		public void Add(DevExpress.Utils.Svg.SvgImage image) => Add(null, image);

		/// <summary>Adds the named image of a resource set (its bytes, an SVG document); a name the set does not hold adds none.</summary>
		public void Add(string name, string resourceName, Type resourceType)
		{
			if (new System.Resources.ResourceManager(resourceType.FullName, resourceType.Assembly).GetObject(resourceName) is byte[] bytes)
				Add(name, DevExpress.Utils.Svg.SvgImage.FromStream(new System.IO.MemoryStream(bytes)));
		}
	}
}

namespace DevExpress.Utils.Svg
{
	/// <summary>A vector image prepared to be drawn.</summary>
	public class SvgBitmap
	{
		public SvgBitmap(SvgImage image) => Image = image;

		public SvgImage Image { get; }
	}

	public static class SvgBitmapExtension
	{
		/// <summary>The image as a picture: SVG is not drawn here, so a blank 16x16 one.</summary>
		public static Image Render(this SvgBitmap bitmap, DevExpress.Utils.Design.ISvgPaletteProvider palette) => new Bitmap(16, 16);
	}

	public static class SvgPaletteHelper
	{
		/// <summary>The skin's palette for the state (the stand-in has no skins: an empty palette).</summary>
		public static DevExpress.Utils.Design.ISvgPaletteProvider GetSvgPalette(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel, DevExpress.Utils.Drawing.ObjectState state) => new Palette();

		private sealed class Palette : DevExpress.Utils.Design.ISvgPaletteProvider
		{
		}
	}
}
