/// <summary>
/// Runs an ordered list of painters on one cell, and any painter can stop the rest by setting
/// Handled.
/// </summary>
internal class CompositePainter
  : CellPainter
{
    private readonly System.Collections.Generic.List<CellPainter> painters;

    public System.Collections.Generic.List<CellPainter> Painters { get { return painters; } }

    public CompositePainter() 
    {
        painters = new System.Collections.Generic.List<CellPainter>();
    }

    public void Add(CellPainter painter)
    {
        Painters.Add(painter);
    }

    public void Draw(DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
    {
        foreach (CellPainter painter in Painters)
        {
            // Checked before each painter, so later painters are skipped once one sets Handled; if
            // Handled is already true on entry, nothing draws.
            if (e.Handled)
            {
                return;
            }

            painter.Draw(e);
        }
    }
}
