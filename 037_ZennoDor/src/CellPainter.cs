using DevExpress.XtraGrid.Views.Base;

/// <summary>
/// Draws a grid cell whose value it is (037's painters: text, pen border, brush fill, images; the trips grid's
/// OnCellCustomDraw draws a cell through it). 036's painters are CellPaintHandler's.
/// </summary>
interface CellPainter
{
	void Draw(RowCellCustomDrawEventArgs e);
}
