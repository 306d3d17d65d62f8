internal class PenBorderPainter
  : CellPainter
{
    private readonly System.Drawing.Pen pen;
    private readonly System.Windows.Forms.Padding padding;

    public PenBorderPainter(System.Drawing.Pen pen, System.Windows.Forms.Padding padding)
    {
        this.pen = pen;
        this.padding = padding;
    }

    public void Draw(DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
    {
        e.Graphics.DrawRectangle(pen, DevExpress.Utils.Extensions.RectangleExtensions.ApplyPadding(e.Bounds, padding));
    }
}
