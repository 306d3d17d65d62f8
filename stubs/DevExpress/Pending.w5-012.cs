// Stand-in (DevExpress) for what 011's online server view (OnlineDeviceProviderServer) calls: a grid column's width
// and position changes as the view reports them (raised when the user drags a column's width or place on the grid), the row under
// a point, a column's show/hide and edit-form options (kept), a format applied to a value, and a split container's
// splitter moved by the user.
namespace DevExpress.XtraGrid.Views.Base
{
	public class ColumnEventArgs : System.EventArgs
	{
		public ColumnEventArgs(DevExpress.XtraGrid.Columns.GridColumn column) { Column = column; }
		public DevExpress.XtraGrid.Columns.GridColumn Column { get; }
	}

	public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public partial class GridView
	{
		public event DevExpress.XtraGrid.Views.Base.ColumnEventHandler ColumnWidthChanged;

		public event System.EventHandler ColumnPositionChanged;

		internal void RaiseColumnWidthChanged(DevExpress.XtraGrid.Columns.GridColumn column) =>
			ColumnWidthChanged?.Invoke(this, new DevExpress.XtraGrid.Views.Base.ColumnEventArgs(column));

		internal void RaiseColumnPositionChanged() => ColumnPositionChanged?.Invoke(this, System.EventArgs.Empty);

		/// <summary>The row object under a point of the grid (client coordinates), or null.</summary>
		public object GetRowByPoint(System.Drawing.Point point)
		{
			var info = CalcHitInfo(point);
			return info.InRowCell ? GetRow(info.RowHandle) : null;
		}
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public partial class OptionsColumnEditForm
	{
		public DevExpress.Utils.DefaultBoolean Visible { get; set; }
	}

	public partial class GridColumn
	{
		/// <summary>The width the user dragged the grid's column to: kept, and reported by the view.</summary>
		internal void WidthChangedOnGrid(int newWidth)
		{
			if (width == newWidth)
				return;
			width = newWidth;
			(View as DevExpress.XtraGrid.Views.Grid.GridView)?.RaiseColumnWidthChanged(this);
		}

		/// <summary>The place the user dragged the grid's column to: kept as its visible index.</summary>
		internal void PlaceChangedOnGrid(int newIndex) => visibleIndex = newIndex;
	}

	public partial class OptionsColumn
	{
		public bool AllowShowHide { get; set; } = true;
	}
}

namespace DevExpress.Utils
{
	public partial class FormatInfo
	{
		/// <summary>The value as its format shows it (FormatString as string.Format's format), or its plain text.</summary>
		public string GetDisplayText(object value) =>
			string.IsNullOrEmpty(FormatString) ? System.Convert.ToString(value)
			: FormatString.Contains("{") ? string.Format(FormatString, value)
			: string.Format("{0:" + FormatString + "}", value);
	}
}

namespace DevExpress.XtraEditors
{
	public partial class SplitContainerControl
	{
		/// <summary>Raised when the user moves the splitter (as SplitterPositionChanged).</summary>
		public event System.EventHandler SplitterMoved
		{
			add => SplitterPositionChanged += value;
			remove => SplitterPositionChanged -= value;
		}
	}
}
