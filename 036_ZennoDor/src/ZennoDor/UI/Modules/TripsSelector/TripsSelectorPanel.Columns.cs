/*
 * Builds and paints the banded grid of the trips-selector panel. AddParameterColumn turns one
 * parameter description into an unbound column and decides whether it opens a new band or goes in
 * a second row under the previous column. The caller carries the current band, the previous name
 * and add-value type, the header row count and the largest status-image size between calls through
 * ref arguments, so parameters must be passed in display order. Event handlers then colour rows by
 * status, draw highlights and self-painting cells, draw row separators above the footer, and
 * recolour tagged columns when the skin changes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;

namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {

        /// <summary>
        /// Adds one column and updates the state shared with the next call.
        /// gridBandForNewMultilineHeader is the band that receives columns. rowCountForNewHeader
        /// becomes 2 once a band holds two stacked rows. prevName and prevAddValueType let a later
        /// column of the same parameter join the band. maxImageSize only grows.
        /// </summary>
        private void AddParameterColumn(DevPrmInfo devPrmInfo, GridBandCollection gridBandCollection,
            BandedGridColumnCollection bandedGridCols, ref int rowCountForNewHeader,
            ref AddValueType prevAddValueType, ref string prevName, ref GridBand gridBandForNewMultilineHeader,
            ref Size maxImageSize)
        {
            DevSwitchPrmStatusInfo[] statesInfo = null;
            ValueRow headerRow = devPrmInfo.row;
            // A parameter whose row is None gets no column, and all the ref state stays as it was.
            if (headerRow == ValueRow.None)
                return;

            bool fMultilineBand = BandHeightFlag;
            // Joins paired captions in a band header: a line break when multi-line band height is
            // on, otherwise a resource string.
            string bandCaptionSeparator = fMultilineBand
                                              ? Environment.NewLine
                                              : ResourceStrings.DecryptString("", 61628);

            // The field name includes the add-value type, so the same parameter can appear as
            // plain, percentage or difference columns without a field-name clash.
            BandedGridColumn column = bandedGridCols.AddField(devPrmInfo.name + "_" + devPrmInfo.addValueType);
            column.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // A non-blank alias, shown in brackets, replaces the name. The suffix comes from
            // arr_columnNameAdd indexed by the add-value type's integer value, so the array needs
            // an entry for each of those values.
            column.Caption = String.IsNullOrWhiteSpace(devPrmInfo.alias)
                                 ? devPrmInfo.name + arr_columnNameAdd[(int)devPrmInfo.addValueType]
                                 : "[" + devPrmInfo.alias + "] " + arr_columnNameAdd[(int)devPrmInfo.addValueType];

            column.OptionsColumn.ShowCaption = true;

            switch (devPrmInfo.hAlignment)
            {
                case HAlignment.Default:
                    // Example: a hex byte is centred. A string, a time, or any value whose format
                    // starts with '[' and ends with ']' is left-aligned. A value with format
                    // "0.00" is right-aligned.
                    column.AppearanceCell.TextOptions.HAlignment =
                        devPrmInfo.returnType == ReturnType.HEXunsignedByte
                            ? HorzAlignment.Center
                            : devPrmInfo.returnType == ReturnType.String ||
                              devPrmInfo.returnType == ReturnType.Time ||
                              !string.IsNullOrEmpty(devPrmInfo.format) && devPrmInfo.format.First() == '[' &&
                              devPrmInfo.format.Last() == ']'
                                  ? HorzAlignment.Near
                                  : HorzAlignment.Far;
                    break;
                case HAlignment.Left:
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    break;
                case HAlignment.Center:
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    break;
                case HAlignment.Right:
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    break;
            }

            if ((devPrmInfo.addValueType != AddValueType.None) ||
                (devPrmInfo.totalValueType != TotalValueType.None))
            {
                // A custom summary means footer values come from custom summary handling rather
                // than a built-in aggregate.
                column.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            }

            column.Width = devPrmInfo.columnWidth;

            // Header pairing is requested only when the name differs from the previous column's
            // name, so columns of one parameter do not pair with each other through this path.
            ValueRow setRowParameter = ValueRow.Single;
            if (headerRow == ValueRow.Header && prevName != devPrmInfo.name)
            {
                setRowParameter = headerRow;
            }
            // This builds a chain per parameter name: Percentage starts it, Difference continues
            // it only right after a Percentage of the same name, and PrecentOfDifference continues
            // only after such a Difference. Example: X Percentage, X Difference, X
            // PrecentOfDifference sets prevAddValueType to Percentage, then Difference, then
            // PrecentOfDifference. A Difference after a different name resets it to None.
            switch (devPrmInfo.addValueType)
            {
                case AddValueType.Percentage:
                    prevAddValueType = devPrmInfo.addValueType;
                    break;
                case AddValueType.Difference:
                    prevAddValueType =
                        (prevAddValueType == AddValueType.Percentage && prevName == devPrmInfo.name)
                            ? devPrmInfo.addValueType
                            : AddValueType.None;
                    break;
                case AddValueType.PrecentOfDifference:
                    prevAddValueType =
                        (prevAddValueType == AddValueType.Difference && prevName == devPrmInfo.name)
                            ? devPrmInfo.addValueType
                            : AddValueType.None;
                    setRowParameter = headerRow;
                    break;
                default:
                    prevAddValueType = AddValueType.None;
                    setRowParameter = headerRow;
                    break;
            }

            switch (prevAddValueType)
            {
                case AddValueType.Difference:
                    // A chained Difference goes in row 1 under the Percentage column of the
                    // current band, which is renamed to the parameter caption.
                    gridBandForNewMultilineHeader.Caption = devPrmInfo.caption;
                    column.RowIndex = 1;
                    rowCountForNewHeader = 2;
                    break;
                default:
                    // A chained PrecentOfDifference opens its own band and spans both rows, so it
                    // lines up with the two-row band before it.
                    if (prevAddValueType == AddValueType.PrecentOfDifference)
                        column.RowCount = 2;

                    bool headerMany = false;
                    switch (setRowParameter)
                    {
                        case ValueRow.Footer:
                            column.RowCount = 2;
                            break;
                        case ValueRow.Header:
                            // This pairs the column with the band's last column only if that
                            // column sits alone in row 0. The new column goes in row 1, and the
                            // band caption becomes both captions joined by the separator. Example:
                            // "Speed" and "Load" give "Speed", a line break, then "Load" when
                            // multi-line is on.
                            if (gridBandForNewMultilineHeader != null)
                            {
                                var prevCol =
                                    gridBandForNewMultilineHeader.Columns[
                                        gridBandForNewMultilineHeader.Columns.Count - 1];

                                if (prevCol.RowIndex == 0 && prevCol.RowCount == 1)
                                {

                                    // The previous column's parameter comes from the TagObject set
                                    // further down in an earlier call.
                                    var prevDevPrmInfo = ((prevCol.Tag is TagObject) ? ((TagObject) prevCol.Tag).devPrmInfo : null);

                                    gridBandForNewMultilineHeader.Caption =
                                        String.Format("{0}{1}{2}", prevDevPrmInfo.caption + arr_columnNameAdd[(int)prevDevPrmInfo.addValueType], bandCaptionSeparator,
                                            devPrmInfo.caption + arr_columnNameAdd[(int)devPrmInfo.addValueType]);

                                    column.RowIndex = 1;
                                    headerMany = true;
                                    rowCountForNewHeader = 2;

                                    // The first tooltip is assigned and shows image 0. Later
                                    // tooltips are appended after a resource-string separator and
                                    // a line break.
                                    if (devPrmInfo.toolTip != null)
                                    {
                                        if (string.IsNullOrEmpty(gridBandForNewMultilineHeader.ToolTip))
                                        {
                                            gridBandForNewMultilineHeader.ToolTip = devPrmInfo.toolTip;
                                            gridBandForNewMultilineHeader.ImageIndex = 0;
                                        }
                                        else
                                        {
                                            gridBandForNewMultilineHeader.ToolTip += String.Format("{0}{1}{2}",
                                                ResourceStrings.DecryptString("", 63668), Environment.NewLine,
                                                devPrmInfo.toolTip);
                                        }
                                    }
                                }
                            }
                            break;
                    }
                    // Without pairing, a new band with a centred, non-wrapping caption becomes the
                    // current band, and following calls add to it.
                    if (!headerMany)
                    {
                        gridBandForNewMultilineHeader = gridBandCollection.AddBand(devPrmInfo.caption + arr_columnNameAdd[(int)devPrmInfo.addValueType]);
                        gridBandForNewMultilineHeader.AppearanceHeader.TextOptions.HAlignment =
                            HorzAlignment.Center;
                        gridBandForNewMultilineHeader.ImageAlignment = StringAlignment.Far;

                        gridBandForNewMultilineHeader.AppearanceHeader.TextOptions.WordWrap = WordWrap.NoWrap;

                        if (devPrmInfo.toolTip != null)
                        {
                            gridBandForNewMultilineHeader.ToolTip = devPrmInfo.toolTip;
                            gridBandForNewMultilineHeader.ImageIndex = 0;
                        }

                    }
                    break;
            }

            // Stored for the next call's name comparisons.
            prevName = devPrmInfo.name;

            column.Visible = true;
            gridBandForNewMultilineHeader.Columns.Add(column);
            // The tag is read again by header pairing and by DrawRowHighlight.
            column.Tag = new TagObject(devPrmInfo, null);

            statesInfo = null; // state image is not added
            // Fixed statuses come from the parameter. Dynamic ones are looked up by name in
            // switchStatusByName for the listed sources, or taken from defaultStatuses for
            // OnSelect. For other sources statesInfo stays null.
            if (!devPrmInfo.hasDynamicStatuses)
            {
                statesInfo = devPrmInfo.onStatusesInfo;
            }
            else
            {
                switch (devPrmInfo.onStatusesDefined)
                {
                    case StatusesDefinedType.OnCommon:
                    case StatusesDefinedType.OnDeviceNodesList:
                    case StatusesDefinedType.OnConstant:
                    case StatusesDefinedType.OnDevice:
                    case StatusesDefinedType.OnPart:
                    case StatusesDefinedType.OnDevicesGroupNodesList:
                    case StatusesDefinedType.OnDeviceGroupingFunction:
                    case StatusesDefinedType.OnUSS_FromGlobal:
                    case StatusesDefinedType.OnGlobalMathForFullDataPack:
                    case StatusesDefinedType.OnGlobalMathForFullDataPackVectorUSS:
                        if (switchStatusByName != null)
                            switchStatusByName.TryGetValue(devPrmInfo.name, out statesInfo);
                        break;
                    case StatusesDefinedType.OnSelect:
                        statesInfo = defaultStatuses;
                        break;
                    default:
                        break;
                }
            }
            // Both the on-status and off-status images count toward the largest image size.
            statesInfo.updateImageSize(ref maxImageSize);
            devPrmInfo.offStatusInfo.updateImageSize(ref maxImageSize);

        }

        private void InvokeShellAction(object sender, System.EventArgs e)
        {
            RefreshCallback(ZennoDor, false, false, false);
        }

        private void OnRowStyle(object sender, RowStyleEventArgs e)
        {
            // A status colour of zero means the row keeps its normal appearance.
            int statusColor = GetStatusColor(e.RowHandle);
            if (statusColor == 0)
                return;

            // Alpha 80 of 255 makes the status colour translucent. On the focused row it is
            // blended at weight 68 with the selection colour, which differs depending on whether
            // the grid itself has focus.
            Color co = Color.FromArgb(80, Color.FromArgb(statusColor)); //добавила прозрачности 
            if ((e.State & GridRowCellState.Focused) != 0)
            {
                co = (e.State & GridRowCellState.GridFocused) != 0
                         ? bandedGridView.PaintAppearance.SelectedRow.BackColor.mixedColor(co, 68)
                         : bandedGridView.PaintAppearance.HideSelectionRow.BackColor.mixedColor(co, 68);
            }
            e.Appearance.BackColor = co;
            // High priority makes this colour win over the view's own selected-row appearance.
            e.HighPriority = true;
        }

        private void OnRowCellCustomDraw(object sender, RowCellCustomDrawEventArgs e)
        {
            // The highlight is painted first, so cell content draws on top. Cells whose value is a
            // CellPaintHandler paint themselves. Setting Handled stops the grid from painting the
            // cell again.
            DrawRowHighlight(e);

            CellPaintHandler cellPaintHandler = e.CellValue as CellPaintHandler;
            if (cellPaintHandler != null)
            {
                cellPaintHandler.PerformDraw(e);
            }
            else
            {
                e.DefaultDraw();
            }
            e.Handled = true;
        }

        private void DrawFooterSeparator(object sender, PaintExEventArgs e)
        {
            GridViewInfo viewInfo = bandedGridView.GetViewInfo();
            if (viewInfo == null)
                return;

            // Draws a line under each row. When the footer is shown, rows whose bottom reaches the
            // footer's top are skipped so no line crosses it.
            foreach (GridRowInfo rowInfo in viewInfo.RowsInfo)
            {
                if (!viewInfo.FooterInfo.Bounds.IsEmpty)
                {
                    Rectangle rowBounds = rowInfo.Bounds;
                    if (rowBounds.Bottom >= viewInfo.FooterInfo.Bounds.Y)
                        continue;
                }
                e.Cache.DrawLine(gridLinePen, rowInfo.Bounds.LeftBottom(), rowInfo.Bounds.RightBottom());
            }
        }

        private void DrawRowHighlight(RowCellCustomDrawEventArgs e)
        {
            // Rows with a status colour are skipped, so the status background from OnRowStyle is
            // not covered. Otherwise the graph colour fills the cell while isAdding is set and the
            // column's parameter has a non-zero graphColor.
            if (GetStatusColor(e.RowHandle) != 0)
                return;

            TagObject tag = e.Column.Tag as TagObject;
            DevPrmInfo devPrmInfo = tag != null ? tag.devPrmInfo : null;
            int graphColor = (isAdding && devPrmInfo != null) ? devPrmInfo.graphColor : 0;
            if (graphColor != 0)
            {
                // Padding of -1 grows the rectangle by one pixel on each side to cover the cell
                // borders.
                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(80, Color.FromArgb(graphColor))),
                                         e.Bounds.ApplyPadding(new Padding(-1)));
            }
        }

        private void OnFooterCellCustomDraw(object sender, FooterCellCustomDrawEventArgs e)
        {
            _customDrawFooter(e, ArrayBuffer, FlagArray);
        }

        private void OnLookAndFeelChanged(object sender, System.EventArgs e)
        {
            // After a skin change, the look and feel is applied again, the column colours are
            // rebuilt from the new skin, and the highlight is refreshed.
            ApplyLookAndFeel((UserLookAndFeel)sender, ZennoDor);
            ApplySkinColors(bandedGridView);
            UpdateHighlight(true);
        }

        private void ApplySkinColors(BandedGridView curBandedGridView)
        {
            GridControl gridControl1 = curBandedGridView.GridControl;
            {
                if (gridControl1 == null)
                    return;
            }
            {
                var lookAndFeel1 = curBandedGridView.GridControl.LookAndFeel;

                Skin skin1 = CommonSkins.GetSkin(lookAndFeel1);

                Color colorHighlightText = skin1.Colors[CommonColors.HighlightText];
                Color colorText = GridSkins.GetSkin(lookAndFeel1)[GridSkins.SkinGridRow].Color.ForeColor;
                // The grid row text colour is used unless it is white. In that case the skin's
                // window text colour is used.
                Color cD = (colorText != System.Drawing.Color.White) ? colorText : skin1.Colors[CommonColors.WindowText];

                foreach (BandedGridColumn colX in curBandedGridView.Columns)
                {
                    // Only columns tagged with SharerState get colours. Each gets the sharer
                    // colour mixed at weight 40 with the highlight text colour (FirstIndex) and
                    // with the normal text colour (SecondIndex), both stored as ARGB integers.
                    if (!(colX.Tag is SharerState))
                        continue;
                    SharerState tag = (SharerState)colX.Tag;
                    Color color = Color.FromArgb(tag.Sharer.color);
                    tag.FirstIndex = colorHighlightText.mixedColor(color, 40).ToArgb();
                    tag.SecondIndex = cD.mixedColor(color, 40).ToArgb();
                }
            }

        }

        private void OnUpdateGroupSummaryClicked(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The error flag is cleared before the group summaries are recomputed.
            HasError = false;
            this.bandedGridView.UpdateGroupSummary();
        }

    }
}
