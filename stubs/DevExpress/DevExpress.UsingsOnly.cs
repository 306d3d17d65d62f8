// Stand-in for DevExpress namespaces that the code only imports (DevExpress is not served by NuGet here):
// each holds one type of the namespace, so that the using directives resolve; the code calls none of them (but the skins
// menu's SkinHelper.InitSkinPopupMenu).
namespace DevExpress.Data.Browsing
{
	/// <summary>The data context of bound data (named by the code's usings only).</summary>
	public class DataContext
	{
	}
}

namespace DevExpress.XtraBars.Helpers
{
	/// <summary>Fills bar menus with skins (named by the code's usings only).</summary>
	public static partial class SkinHelper
	{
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

namespace DevExpress.XtraEditors.Base
{
	/// <summary>The base of styled controls (named by the code's usings only).</summary>
	public class BaseStyleControl : System.Windows.Forms.Control
	{
	}
}

namespace DevExpress.XtraEditors.Container
{
	/// <summary>A control that hosts in-place editors (named by the code's usings only).</summary>
	public class EditorContainer : System.Windows.Forms.Control
	{
	}
}

namespace DevExpress.XtraEditors.ColumnFilter
{
	/// <summary>A column's filter popup (named by the code's usings only).</summary>
	public class FilterPopup
	{
	}
}

namespace DevExpress.XtraExport.Helpers
{
	/// <summary>A column of an exported view (named by the code's usings only).</summary>
	public interface IColumn
	{
	}
}

namespace DevExpress.XtraGrid.Menu
{
	/// <summary>A grid view's context menu (named by the code's usings only).</summary>
	public class GridViewMenu
	{
	}
}

namespace DevExpress.XtraGrid.Views.Layout
{
	/// <summary>A view that lays a row's fields out as cards (named by the code's usings only).</summary>
	public class LayoutViewField
	{
	}
}

namespace DevExpress.XtraLayout.Custom
{
	/// <summary>A customizable layout element (named by the code's usings only).</summary>
	public interface ILayoutControlOwner
	{
	}
}

namespace DevExpress.XtraGrid.Drawing
{
	/// <summary>Paints a grid view (named by the code's usings only).</summary>
	public class GridPainter
	{
	}
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
	/// <summary>The view info of a layout view (named by the code's usings only).</summary>
	public class LayoutViewInfo
	{
	}
}

namespace DevExpress.XtraGrid.Views.Printing
{
	/// <summary>Prints a grid view (named by the code's usings only).</summary>
	public class GridViewPrintInfo
	{
	}
}

namespace DevExpress.XtraBars.FluentDesignSystem
{
	/// <summary>The fluent design form (named by the code's usings only: 037's offline provider panel).</summary>
	public class FluentDesignForm : System.Windows.Forms.Form
	{
	}
}

namespace DevExpress.XtraDataLayout
{
	/// <summary>The data layout control (named by the code's usings only: 037's offline provider panel).</summary>
	public class DataLayoutControl : System.Windows.Forms.Panel
	{
	}
}

namespace DevExpress.XtraPrinting.Drawing
{
	/// <summary>A page's watermark (the namespace is named by the code's usings only: 036's photo loader view).</summary>
	public class Watermark
	{
	}
}

namespace DevExpress.XtraTreeList.Utils
{
	/// <summary>The tree list's helpers (named by the code's usings only).</summary>
	public static class TreeListUtils
	{
	}
}

namespace DevExpress.XtraPrintingLinks
{
	/// <summary>A link that prints several links one after another (named by the code's usings only).</summary>
	public class CompositeLink
	{
	}
}

namespace DevExpress.XtraPrinting.Preview
{
	/// <summary>The print preview form (named by the code's usings only).</summary>
	public class PrintPreviewFormEx : System.Windows.Forms.Form
	{
	}
}

namespace DevExpress.Drawing.Native
{
	/// <summary>The drawing helpers (named by the code's usings only).</summary>
	public static class DXNativeDrawing
	{
	}
}

namespace DevExpress.Export
{
	/// <summary>Export options of the controls (named by the code's usings only).</summary>
	public static class ExportSettings
	{
	}
}

namespace DevExpress.Data.Linq
{
	/// <summary>A data source that queries a LINQ provider on demand (named by the code's usings only).</summary>
	public class LinqServerModeSource : System.ComponentModel.Component
	{
	}
}

namespace DevExpress.Data.Linq.Helpers
{
	/// <summary>Turns criteria into LINQ expressions (named by the code's usings only).</summary>
	public static class CriteriaToExpressionConverter
	{
	}
}
