// DevExpress stand-in: members the start form's controls and the constructor form use (s3-start)
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraLayout
{
	/// <summary>The cell a layout item takes in a table layout group: its row, column and column span.</summary>
	public class OptionsTableLayoutItem
	{
		public int RowIndex { get; set; }
		public int ColumnIndex { get; set; }
		public int ColumnSpan { get; set; } = 1;
		public int RowSpan { get; set; } = 1;
	}

	public abstract partial class BaseLayoutItem
	{
		public OptionsTableLayoutItem OptionsTableLayoutItem { get; } = new OptionsTableLayoutItem();
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public partial class GridHitInfo
	{
		/// <summary>A hit on a column's header.</summary>
		public bool InColumn => InColumnPanel && Column != null;
	}
}

namespace DevExpress.XtraTreeList
{
	public partial class TreeList
	{
		/// <summary>A parent id below 0 appends at the root.</summary>
		public TreeListNode AppendNode(object nodeData, int parentNodeId) => AppendNode(nodeData, parentNodeId < 0 ? null : FindNodeByID(parentNodeId));
	}

	public partial class CustomDrawNodeCellEventArgs
	{
		/// <summary>The cell's editor view info: its bounds are the cell's.</summary>
		public BaseEditViewInfo EditViewInfo => new BaseEditViewInfo(null) { Bounds = Bounds };
	}
}

namespace DevExpress.XtraEditors.ViewInfo
{
	public partial class BaseEditViewInfo
	{
		/// <summary>Where the content goes: the client rectangle.</summary>
		public Rectangle ContentRect => ClientRectangle;
	}
}

namespace DevExpress.Utils
{
	public partial class AppearanceObject
	{
		public Brush GetBackBrush(GraphicsCache cache, Rectangle bounds) => GetBackBrush(cache);
	}
}
