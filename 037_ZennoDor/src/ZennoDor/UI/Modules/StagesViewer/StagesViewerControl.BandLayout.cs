/*
 * Builds and sizes the bands and columns of a DevExpress banded grid that shows stage parameters.
 * ApplyBandLayout trims the view back to its fixed bands, columns and group summaries. It then
 * appends either the fixed bands for the node selected in TreeSelector or one band per parameter
 * group, growing a shared image size that later sets the row height. UpdateColumnImageSizes works
 * out the row count and image size again from the visible columns of bandedGridView and keeps the
 * size in CachedSize. RefreshGroupingView switches grouping on GroupColumn by rebinding the data
 * source, then focuses the same data row again with the focus handler detached.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.UI.Modules.TripsSelector;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Returns at once, leaving imageSize untouched, when useGroups is set without rebuild;
        /// otherwise imageSize is reset to empty and each helper can only enlarge it through the
        /// ref parameter.
        /// </summary>
        private void ApplyBandLayout(GridControl grid, int fixedBandCount, int fixedColumnCount, int fixedSummaryCount, bool useGroups, bool rebuild, DevPrmsGroupInfo[] groups, ref Size imageSize)
        {
            string lastCaption = default;

            GridBand groupBand = default;

            DevPrmsGroupInfo[] groupArray = default;
            int index = default;
            DevPrmsGroupInfo group = default;

            DevPrmInfo[] prmArray = default;
            int prmIndex = default;
            DevPrmInfo prm = default;

            if (useGroups && !rebuild)
                return;

            imageSize = Size.Empty;

            // An AdvBandedGridView is tried first, so isAdvancedView is true only for that type; a
            // plain BandedGridView is the fallback, and with neither the method returns with
            // imageSize already emptied.
            BandedGridView view = grid.FocusedView as AdvBandedGridView;
            bool isAdvancedView = view != null;
            if (!isAdvancedView)
                view = grid.FocusedView as BandedGridView;

            if (view == null)
                return;

            try
            {
                // DeviceGroups takes the new array before the rebuild, even when groups is null.
                DeviceGroups = groups;

                // BeginUpdate is matched by EndUpdate in the finally block, so the view is
                // unlocked even if adding a column throws.
                view.BeginUpdate();

                // Items are removed from the end, so the first fixedBandCount stay; with 5 bands
                // and fixedBandCount 2, indices 4, 3 and 2 go.
                while (view.Bands.Count > fixedBandCount)
                    view.Bands.RemoveAt(view.Bands.Count - 1);

                while (view.Columns.Count > fixedColumnCount)
                    view.Columns.RemoveAt(view.Columns.Count - 1);

                while (view.GroupSummary.Count > fixedSummaryCount)
                    view.GroupSummary.RemoveAt(view.GroupSummary.Count - 1);

                // Starts at one row per record; the helpers raise it through ref when a parameter
                // needs more rows.
                int rowCount = 1;
                if (useGroups == false)
                {
                    // With no node selected, empty strings are passed as name and alias.
                    var node = (SwitchTreeListNode)TreeSelector.EditValue;
                    var (name, alias) = node != null ? (node.name, node.alias) : (string.Empty, string.Empty);
                    AddFixedBands(view.Bands, view.Columns, view.GroupSummary, FixedBands, name, alias, ref rowCount, ref imageSize);
                }
                else
                {
                    if (groups != null)
                    {
                        // addValueType, lastCaption and groupBand are shared by every
                        // AddStageColumn call, so state carries from one parameter to the next.
                        AddValueType addValueType = default;
                        lastCaption = null;
                        groupBand = null;
                        groupArray = groups;
                        for (index = 0; index < groupArray.Length; index++)
                        {
                            group = groupArray[index];
                            // An entry that is itself a parameter goes straight into the top-level
                            // bands; a group gets its own captioned band only if at least one of
                            // its parameters can be shown in the grid, so an empty array adds
                            // nothing.
                            if (group is DevPrmInfo devPrm)
                            {
                                AddStageColumn(devPrm, view.Bands, view.Columns, view.GroupSummary, ref rowCount, ref addValueType, ref lastCaption, ref groupBand, ref imageSize);
                            }
                            else if (group.devPrmInfoArray.Any(d => d.impl.canIncludeInGrid))
                            {
                                GridBand band = view.Bands.AddBand(group.caption);
                                band.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                                band.AppearanceHeader.TextOptions.WordWrap = WordWrap.NoWrap;
                                // groupBand is cleared before and after each group, so a sub-band
                                // made inside one group is not reused by the next.
                                groupBand = null;
                                prmArray = group.devPrmInfoArray;
                                for (prmIndex = 0; prmIndex < prmArray.Length; prmIndex++)
                                {
                                    prm = prmArray[prmIndex];
                                    AddStageColumn(prm, band.Children, view.Columns, view.GroupSummary, ref rowCount, ref addValueType, ref lastCaption, ref groupBand, ref imageSize);
                                }

                                groupBand = null;
                            }
                        }
                    }
                }

                // If no helper asked for more rows, every column, fixed ones included, is forced
                // back to a single row.
                if (rowCount == 1)
                    foreach (BandedGridColumn item in view.Columns)
                        item.RowCount = 1;

                // The fixed columns follow the row count only in the advanced view, and vertical
                // lines appear only when records span several rows.
                if (isAdvancedView)
                {
                    GroupColumn.RowCount = rowCount;
                    ValueColumn.RowCount = rowCount;
                    StatusColumn.RowCount = rowCount;
                    view.OptionsView.ShowVerticalLines = rowCount > 1 ? DefaultBoolean.True : DefaultBoolean.False;
                }
            }
            finally
            {
                view.EndUpdate();
            }

            // Set after EndUpdate; the row height equals the tallest status image found, so it is
            // 0 when no image enlarged the size.
            view.BandPanelRowHeight = ViewDisplayExtenders.GetBandPanelHeight(view, AutoBandHeight);
            view.RowHeight = imageSize.Height;
        }

        /// <summary>
        /// The row count is the largest of RowIndex + 1 and RowCount over visible columns; a column
        /// at RowIndex 2 with RowCount 1 gives 3.
        /// </summary>
        private void UpdateColumnImageSizes()
        {
            int rowCount = 1;
            Size imageSize = Size.Empty;
            foreach (BandedGridColumn item in bandedGridView.Columns.Where(c => c.Visible))
            {
                int nextRow = item.RowIndex + 1;
                if (rowCount < nextRow)
                    rowCount = nextRow;

                if (rowCount < item.RowCount)
                    rowCount = item.RowCount;

                // Each column Tag is read as a TagObject; columns without a parameter add nothing
                // to the image size.
                var prmInfo = ((TagObject)item.Tag).devPrmInfo;
                if (prmInfo != null)
                {
                    DevSwitchPrmStatusInfo[] statuses = null;
                    // For the listed kinds, dynamic statuses come from stageData.valArrays by
                    // parameter name, and for tableUsended from stageData.gfArray; any other kind
                    // leaves statuses null.
                    if (prmInfo.hasDynamicStatuses)
                    {
                        switch (prmInfo.onStatusesDefined)
                        {
                            case StatusesDefinedType.existing:
                            case StatusesDefinedType.secondarySourceExisting:
                            case StatusesDefinedType.existingSecondarySourceExisting:
                            case StatusesDefinedType.table:
                            case StatusesDefinedType.tableUsavedPPS:
                            case StatusesDefinedType.tableUsavedPPSgf:
                            case StatusesDefinedType.contactCheck:
                            case StatusesDefinedType.tableUsavedPPScontactCheck:
                            case StatusesDefinedType.existingNonZero:
                            case StatusesDefinedType.existingNonZeroTensolog:
                                if (stageData.valArrays != null)
                                    stageData.valArrays.TryGetValue(prmInfo.name, out statuses);

                                break;

                            case StatusesDefinedType.tableUsended:
                                statuses = stageData.gfArray;
                                break;
                        }
                    }
                    else
                        statuses = prmInfo.onStatusesInfo;

                    // Both the on-status and off-status images can widen or heighten the size.
                    statuses.updateImageSize(ref imageSize);
                    prmInfo.offStatusInfo.updateImageSize(ref imageSize);
                }
            }

            if (bandedGridView != null)
            {
                GroupColumn.RowCount = rowCount;
                ValueColumn.RowCount = rowCount;
                StatusColumn.RowCount = rowCount;
                bandedGridView.OptionsView.ShowVerticalLines = rowCount > 1 ? DefaultBoolean.True : DefaultBoolean.False;
            }

            bandedGridView.BandPanelRowHeight = ViewDisplayExtenders.GetBandPanelHeight(bandedGridView, AutoBandHeight);
            // The size is cached alongside setting the row height from its height.
            CachedSize = imageSize;
            bandedGridView.RowHeight = imageSize.Height;
        }

        /// <summary>
        /// Stores the focused record's data-source index, or 0 when a group row is focused, and
        /// detaches the handler so focus changes during the rebind do not fire it.
        /// </summary>
        private void RefreshGroupingView(BandedGridView view, FocusedRowChangedEventHandler focusedRowChangedHandler)
        {
            var grid = view.GridControl;
            grid.BeginUpdate();
            int dataSourceIndex = view.IsDataRow(view.FocusedRowHandle) ? view.GetDataSourceRowIndex(view.FocusedRowHandle) : 0;
            object dataSource = grid.DataSource;
            view.FocusedRowChanged -= focusedRowChangedHandler;

            // Clearing and reassigning DataSource around the GroupIndex change makes the grid
            // rebind; index 1 groups by GroupColumn and -1 removes that grouping.
            grid.DataSource = null;
            GroupColumn.GroupIndex = GroupStages ? 1 : -1;
            grid.DataSource = dataSource;

            if (ExpandToggle.Checked)
                view.ExpandAllGroups();
            else
                view.CollapseAllGroups();

            grid.EndUpdate();

            // The group column is 4 px wider than the toggle but at least 23: toggle 16 gives 23,
            // toggle 30 gives 34; with TotalWidth 300 and the column visible, ValueColumn gets
            // 266.
            int toggleWidth = ToggleSize.Width > 0 ? ToggleSize.Width + 4 : 0;
            int groupWidth = Math.Max(toggleWidth, 23);
            GroupColumn.Width = groupWidth;
            GroupColumn.Visible = GroupStages == false && ToggleSize.Width > 0;
            ValueColumn.Width = TotalWidth - (GroupColumn.Visible ? groupWidth : 0);
            RootBand.Width = TotalWidth;

            if (dataSourceIndex >= 0)
            {
                // A negative handle means the stored row has no data row now, so focus and
                // selection are left as the rebind set them.
                int rowHandle = view.GetRowHandle(dataSourceIndex);
                if (rowHandle >= 0)
                {
                    view.ClearSelection();
                    view.FocusedRowHandle = rowHandle;
                    view.SelectRow(rowHandle);
                }
            }

            // The handler is attached again, and SyncPositionToFocusedRow runs once by hand
            // because focus changes made while the handler was detached were not handled.
            view.FocusedRowChanged += focusedRowChangedHandler;
            SyncPositionToFocusedRow();
        }
    }
}
