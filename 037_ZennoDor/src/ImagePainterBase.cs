/// <summary>
/// Base for single-image painters: Draw takes a lock on the image and then calls the subclass's
/// DrawContent, so no two draws of the same Image object overlap.
/// </summary>
internal abstract class ImagePainterBase
  : CellPainter
{
    private readonly System.Drawing.Image image;

    public System.Drawing.Image BaseImage { get { return image; } }

    protected ImagePainterBase(System.Drawing.Image image)
    {
        this.image = image;
    }

    protected abstract void DrawContent(DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e);

    public void Draw(DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
    {
        // A null image makes this lock throw.
        lock (BaseImage)
        {
            DrawContent(e);
        }
    }
}
