using DevExpress.XtraGrid.Views.Base;

/// <summary>
/// Draws a grid cell whose value it is (the painters of RowCellCustomDrawAdapters.cs; the trips grid draws its cells
/// through them).
/// </summary>
interface CellPaintHandler
{
	void PerformDraw(RowCellCustomDrawEventArgs e);
}
