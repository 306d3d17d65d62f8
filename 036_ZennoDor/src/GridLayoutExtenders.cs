/*
 * Helpers for DevExpress bars, banded grids and lookup editors: mapping a flag to bar item
 * visibility, measuring the band panel height needed for wrapped band captions, and showing a
 * lookup value's raw text when it has no display entry. Height is measured recursively over the
 * band tree using one graphics cache.
 */
using System;
using System.Drawing;

using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;

internal static class GridLayoutExtenders {
    private static readonly StringFormat captionFormat = new StringFormat(StringFormatFlags.NoClip);

    public static BarItemVisibility ToBarItemVisibility(bool visible) {
        return visible ? BarItemVisibility.Always : BarItemVisibility.Never;
    }

    /// <summary>
    /// Returns -1 when measuring is off or the view lacks a grid control or banded view info; the
    /// cache is disposed even if measuring throws.
    /// </summary>
    public static int CalcBandPanelHeight(this BandedGridView bandedGridView, bool paintSetter) {
        if (!paintSetter)
            return -1;
        if (bandedGridView == null)
            throw new ArgumentNullException("bandedGridView");
        GridControl grid = bandedGridView.GridControl;
        if (grid == null)
            return -1;
        BandedGridViewInfo viewInfo = bandedGridView.GetViewInfo() as BandedGridViewInfo;
        if (viewInfo == null)
            return -1;
        GraphicsCache graphicsCache = grid.CreateGraphicsCache();
        try {
            return CalcBandsHeight(bandedGridView, graphicsCache, viewInfo.BandsInfo);
        } finally {
            graphicsCache?.Dispose();
        }
    }

    private static int CalcBandsHeight(BandedGridView bandedGridView, GraphicsCache cache, GridBandInfoCollection bandsInfoCollection) {
        var result = -1;
        if (bandsInfoCollection == null)
            return result;
        // The row unit height falls back to 16 when BandPanelRowHeight is negative.
        var size = bandedGridView.BandPanelRowHeight < 0 ? 16 : bandedGridView.BandPanelRowHeight;
        for (var i = 0; i < bandsInfoCollection.BandCount; i++) {
            var arg = bandsInfoCollection[i];
            var band = arg.Band;
            if (band == null)
                continue;
            var bounds = arg.Bounds;
            var captionRect = arg.CaptionRect;
            // These values are the padding around the caption area; text is measured in the band
            // width minus the horizontal padding.
            int width = bounds.Width - captionRect.Width;
            int height = bounds.Height - captionRect.Height;
            var textSize = band.AppearanceHeader.CalcTextSize(cache, captionFormat, band.Caption, band.Width - width);
            float bandHeight = textSize.Height;
            int rows = bounds.Height / size;
            // Text height is spread over the rows the band spans, then the vertical padding is
            // added. Example: unit 16, bounds height 32, caption height 24, text 40: 40/2 + 8 =
            // 28.
            bandHeight /= rows;
            bandHeight += height;
            result = Math.Max(result, (int)bandHeight);
            result = Math.Max(result, CalcBandsHeight(bandedGridView, cache, arg.Children));
        }
        return result;
    }

    /// <summary>
    /// Handler for custom display text: if the editor has no row for the value, it shows the
    /// value's own ToString.
    /// </summary>
    public static void LookUpDisplayText(object editorObject, CustomDisplayTextEventArgs customDisplayText) {
        if (customDisplayText.Value == null)
            return;
        var lookUpEdit = editorObject as LookUpEdit;
        if (lookUpEdit != null) {
            if (lookUpEdit.ItemIndex < 0)
                customDisplayText.DisplayText = customDisplayText.Value.ToString();
            return;
        }
        var itemLookUpEdit = editorObject as RepositoryItemLookUpEdit;
        if (itemLookUpEdit != null && itemLookUpEdit.GetDisplayValueByKeyValue(customDisplayText.Value) == null)
            customDisplayText.DisplayText = customDisplayText.Value.ToString();
    }
}
