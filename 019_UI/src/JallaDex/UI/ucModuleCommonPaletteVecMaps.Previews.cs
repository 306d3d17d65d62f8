// The palette page's members its code and designer call, which no file holds: the designer's behaviour manager, the
// text size of the first list's objects, the line preview of the second list (the under line, then the line over it,
// each in its colour, width and dash), and a palette made from the engine's object types (in the page's language).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Maler;

namespace JallaDex.UI
{
    public partial class ucModuleCommonPaletteVecMaps
    {
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager = new DevExpress.Utils.Behaviors.BehaviorManager();

        private void OnFontSizeChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(PolygonGridView);
            palette.oTextSize = Convert.ToInt32(FontSizeEdit.Value);
            RenderPreviewText(palette);
        }

        private void DrawLinePreview(classPaletteVectorMaps e)
        {
            PolylineSwatchGraphics.Clear(Color.Transparent);
            float y = PolylineSecondPictureEdit.Height / 2f;
            float left = 5f;
            float right = PolylineSecondPictureEdit.Width - 5f;
            using (var under = new Pen(Color.FromArgb(e.oTwoColor), e.oTwoWidth) { DashStyle = e.oTwoTypeLine })
            using (var over = new Pen(Color.FromArgb(e.oColor), e.oWidth) { DashStyle = e.oTypeLine })
            {
                // A Custom dash has no pattern of its own, so 6 on, 6 off is supplied, as for the shape preview.
                if (under.DashStyle == DashStyle.Custom) under.DashPattern = new float[] { 6, 6 };
                if (over.DashStyle == DashStyle.Custom) over.DashPattern = new float[] { 6, 6 };
                if (e.oTwoWidth > 0) PolylineSwatchGraphics.DrawLine(under, left, y, right, y);
                if (e.oWidth > 0) PolylineSwatchGraphics.DrawLine(over, left, y, right, y);
            }
            PolylineSecondPictureEdit.Invalidate();
        }

        private classPaletteVectorMaps[] CreatePalettes(PaletteInfo[] part)
        {
            bool local = CurrentLanguage == StringTable.Lookup(31011);
            var palettes = new classPaletteVectorMaps[part.Length];
            for (int i = 0; i < part.Length; i++)
            {
                PaletteInfo info = part[i];
                palettes[i] = new classPaletteVectorMaps
                {
                    sType = info.objectType,
                    sString = local ? info.objectString : info.objectStringEngl,
                    sTypeGroup = local ? info.objectTypeGroup : info.objectTypeGroupEngl,
                    oImage = info.objectImage,
                    oTypeInt = info.objectTypeInt,
                    oColor = info.objectColor,
                    oTwoColor = info.objectTwoColor,
                    oWidth = info.objectWidth,
                    oTwoWidth = info.objectTwoWidth,
                    oLayerPriority = info.objectLayerPriority,
                    oFontColor = info.objectFontColor,
                    olfWeight = info.objectlfWeight,
                    olfItalic = info.objectlfItalic,
                    olfUnderline = info.objectlfUnderline,
                    olfTypeFont = info.objectlfTypeFont,
                    oTextSize = info.objectTextSize,
                    oTypeLine = info.objectTypeLine,
                    oTwoTypeLine = info.objectTwoTypeLine,
                    oYesNo = info.objectYesNo,
                    oZoomType = info.objectZoomType,
                    oVisibly = info.objectVisibly
                };
            }
            return palettes;
        }
    }
}
