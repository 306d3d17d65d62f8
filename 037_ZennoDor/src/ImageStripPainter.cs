/// <summary>
/// Draws a row of equal-width, optionally tinted images plus a caption in one cell, both positioned
/// by the column's horizontal alignment, then marks the cell handled.
/// </summary>
internal class ImageStripPainter
  : CellPainter
{
    private readonly System.Drawing.Image[] images;
    private readonly int[] colors;
    private readonly string text;
    private readonly System.Drawing.Size imageSize;
    private readonly System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes();

    public ImageStripPainter(System.Drawing.Image[] images, int[] colors, System.Drawing.Size imageSize, string text)
    {
        this.images = images;
        this.colors = colors;
        this.text = text;
        this.imageSize = imageSize;
    }

    public void Draw(DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
    {
        DevExpress.Utils.HorzAlignment alignment = e.Column.AppearanceCell.TextOptions.HAlignment;
        int imageWidth = imageSize.Width;
        int offset = 0;
        // With no images, Near or other alignments keep one empty image slot before the text, and
        // Far ends the text one slot from the right.
        int start = (alignment == DevExpress.Utils.HorzAlignment.Far) ? e.Bounds.Width - imageWidth - 2 : 2 + imageWidth + 2;

        if (images != null)
        {
            // For Far the strip is right-aligned: width 100, image width 16, three images gives a
            // strip of 18*3-2=52 and start 100-52-2=46.
            start = (alignment != DevExpress.Utils.HorzAlignment.Far) ? 2 : e.Bounds.Width - ((imageWidth + 2) * images.Length - 2) - 2;

            for (int index = 0; index < images.Length; index++)
            {
                System.Drawing.Image image = images[index];

                lock (image)
                {
                    int left = offset + start;

                    // An image is drawn only if it fits fully inside the cell, but offset still
                    // advances, so a skipped slot stays empty.
                    if (left >= 0 && left + imageWidth <= e.Bounds.Width)
                    {
                        // When colors is given, it is indexed in step with images, so it needs at
                        // least as many entries.
                        imageAttributes.SetColorMatrix(GarraTix.Extenders.ColorExtenders.getColorMatrix(colors != null ? System.Drawing.Color.FromArgb(colors[index]) : GarraTix.Extenders.ColorExtenders.noHue));
                        // The width is scaled to imageSize.Width, but the image keeps its own
                        // height and is centred vertically by it.
                        e.Graphics.DrawImage(image, new System.Drawing.Rectangle(e.Bounds.Left + left, e.Bounds.Top + (e.Bounds.Height - image.Height) / 2, imageWidth, image.Height), 0, 0, image.Width, image.Height, System.Drawing.GraphicsUnit.Pixel, imageAttributes);
                    }

                    offset += imageWidth + 2;
                }
            }
        }

        // Center and Default draw no text and leave Handled false, so other painters or default
        // drawing still run.
        if (alignment == DevExpress.Utils.HorzAlignment.Center || alignment == DevExpress.Utils.HorzAlignment.Default)
        {
            return;
        }

        System.Drawing.SizeF textSize = e.Graphics.MeasureString(text, e.Appearance.Font);
        float textLeft;

        if (alignment == DevExpress.Utils.HorzAlignment.Near)
        {
            // Near text starts after the strip; for the example above the start is 2 and the
            // offset is 54, so the text begins at 56.
            textLeft = offset + start;
        }
        else if (alignment == DevExpress.Utils.HorzAlignment.Far)
        {
            // Far text ends 2 pixels left of the strip.
            textLeft = start - textSize.Width - 2f;
        }
        else
        {
            textLeft = start - textSize.Width;
        }

        // Clamping keeps text off the left edge when the strip leaves too little room.
        if (textLeft < 2f)
        {
            textLeft = 2f;
        }

        // Near text runs to the cell's right edge; other alignments stop at the strip start.
        int textRight = (alignment != DevExpress.Utils.HorzAlignment.Near) ? start : e.Bounds.Width;
        float textWidth = textRight - textLeft;

        // A zero or negative width draws no text, but the cell is still marked handled.
        if (textWidth > 0f)
        {
            e.Graphics.DrawString(text, e.Appearance.Font, e.Appearance.GetForeBrush(e.Cache), new System.Drawing.RectangleF(e.Bounds.Left + textLeft, e.Bounds.Top + (e.Bounds.Height - textSize.Height) / 2f, textWidth, textSize.Height));
        }

        e.Handled = true;
    }
}
