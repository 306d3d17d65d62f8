/*
 * Display helpers for DevExpress editors and banded grids. They map a bool to bar item visibility,
 * measure the height a banded grid's band panel needs from its band captions, and make lookup
 * editors show the raw value when it matches no lookup row.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using System;
using System.Drawing;

internal static class ViewDisplayExtenders
{
    /// <summary>
    /// A single shared NoClip format is used for every caption measurement.
    /// </summary>
    private static readonly StringFormat headerStringFormat = new StringFormat(StringFormatFlags.NoClip);

    public static DevExpress.XtraBars.BarItemVisibility ToBarItemVisibility(Boolean visible) {
        return visible ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
    }

    /// <summary>
    /// When calculate is false, the method returns -1 before any check, so a null view only throws
    /// when a calculation is requested. It also returns -1 when there is no grid control or the
    /// view info is not banded.
    /// </summary>
    public static int GetBandPanelHeight(this BandedGridView view, Boolean calculate) {
        if (calculate == true) {
            if (view == null) throw new ArgumentNullException(nameof(view));

            var gridControl = view.GridControl;

            if (gridControl == null) return -1;


            var viewInfo = view.GetViewInfo() as BandedGridViewInfo;
            if (viewInfo == null) return -1;

            using (var cache = gridControl.CreateGraphicsCache()) return GetBandsHeight(view, cache, viewInfo.BandsInfo);
        }
        return -1;
    }

    /// <summary>
    /// Returns the largest per-row caption height over all bands and, recursively, their child
    /// bands; a null collection yields -1.
    /// </summary>
    private static Int32 GetBandsHeight(BandedGridView view, GraphicsCache cache, GridBandInfoCollection bands) {
        Int32 height = -1;

        if (bands != null)
        {
            // A negative row height falls back to 16.
            Int32 rowHeight = view.BandPanelRowHeight < 0 ? 16 : view.BandPanelRowHeight; //DEFAULT_HEADER_ROW_HEIGHT

            for (Int32 k = 0; k < bands.BandCount; k++)
            {
                GridBandInfoArgs bandInfoArgs = bands[k];
                GridBand band = bandInfoArgs.Band;

                if (band != null)
                {
                    var bounds = bandInfoArgs.Bounds;
                    var captionRect = bandInfoArgs.CaptionRect;

                    // The extents are the padding between a band's bounds and its caption
                    // rectangle. The text is measured at the band width minus the horizontal
                    // padding.
                    Int32 extentWidth = bounds.Width - captionRect.Width;
                    Int32 extentHeight = bounds.Height - captionRect.Height;
                    Single textHeight = band.AppearanceHeader.CalcTextSize(cache, headerStringFormat, band.Caption, (Int32)band.Width - extentWidth).Height;
                    // A band that spans several header rows has its text height split across them.
                    // Example: bounds height 32 with row height 16 gives 2 rows, and 30 pixels of
                    // text becomes 15 plus a vertical padding of 4, which is 19.
                    Int32 rowCount = bounds.Height / rowHeight;
                    textHeight /= rowCount;
                    textHeight += extentHeight;
                    height = Math.Max(height, (Int32)textHeight);
                    height = Math.Max(height, GetBandsHeight(view, cache, bandInfoArgs.Children));
                }
            }
        }

        return height;
    }

    /// <summary>
    /// CustomDisplayText handler. When the edit value has no matching lookup row, the value's own
    /// text is shown instead. A null value, or a sender of any other type, leaves the display text
    /// unchanged.
    /// </summary>
    public static void SetLookUpDisplayText(Object sender, CustomDisplayTextEventArgs args) {
        if (args.Value == null) return;

        LookUpEdit lookUpEdit = sender as LookUpEdit;

        if (lookUpEdit != null) {
            // An ItemIndex below zero means no row of the lookup source matches the current value.
            if (lookUpEdit.ItemIndex < 0) args.DisplayText = args.Value.ToString();
            return;
        }

        RepositoryItemLookUpEdit repositoryItem = sender as RepositoryItemLookUpEdit;

        if (repositoryItem != null) {
            if (repositoryItem.GetDisplayValueByKeyValue(args.Value) == null) {
                args.DisplayText = args.Value.ToString();
            }
        }
    }
}
