// Stand-in for DevExpress (not served by NuGet here), added by t2-gsc for 036's tech control: a grid view's columns made
// from a given data source (a table's visible columns, or a list's item properties) and its custom summary event (the
// stand-in computes no footer summaries, so it is never raised; the banded view has it through the grid view); a layout
// control's Changed (raised after each layout pass), an appearance's fore pen, and a grid cell's row (its handle and
// record) and appearance; a control's ShowToolTips (kept only).
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Views.Grid
{
	public partial class GridView
	{
		public event DevExpress.Data.CustomSummaryEventHandler CustomSummaryCalculate;

		/// <summary>Creates the columns for the fields of the data source (a table's hidden columns get none).</summary>
		public void PopulateColumns(object dataSource)
		{
			BeginInit();
			Columns.Clear();
			if (dataSource is DataTable table)
			{
				foreach (DataColumn column in table.Columns)
					if (column.ColumnMapping != MappingType.Hidden)
						Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn { FieldName = column.ColumnName, Caption = column.Caption, Visible = true });
			}
			else if (dataSource != null)
			{
				foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(dataSource))
					Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn { FieldName = property.Name, Caption = property.DisplayName, Visible = true });
			}
			EndInit();
		}
	}
}

namespace DevExpress.XtraLayout
{
	public partial class LayoutControl
	{
		/// <summary>Raised after each layout pass (the properties registry's interval selector follows its layout).</summary>
		public event System.EventHandler Changed;
	}
}

namespace DevExpress.Utils
{
	public partial class AppearanceObject
	{
		/// <summary>A pen of the fore colour (the system text colour when none is set).</summary>
		public System.Drawing.Pen GetForePen(DevExpress.Utils.Drawing.GraphicsCache cache) => new System.Drawing.Pen(GetForeColor());
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public partial class GridCellInfo
	{
		/// <summary>The cell's row (its handle and record), where the drawing gives one.</summary>
		public GridDataRowInfo RowInfo { get; set; }

		/// <summary>The cell's appearance.</summary>
		public DevExpress.Utils.AppearanceObject Appearance { get; set; } = new DevExpress.Utils.AppearanceObject();
	}

	/// <summary>A data row being drawn: its handle and its record.</summary>
	public class GridDataRowInfo
	{
		public GridDataRowInfo(int rowHandle, object rowKey)
		{
			RowHandle = rowHandle;
			RowKey = rowKey;
		}

		public int RowHandle { get; }
		public object RowKey { get; }
	}
}

namespace DevExpress.XtraEditors
{
	// A control's tool tips shown or not (the data viewer's split form turns them off); kept, no tool tips are drawn.
	public abstract partial class BaseControl
	{
		public bool ShowToolTips { get; set; } = true;
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	// A cell's drawing arguments made by the caller itself (the data viewer and stages viewer read a cell's text so).
	public partial class RowCellCustomDrawEventArgs
	{
		public RowCellCustomDrawEventArgs(DevExpress.Utils.Drawing.GraphicsCache cache, System.Drawing.Rectangle bounds, DevExpress.Utils.AppearanceObject appearance,
			int rowHandle, DevExpress.XtraGrid.Columns.GridColumn column, object cellValue, string displayText)
			: this(rowHandle, column, appearance)
		{
			Graphics = cache?.Graphics;
			Bounds = bounds;
			CellValue = cellValue;
			DisplayText = displayText;
		}
	}
}
