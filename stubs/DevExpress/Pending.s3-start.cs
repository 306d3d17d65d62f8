// DevExpress stand-in: members the start form's controls use (s3-start)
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
