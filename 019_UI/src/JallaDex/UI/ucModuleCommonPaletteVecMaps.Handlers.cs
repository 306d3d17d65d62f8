// The palette page's editors' handlers that no file holds, written beside the page's written ones (each stores its
// editor's value in the focused palette row of its grid and redraws that grid's preview): the object list's bold,
// underline, font, size and second colour, the second list's underline, bold, font colour, font and text size, the
// third list's italic and bold. As in the written ones, a handler's name tells the value it stores.
using System;

namespace JallaDex.UI
{
    public partial class ucModuleCommonPaletteVecMaps
    {
        private void OnPointerBoldChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(PolygonGridView);
            palette.olfWeight = PointerBoldCheckEdit.Checked;
            RenderPreviewText(palette);
        }

        private void OnPointerUnderlineChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(PolygonGridView);
            palette.olfUnderline = PointerUnderlineCheckEdit.Checked;
            RenderPreviewText(palette);
        }

        private void OnPointerLookUpChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(PolygonGridView);
            palette.olfTypeFont = (int)PointerLookUpEdit.EditValue;
            RenderPreviewText(palette);
        }

        private void OnPointerSizeChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(PolygonGridView);
            palette.oTextSize = Convert.ToInt32(PointerSizeEdit.Value);
            RenderPreviewText(palette);
        }

        private void OnPolylineTwoColorChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(PolygonGridView);
            palette.oTwoColor = PolylineTwoColorEdit.Color.ToArgb();
            DrawShapePreview(palette);
        }

        private void OnPolygonUnderlineChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(PolylineGridView);
            palette.olfUnderline = PolygonBoldCheckEdit.Checked;
            RenderSecondaryPreviewText(palette);
        }

        private void OnPolygonBoldChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(PolylineGridView);
            palette.olfWeight = PolygonUnderlineCheckEdit.Checked;
            RenderSecondaryPreviewText(palette);
        }

        private void OnPolygonFontColorChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(PolylineGridView);
            palette.oFontColor = PolygonFontColorEdit.Color.ToArgb();
            RenderSecondaryPreviewText(palette);
        }

        private void OnPolygonLookUpChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(PolylineGridView);
            palette.olfTypeFont = (int)PolygonLookUpEdit.EditValue;
            RenderSecondaryPreviewText(palette);
        }

        private void FontWidthChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(PolylineGridView);
            palette.oTextSize = Convert.ToInt32(FontWidthEdit.Value);
            RenderSecondaryPreviewText(palette);
        }

        private void FontItalicChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(PointerGridView);
            palette.olfItalic = FontItalicCheckEdit.Checked;
            RenderTertiaryPreviewText(palette);
        }

        private void BoldChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(PointerGridView);
            palette.olfWeight = FontUnderlineCheckEdit.Checked;
            RenderTertiaryPreviewText(palette);
        }
    }
}
