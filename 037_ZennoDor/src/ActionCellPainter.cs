/// <summary>
/// Wraps a caller-supplied delegate as a cell painter, so Draw just forwards the grid's custom-draw
/// arguments to it.
/// </summary>
internal class ActionCellPainter
  : CellPainter
{
    private readonly System.Action<DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs> action;

    public ActionCellPainter(System.Action<DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs> action)
    {
        // Rejecting null here means Draw never has to check.
        if (action == null)
        {
            throw new System.ArgumentNullException(ResourceStrings.Decrypt("", 58861));
        }

        this.action = action;
    }

    public void Draw(DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
    {
        action.Invoke(e);
    }
}
