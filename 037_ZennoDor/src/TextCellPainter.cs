/// <summary>
/// Draws a fixed string in a cell with the appearance's font, fore brush and string format, and
/// returns that string from ToString.
/// </summary>
internal class TextCellPainter
  : CellPainter
{
    private readonly string value;

    public string Value { get { return value; } }

    public TextCellPainter(string value)
    {
        this.value = value;
    }

    public void Draw(DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
    {
        System.Drawing.Rectangle bounds = e.Bounds;

        // For grid cells, the text goes in the view info's text bounds: the cell location is
        // shifted by the text bounds location, and the size is the text bounds size. Other cells
        // use the full cell bounds.
        if (e.Cell is DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo cellInfo)
        {
            System.Drawing.Rectangle textBounds = cellInfo.ViewInfo.GetTextBounds();
            bounds = new System.Drawing.Rectangle(DevExpress.Utils.Extensions.PointExtensions.WithOffset(bounds.Location, textBounds.Location), textBounds.Size);
        }

        e.Graphics.DrawString(Value, e.Appearance.Font, e.Appearance.GetForeBrush(e.Cache), (System.Drawing.RectangleF)bounds, e.Appearance.GetStringFormat());
    }

    public override string ToString()
    {
        return Value;
    }
}
