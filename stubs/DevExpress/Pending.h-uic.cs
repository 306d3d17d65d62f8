// Stand-in for DevExpress (not served by NuGet here): members that 023's schedule editor calls and the
// stand-in lacked, and what 019's routing keys grid draws with (added by the helper on branch h-uic, to be
// folded into the files of their namespaces).
// Plain WinForms (the grid is a DataGridView); only the members the code calls.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Columns
{
	public partial class GridColumn
	{
		/// <summary>The width the column takes on screen (0 when hidden).</summary>
		public int VisibleWidth => !Visible ? 0
			: View?.GridControl?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == this)?.Width ?? Width;
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	/// <summary>A cell as the view shows it: its column and its bounds in the grid's client area.</summary>
	public class GridCellInfo
	{
		public GridCellInfo(DevExpress.XtraGrid.Columns.GridColumn column, Rectangle bounds)
		{
			Column = column;
			Bounds = bounds;
		}

		public DevExpress.XtraGrid.Columns.GridColumn Column { get; }
		public Rectangle Bounds { get; }
	}

	public partial class GridViewInfo
	{
		/// <summary>The cell of a row and column (null when the grid does not show the column).</summary>
		public GridCellInfo GetGridCellInfo(int rowHandle, DevExpress.XtraGrid.Columns.GridColumn column)
		{
			var grid = View.GridControl;
			var shown = grid?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
			if (shown == null || rowHandle < 0 || rowHandle >= grid.Rows.Count)
				return null;
			return new GridCellInfo(column, grid.GetCellDisplayRectangle(shown.Index, rowHandle, false));
		}
	}
}

namespace DevExpress.Utils
{
	public partial class AppearanceObject
	{
		/// <summary>Draws the text in the bounds with the font and fore colour, laid out by the given format.</summary>
		public void DrawString(DevExpress.Utils.Drawing.GraphicsCache cache, string text, Rectangle bounds, StringFormat format)
		{
			using (var brush = new SolidBrush(GetForeColor()))
				cache.Graphics.DrawString(text ?? string.Empty, GetFont(), brush, bounds, format);
		}
	}
}

namespace DevExpress.Utils.Drawing
{
	public partial class GraphicsCache
	{
		/// <summary>The painter of focus frames (019's routing keys grid draws its focused cell with it).</summary>
		public DevExpress.Utils.Paint.XPaint Paint { get; } = new DevExpress.Utils.Paint.XPaint();
	}
}

namespace DevExpress.Utils.Paint
{
	/// <summary>Draws focus frames as WinForms does.</summary>
	public class XPaint
	{
		public void DrawFocusRectangle(Graphics graphics, Rectangle bounds, Color foreColor, Color backColor) =>
			ControlPaint.DrawFocusRectangle(graphics, bounds, foreColor, backColor);
	}
}
