/// <summary>
/// Fills the cell rectangle, shrunk by a fixed padding, with a fixed brush; it never sets Handled,
/// so a composite keeps going after it.
/// </summary>
internal class BrushFillPainter
  : CellPainter
{
    private readonly System.Drawing.Brush brush;
    private readonly System.Windows.Forms.Padding padding;

    public BrushFillPainter(System.Drawing.Brush brush, System.Windows.Forms.Padding padding)
    {
        this.brush = brush;
        this.padding = padding;
    }

    public void Draw(DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
    {
        e.Graphics.FillRectangle(brush, DevExpress.Utils.Extensions.RectangleExtensions.ApplyPadding(e.Bounds, padding));
    }
}
