/*
 * Shows the style of the focused palette entry from one of two grids in its option editors and
 * draws previews of it onto picture editors. BindOptionControls serves the focused row of
 * PolylineGridView and BindLineControls the focused row of PointerGridView; each writes the
 * entry's fields into editors and then renders text, shape or image previews. The rendering
 * methods share the same TextBrush, BorderPen, swatch Graphics objects, sample string and font
 * list. Each one resets the brush colour and pen settings it needs before drawing.
 * BuildLegendImages fills ComboImages with one line sample per entry in DashStyles, so that list
 * sets the order of the dash combo items.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarraTix;
using GarraTix.UI;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid.Views.Grid;

namespace JallaDex.UI
{
    public partial class ucModuleCommonPaletteVecMaps : ModuleControl
    {
        /// <summary>
        /// Fills the polyline-side editors from the entry focused in PolylineGridView and redraws
        /// its text and line previews.
        /// </summary>
        private void BindOptionControls()
        {
            classPaletteVectorMaps e = GetFocusedPalette(PolylineGridView);
            // With no entry focused, all four groups are hidden so nothing can be edited, and the
            // method stops before reading any field.
            if (e == null)
            {
                PolygonStyleGroup.Visible = PolygonGroup.Visible = FontGroup.Visible = LineGroup.Visible = false;
                return;
            }
            PolygonStyleGroup.Visible = PolygonGroup.Visible = FontGroup.Visible = LineGroup.Visible = true;

            // Each field is written with its change handler detached and then reattached, so
            // loading a value does not fire the handler as if the user had edited it.
            PolygonColorEdit.EditValueChanged -= new EventHandler(OnPolygonColorChanged);
            // Color.FromArgb reads the stored int as a packed 32-bit ARGB value, so alpha is kept.
            PolygonColorEdit.Color = Color.FromArgb(e.oColor);
            PolygonColorEdit.EditValueChanged += new EventHandler(OnPolygonColorChanged);

            PolygonTwoColorEdit.EditValueChanged -= new EventHandler(OnPolygonTwoColorChanged);
            PolygonTwoColorEdit.Color = Color.FromArgb(e.oTwoColor);
            PolygonTwoColorEdit.EditValueChanged += new EventHandler(OnPolygonTwoColorChanged);

            PointerSizeEdit.EditValueChanged -= new EventHandler(OnPointerSizeChanged);
            PointerSizeEdit.Value = e.oWidth;
            PointerSizeEdit.EditValueChanged += new EventHandler(OnPointerSizeChanged);

            PolygonWidthEdit.EditValueChanged -= new EventHandler(SecondWidthChanged);
            PolygonWidthEdit.Value = e.oTwoWidth;
            PolygonWidthEdit.EditValueChanged += new EventHandler(SecondWidthChanged);

            PolygonTypeComboBox.SelectedIndexChanged -= new EventHandler(LineTypeChanged);
            // Array.IndexOf returns -1 when the stored style is not in DashStyles; otherwise the
            // combo index lines up with the legend images built in the same DashStyles order.
            PolygonTypeComboBox.SelectedIndex = Array.IndexOf(DashStyles, e.oTypeLine);
            PolygonTypeComboBox.SelectedIndexChanged += new EventHandler(LineTypeChanged);

            PolylineTypeComboBox.SelectedIndexChanged -= new EventHandler(TwoLineTypeChanged);
            PolylineTypeComboBox.SelectedIndex = Array.IndexOf(DashStyles, e.oTwoTypeLine);
            PolylineTypeComboBox.SelectedIndexChanged += new EventHandler(TwoLineTypeChanged);

            FontWidthEdit.EditValueChanged -= new EventHandler(FontWidthChanged);
            FontWidthEdit.Value = e.oTextSize;
            FontWidthEdit.EditValueChanged += new EventHandler(FontWidthChanged);

            PolygonFontColorEdit.EditValueChanged -= new EventHandler(OnPolygonFontColorChanged);
            PolygonFontColorEdit.Color = Color.FromArgb(e.oFontColor);
            PolygonFontColorEdit.EditValueChanged += new EventHandler(OnPolygonFontColorChanged);

            PolygonUnderlineCheckEdit.CheckedChanged -= new EventHandler(OnPolygonBoldChanged);
            PolygonUnderlineCheckEdit.Checked = e.olfWeight;
            PolygonUnderlineCheckEdit.CheckedChanged += new EventHandler(OnPolygonBoldChanged);

            PolygonItalicCheckEdit.CheckedChanged -= new EventHandler(ItalicChanged);
            PolygonItalicCheckEdit.Checked = e.olfItalic;
            PolygonItalicCheckEdit.CheckedChanged += new EventHandler(ItalicChanged);

            PolygonBoldCheckEdit.CheckedChanged -= new EventHandler(OnPolygonUnderlineChanged);
            PolygonBoldCheckEdit.Checked = e.olfUnderline;
            PolygonBoldCheckEdit.CheckedChanged += new EventHandler(OnPolygonUnderlineChanged);

            PolygonLookUpEdit.EditValueChanged -= new EventHandler(OnPolygonLookUpChanged);
            // The font is stored as an index into IndexNameItems, and the preview methods use that
            // same index to get the family name.
            PolygonLookUpEdit.EditValue = e.olfTypeFont;
            PolygonLookUpEdit.EditValueChanged += new EventHandler(OnPolygonLookUpChanged);

            PolylineVisibleCheckEdit.CheckedChanged -= new EventHandler(YesNoToggled);
            PolylineVisibleCheckEdit.Checked = e.oYesNo;
            PolylineVisibleCheckEdit.CheckedChanged += new EventHandler(YesNoToggled);

            PolylineZoomLookUpEdit.EditValueChanged -= new EventHandler(PrimaryZoomChanged);
            PolylineZoomLookUpEdit.EditValue = e.oZoomType;
            PolylineZoomLookUpEdit.EditValueChanged += new EventHandler(PrimaryZoomChanged);

            // The previews are drawn last, after every editor holds the entry's values.
            RenderSecondaryPreviewText(e);
            DrawLinePreview(e);
        }

        /// <summary>
        /// Same pattern as BindOptionControls, but for the entry focused in PointerGridView: it
        /// hides or shows the font and picture groups, loads the font editors and zoom, and then
        /// draws the text preview and shows the entry's image.
        /// </summary>
        private void BindLineControls()
        {
            classPaletteVectorMaps e = GetFocusedPalette(PointerGridView);
            // A null entry hides both groups and leaves the editors with their previous values.
            if (e == null)
            {
                FontStyleGroup.Visible = PictureGroup.Visible = false;
                return;
            }
            FontStyleGroup.Visible = PictureGroup.Visible = true;

            FontUnderlineCheckEdit.CheckedChanged -= new EventHandler(BoldChanged);
            FontUnderlineCheckEdit.Checked = e.olfWeight;
            FontUnderlineCheckEdit.CheckedChanged += new EventHandler(BoldChanged);

            FontItalicCheckEdit.CheckedChanged -= new EventHandler(FontItalicChanged);
            FontItalicCheckEdit.Checked = e.olfItalic;
            FontItalicCheckEdit.CheckedChanged += new EventHandler(FontItalicChanged);

            FontBoldCheckEdit.CheckedChanged -= new EventHandler(UnderlineChanged);
            FontBoldCheckEdit.Checked = e.olfUnderline;
            FontBoldCheckEdit.CheckedChanged += new EventHandler(UnderlineChanged);

            FontStyleSpinEdit.ValueChanged -= new EventHandler(TextSizeChanged);
            FontStyleSpinEdit.Value = e.oTextSize;
            FontStyleSpinEdit.ValueChanged += new EventHandler(TextSizeChanged);

            FontColorEdit.ColorChanged -= new EventHandler(FontColorChanged);
            FontColorEdit.Color = Color.FromArgb(e.oFontColor);
            FontColorEdit.ColorChanged += new EventHandler(FontColorChanged);

            FontLookUpEdit.EditValueChanged -= new EventHandler(TypeFontChanged);
            FontLookUpEdit.EditValue = e.olfTypeFont;
            FontLookUpEdit.EditValueChanged += new EventHandler(TypeFontChanged);

            PointerZoomLookUpEdit.EditValueChanged -= new EventHandler(SecondaryZoomChanged);
            PointerZoomLookUpEdit.EditValue = e.oZoomType;
            PointerZoomLookUpEdit.EditValueChanged += new EventHandler(SecondaryZoomChanged);

            RenderTertiaryPreviewText(e);
            SetPreviewImage(e);
        }

        /// <summary>
        /// Draws strExample in the entry's font and colour, centred in PointerPictureEdit, onto
        /// ColorSwatchGraphics.
        /// </summary>
        private void RenderPreviewText(classPaletteVectorMaps e)
        {
            SizeF textSize;
            Color colorBack = Color.Transparent;
            // The swatch is cleared to transparent first, so no earlier sample text is left
            // behind.
            ColorSwatchGraphics.Clear(colorBack);

            // Starts with no style bits and ORs in Bold, Italic and Underline for each flag that
            // is set; for example, weight and underline set gives Bold | Underline.
            FontStyle BaseStyle = 0;
            if (e.olfWeight == true) BaseStyle |= FontStyle.Bold;
            if (e.olfItalic == true) BaseStyle |= FontStyle.Italic;
            if (e.olfUnderline == true) BaseStyle |= FontStyle.Underline;
            // The size is the entry's oTextSize in the Font default unit of points.
            Font font = new Font(IndexNameItems[e.olfTypeFont].name, e.oTextSize, BaseStyle);

            TextBrush.Color = Color.FromArgb(e.oFontColor);

            textSize = ColorSwatchGraphics.MeasureString(strExample, font);
            // Centring uses half the leftover space on each axis; for example, a 200-wide box and
            // a 120-wide string gives x = 40.
            ColorSwatchGraphics.DrawString(strExample, font, TextBrush, (PointerPictureEdit.Width - textSize.Width) / 2, (PointerPictureEdit.Height - textSize.Height) / 2);
            PointerPictureEdit.Invalidate();
        }

        /// <summary>
        /// Draws a DefaultCellWidth by DefaultCellHeight rectangle, filled with oColor and outlined
        /// with the oTwoColor pen, centred in PointerSecondPictureEdit.
        /// </summary>
        private void DrawShapePreview(classPaletteVectorMaps e)
        {
            float centrX, centrY;

            LineSwatchGraphics.Clear(Color.Transparent);

            centrX = PointerSecondPictureEdit.Width / 2f;
            centrY = PointerSecondPictureEdit.Height / 2f;
            // The four corners run clockwise from top-left; for example, centre (100, 50) with
            // cell size 40 by 20 gives (80,40), (120,40), (120,60) and (80,60).
            PointF[] points = new PointF[4];

            points[0].X = centrX - DefaultCellWidth / 2f;
            points[0].Y = centrY - DefaultCellHeight / 2f;

            points[1].X = centrX + DefaultCellWidth / 2f;
            points[1].Y = centrY - DefaultCellHeight / 2f;

            points[2].X = centrX + DefaultCellWidth / 2f;
            points[2].Y = centrY + DefaultCellHeight / 2f;

            points[3].X = centrX - DefaultCellWidth / 2f;
            points[3].Y = centrY + DefaultCellHeight / 2f;

            // TextBrush is shared with the text previews, so its colour is set here before every
            // fill.
            TextBrush.Color = Color.FromArgb(e.oColor);
            LineSwatchGraphics.FillPolygon(TextBrush, points);

            // BorderPen is shared with BuildLegendImages, which leaves it at width 2, so colour,
            // width and dash style are all reset for each entry.
            BorderPen.Color = Color.FromArgb(e.oTwoColor);
            BorderPen.Width = e.oWidth;
            BorderPen.DashStyle = e.oTypeLine;
            // A custom dash has no built-in pattern, so it is given 6-on, 6-off; other styles keep
            // their standard dashes.
            if (BorderPen.DashStyle == DashStyle.Custom)
                BorderPen.DashPattern = new float[] { 6, 6 };
            LineSwatchGraphics.DrawPolygon(BorderPen, points);
            PointerSecondPictureEdit.Invalidate();
        }

        /// <summary>
        /// Rebuilds the dash-style sample images for the line type combo, drawn in black or white
        /// to contrast with the skin's window colour.
        /// </summary>
        private void BuildLegendImages(UserLookAndFeel e)
        {
            Color colorBack;

            ComboImages.Clear();
            Size size = TypeLineComboBox.Size;
            // Each image is 20 pixels narrower than the combo; for example, a width of 150 gives
            // 130-pixel images.
            int width = size.Width - 20;
            int height = size.Height;
            ComboImages.ImageSize = new Size(width, height);
            BorderPen.Width = 2;

            colorBack = DevExpress.Skins.CommonSkins.GetSkin(e).Colors[DevExpress.Skins.CommonColors.Window];
            // White is chosen if any channel is below 128; for example, a window colour of (240,
            // 240, 100) still gets a white pen because blue is under 128.
            if ((colorBack.R < 128) || (colorBack.G < 128) || (colorBack.B < 128))
                BorderPen.Color = Color.White;
            else
                BorderPen.Color = Color.Black;
            // The pattern is set once before the loop, so the Custom entry draws as 6-on, 6-off
            // while the standard styles use their own dashes.
            BorderPen.DashPattern = new float[] { 6, 6 };
            // One image is added per DashStyles entry, in the same order, so image index i matches
            // the combo index that BindOptionControls works out for style i.
            for (int index = 0; index < DashStyles.Length; index++)
            {
                BorderPen.DashStyle = DashStyles[index];
                Bitmap image = new Bitmap(width, height);
                Graphics g = Graphics.FromImage(image);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // The line is drawn across the middle row with a 5-pixel margin at each end; for
                // example, a 130-wide image gets a line from x = 5 to x = 125.
                g.DrawLine(BorderPen, 5, image.Height / 2, image.Width - 5, image.Height / 2);
                ComboImages.AddImage(image);
            }
        }

        /// <summary>
        /// Same text rendering as RenderPreviewText, drawn onto PolygonSwatchGraphics and centred
        /// in PolylinePictureEdit.
        /// </summary>
        private void RenderSecondaryPreviewText(classPaletteVectorMaps e)
        {
            SizeF textSize;
            Color colorBack = Color.Transparent;
            PolygonSwatchGraphics.Clear(colorBack);

            FontStyle BaseStyle = 0;
            if (e.olfWeight == true) BaseStyle |= FontStyle.Bold;
            if (e.olfItalic == true) BaseStyle |= FontStyle.Italic;
            if (e.olfUnderline == true) BaseStyle |= FontStyle.Underline;
            // A font index outside IndexNameItems makes this indexer throw before anything is
            // drawn.
            Font font = new Font(IndexNameItems[e.olfTypeFont].name, e.oTextSize, BaseStyle);

            TextBrush.Color = Color.FromArgb(e.oFontColor);

            textSize = PolygonSwatchGraphics.MeasureString(strExample, font);
            PolygonSwatchGraphics.DrawString(strExample, font, TextBrush, (PolylinePictureEdit.Width - textSize.Width) / 2, (PolylinePictureEdit.Height - textSize.Height) / 2);
            PolylinePictureEdit.Invalidate();
        }

        /// <summary>
        /// Same text rendering as RenderPreviewText, drawn onto PointSwatchGraphics.
        /// </summary>
        private void RenderTertiaryPreviewText(classPaletteVectorMaps e)
        {
            SizeF textSize;
            Color colorBack = Color.Transparent;
            PointSwatchGraphics.Clear(colorBack);

            FontStyle BaseStyle = 0;
            if (e.olfWeight == true) BaseStyle |= FontStyle.Bold;
            if (e.olfItalic == true) BaseStyle |= FontStyle.Italic;
            if (e.olfUnderline == true) BaseStyle |= FontStyle.Underline;
            Font font = new Font(IndexNameItems[e.olfTypeFont].name, e.oTextSize, BaseStyle);

            TextBrush.Color = Color.FromArgb(e.oFontColor);

            // The position is centred using the size of PolylinePictureEdit.
            textSize = PointSwatchGraphics.MeasureString(strExample, font);
            PointSwatchGraphics.DrawString(strExample, font, TextBrush, (PolylinePictureEdit.Width - textSize.Width) / 2, (PolylinePictureEdit.Height - textSize.Height) / 2);
            PolygonPictureEdit.Invalidate();
        }

        /// <summary>
        /// Shows the entry's own image object in PolygonSecondPictureEdit.
        /// </summary>
        private void SetPreviewImage(classPaletteVectorMaps e)
        {
            // Holds the image's monitor while assigning, so the assignment cannot interleave with
            // other code that locks the same image.
            lock (e.oImage)
            {
                PolygonSecondPictureEdit.Image = e.oImage;
            }
        }

        /// <summary>
        /// Returns the focused row of the given grid as a palette entry.
        /// </summary>
        private classPaletteVectorMaps GetFocusedPalette(GridView view)
        {
            // The as cast gives null when there is no focused row or the row is of another type,
            // and callers treat null as having nothing to edit.
            return view.GetFocusedRow() as classPaletteVectorMaps;
        }
    }
}
