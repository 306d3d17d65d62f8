/// <summary>
/// Draws the held image in the cell, placed by the appearance's horizontal alignment, inside the
/// base class lock.
/// </summary>
internal class AlignedImagePainter
  : ImagePainterBase
{
    public AlignedImagePainter(System.Drawing.Image image)
      : base(image)
    {
    }

    protected override void DrawContent(DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
    {
        ZennoDor.UI.Extenders.ImageExtenders.DrawImageWithAlign(e.Graphics, e.Appearance.TextOptions.HAlignment, e.Bounds, BaseImage);
    }
}
