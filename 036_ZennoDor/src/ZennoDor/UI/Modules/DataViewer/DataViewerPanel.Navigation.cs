/*
 * Handles navigation and row-state logic for the data viewer's grids. The banded view is bound to
 * an int[] of row indices. Its rows are found by binary searches over EntryIndexes or timestamps,
 * reached through that array, or jumped to from a focused FileItem in the file grid. The
 * statistics menu edits ItemCheckedFlags, copies them into each StatItem's show field, and then
 * redraws the current record through ShowSelectedRecord. The remaining handlers draw row
 * separators, compute min/max date summaries, and enable or disable toolbar items from the focused
 * and selected rows.
 */
namespace ZennoDor.UI.Modules.DataViewer
{
    using System;
    using System.Windows.Forms;
    using GarraTix;
    using FileItem = ZennoDor.Modules.DataViewer.FileItem;
    using StatItem = ZennoDor.Modules.DataViewer.StatItem;
    using GarraTix.UI;
    using DevExpress.Data;
    using DevExpress.XtraBars;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    public partial class DataViewerPanel : ModuleControl
    {
        /// <summary>
        /// The item's Tag chooses the mode. True toggles every flag. False clears all flags and
        /// then checks only the type of the row the menu was opened on.
        /// </summary>
        private void HandleStatMenuClick(object sender, ItemClickEventArgs e)
        {
            this.DetailsView.HideEditor();
            bool toggleAll = (bool)e.Item.Tag;
            // In the non-toggle branch toggleAll is false, so this starts as false and the loop
            // below clears every flag.
            bool check = toggleAll;
            if (toggleAll)
            {
                // If any flag is unchecked, all become checked. Only when every flag is already
                // checked do they all become unchecked.
                check = false;
                for (int i = 0; i != this.ItemCheckedFlags.Length; ++i)
                {
                    if (!this.ItemCheckedFlags[i])
                    {
                        check = true;
                        break;
                    }
                }
                for (int i = 0; i != this.ItemCheckedFlags.Length; ++i)
                    this.ItemCheckedFlags[i] = check;
            }
            else
            {
                for (int i = 0; i != this.ItemCheckedFlags.Length; ++i)
                    this.ItemCheckedFlags[i] = check;
                if (this.RawData != null)
                {
                    int type = -1;
                    object linkedObject = e.Link.LinkedObject;
                    // For the columns popup, the focused banded row holds an index into RawData,
                    // which gives the type. For the cell menu, the type comes from the focused
                    // StatItem.
                    if (linkedObject == this.ColumnsPopup)
                    {
                        object row = this.bandedView.GetFocusedRow();
                        if (row is int)
                            type = this.RawData[(int)row];
                    }
                    else if (linkedObject == this.CellContextMenu)
                    {
                        if (this.DetailsView.IsDataRow(this.DetailsView.FocusedRowHandle))
                        {
                            StatItem st = this.DetailsView.GetFocusedRow() as StatItem;
                            if (st != null)
                                type = st.type;
                        }
                    }
                    // A type of -1 means no source row was found, so the flags stay all cleared.
                    if (type >= 0)
                        this.ItemCheckedFlags[type] = true;
                }
            }
            StatItem[] statisticsData = this.EntriesGrid.DataSource as StatItem[];
            if (statisticsData == null)
                return;
            foreach (StatItem statData in statisticsData)
                statData.show = this.ItemCheckedFlags[statData.type];
            this.EntriesGrid.RefreshDataSource();
            // A missing focused row falls back to index 0, so the record view is still redrawn.
            object focusedRow = this.bandedView.GetFocusedRow();
            focusedRow = focusedRow ?? 0;
            int devRow = (int)focusedRow;
            this.ShowSelectedRecord(true, this.HideIntermedItem.Checked, PositionType.TopLeft, devRow, this.EntryIndexes, (FileItem[])this.fileGrid.DataSource, this.EntryIndexes, (FileItem[])this.fileGrid.DataSource, 0, Int32.MaxValue, new ReportTimeSpan(DateTime.MinValue, DateTime.MaxValue), -1, default(DateTime));
        }

        /// <summary>
        /// Redraws the record at the focused banded row with the same full-range arguments as the
        /// statistics handler, without changing any flags.
        /// </summary>
        private void HandleReportMenuClick(object sender, ItemClickEventArgs e)
        {
            object focusedRow = this.bandedView.GetFocusedRow();
            focusedRow = focusedRow ?? 0;
            int devRow = (int)focusedRow;
            this.ShowSelectedRecord(true, this.HideIntermedItem.Checked, PositionType.TopLeft, devRow, this.EntryIndexes, (FileItem[])this.fileGrid.DataSource, this.EntryIndexes, (FileItem[])this.fileGrid.DataSource, 0, Int32.MaxValue, new ReportTimeSpan(DateTime.MinValue, DateTime.MaxValue), -1, default(DateTime));
        }

        private void DrawRowSeparator(object sender, RowCellCustomDrawEventArgs e)
        {
            BandedGridColumn column = (BandedGridColumn)e.Column;
            int bottomY;
            // Columns in a lower band row, or spanning several rows, get the line at their own
            // bottom edge. A single-row top column gets it one cell height plus 2 lower. For
            // example, Bottom 20 and Height 18 give y = 40.
            if (column.RowIndex > 0 || column.RowCount > 1)
                bottomY = e.Bounds.Bottom;
            else
                bottomY = e.Bounds.Bottom + e.Bounds.Height + 2;
            e.Graphics.DrawLine(this.GridLinePen, e.Bounds.Left - 1, bottomY, e.Bounds.Right + 1, bottomY);
        }

        /// <summary>
        /// Entry keys carry the file number in the bits from 24 upward. Top-left searches from no
        /// &lt;&lt; 24, and bottom-right from ((no + 1) &lt;&lt; 24) - 1. For no = 3, these are
        /// 50331648 and 67108863, the first and last keys of that file.
        /// </summary>
        private void SelectNearestFile(GridControl grid, PositionType position)
        {
            FileItem fi = ((GridView)grid.FocusedView).GetFocusedRow() as FileItem;
            if (fi == null)
                return;
            int foundRow = this.FindRowIndex(this.EntryIndexes, (int[])this.GridControl.DataSource, position == PositionType.BottomRight ? ((fi.no + 1) << 24) - 1 : fi.no << 24, position);
            if (foundRow >= 0)
                this.bandedView.FocusedRowHandle = foundRow;
            this.bandedView.ClearSelection();
            this.bandedView.SelectRow(foundRow);
            this.bandedView.MakeRowVisible(foundRow);
        }

        /// <summary>
        /// Holding Ctrl while clicking jumps to the file's last entry instead of its first.
        /// </summary>
        private void HandleGridClickWithModifiers(object sender, EventArgs e)
        {
            GridControl gc = (GridControl)sender;
            this.SelectNearestFile(gc, Control.ModifierKeys.HasFlag(Keys.Control) ? PositionType.BottomRight : PositionType.TopLeft);
        }

        /// <summary>
        /// Only Enter is handled. Ctrl+Enter selects the last entry, and Handled stops the grid
        /// from also processing the key.
        /// </summary>
        private void HandleGridKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            GridControl gc = (GridControl)sender;
            this.SelectNearestFile(gc, e.Control ? PositionType.BottomRight : PositionType.TopLeft);
            e.Handled = true;
        }

        /// <summary>
        /// The select-all item jumps to the end of the focused file, and every other item jumps to
        /// its start.
        /// </summary>
        private void HandleNavigateClick(object sender, ItemClickEventArgs e)
        {
            this.SelectNearestFile(this.fileGrid, e.Item == this.GridSelectAllItem ? PositionType.BottomRight : PositionType.TopLeft);
        }

        /// <summary>
        /// Binary search over rows, with keys read indirectly as keys[rows[i]], which must be
        /// non-decreasing. The result is a position in rows, not a key. It returns -1 only for
        /// empty rows, and 0 for any other PositionType.
        /// </summary>
        private int FindRowIndex(int[] keys, int[] rows, int value, PositionType position)
        {
            if (rows == null || rows.Length == 0)
                return -1;
            int low = 0;
            int high = rows.Length - 1;
            // Lower bound, the first position whose key is >= value. If every key is smaller, it
            // stops at the last position. For keys 10,20,20,30 and value 20, it returns 1.
            if (position == PositionType.TopLeft)
            {
                while (low < high)
                {
                    int mid = (low + high) >> 1;
                    if (value > keys[rows[mid]])
                        low = mid + 1;
                    else
                        high = mid;
                }
            }
            else if (position == PositionType.BottomRight)
            {
                // Upper bound, the last position whose key is <= value. Mid rounds up so that low
                // = mid always makes progress. For keys 10,20,20,30 and value 20, it returns 2. If
                // every key is larger, it returns 0.
                while (low < high)
                {
                    int mid = (low + high + 1) >> 1;
                    if (value >= keys[rows[mid]])
                        low = mid;
                    else
                        high = mid - 1;
                }
            }
            return low;
        }

        /// <summary>
        /// Same two searches as FindRowIndex, but over times[rows[i]], which must be sorted
        /// ascending.
        /// </summary>
        private int FindTimeIndex(DateTime[] times, int[] rows, DateTime value, PositionType position)
        {
            if (rows == null || rows.Length == 0)
                return -1;
            int low = 0;
            int high = rows.Length - 1;
            if (position == PositionType.TopLeft)
            {
                while (low < high)
                {
                    int mid = (low + high) >> 1;
                    if (value <= times[rows[mid]])
                        high = mid;
                    else
                        low = mid + 1;
                }
            }
            else if (position == PositionType.BottomRight)
            {
                while (low < high)
                {
                    int mid = (low + high + 1) >> 1;
                    if (value < times[rows[mid]])
                        high = mid - 1;
                    else
                        low = mid;
                }
            }
            return low;
        }

        /// <summary>
        /// Returns the first file whose dateTime is &gt;= value, assuming files are sorted by
        /// dateTime. A value after the last file still returns the last index, and an empty or null
        /// array returns -1.
        /// </summary>
        private int FindFileIndex(FileItem[] files, DateTime value)
        {
            if (files == null || files.Length == 0)
                return -1;
            int low = 0;
            int high = files.Length - 1;
            while (low < high)
            {
                int mid = (low + high) >> 1;
                if (value <= files[mid].dateTime)
                    high = mid;
                else
                    low = mid + 1;
            }
            return low;
        }

        /// <summary>
        /// Custom min/max summary for the date columns. Null cells are skipped. The first non-null
        /// value seeds the total because TotalValue starts out null. Other field names leave the
        /// total unchanged.
        /// </summary>
        private void CalculateDateSummary(object sender, CustomSummaryEventArgs e)
        {
            DateTime? value = (DateTime?)e.FieldValue;
            if (!value.HasValue)
                return;
            string fieldName = ((GridSummaryItem)e.Item).FieldName;
            switch (fieldName)
            {
                case "minTime":
                    {
                        DateTime? totalValue = (DateTime?)e.TotalValue;
                        if (!totalValue.HasValue || totalValue.Value > value.Value)
                            e.TotalValue = e.FieldValue;
                    }
                    break;
                case "maxTime":
                    {
                        DateTime? totalValue = (DateTime?)e.TotalValue;
                        if (!totalValue.HasValue || totalValue.Value < value.Value)
                            e.TotalValue = e.FieldValue;
                    }
                    break;
            }
        }

        /// <summary>
        /// A non-negative entryNo searches entry keys. Otherwise the time is searched in
        /// timestamps. Calls from the player are ignored unless syncing with it is enabled.
        /// </summary>
        internal void SelectRowAt(int entryNo, DateTime time, PositionType position, bool fromPlayer)
        {
            if (fromPlayer && !this.SyncPlayerItem.Checked)
                return;
            int devRow;
            if (entryNo >= 0)
                devRow = this.FindRowIndex(this.EntryIndexes, (int[])this.GridControl.DataSource, entryNo, position);
            else
                devRow = this.FindTimeIndex(this.timestamps, (int[])this.GridControl.DataSource, time, position);
            // Returning when the row is already focused keeps the current selection and scroll
            // position.
            if (this.bandedView.FocusedRowHandle == devRow)
                return;
            if (devRow >= 0)
                this.bandedView.FocusedRowHandle = devRow;
            this.bandedView.ClearSelection();
            this.bandedView.SelectRow(devRow);
            this.bandedView.MakeRowVisible(devRow);
        }

        /// <summary>
        /// Each banded row holds an int index into the parallel count arrays. The row has data when
        /// either its group count or its selected count is positive. A null row maps to -1 and
        /// gives false.
        /// </summary>
        private bool HasRowData(int rowHandle)
        {
            if (this.GroupIndexes == null || this.SelectedIndexes == null)
                return false;
            object fetch = this.bandedView.GetRow(rowHandle);
            fetch = fetch ?? -1;
            int ceRow = (int)fetch;
            if (ceRow < 0)
                return false;
            return Math.Max(this.GroupIndexes[ceRow], this.SelectedIndexes[ceRow]) > 0;
        }

        /// <summary>
        /// Recomputes the toolbar state from the banded view. Print needs a focused row index &gt;=
        /// 0. Open needs exactly one selected row and a focused row &gt;= 0, while Save needs one
        /// selected row and a focused row &gt;= 1. Close needs any selection, and Reset needs at
        /// least one device record.
        /// </summary>
        private void UpdateButtonStates(object sender, EventArgs e)
        {
            this.StatisticCopyItem.Enabled = this.HasRowData(this.bandedView.FocusedRowHandle);
            object focusedRowObject = this.bandedView.GetFocusedRow();
            focusedRowObject = focusedRowObject ?? -1;
            int focusedRow = (int)focusedRowObject;
            this.PrintItem.Enabled = focusedRow >= 0;
            int[] chosenRows = this.bandedView.GetSelectedRows();
            bool singleRow = chosenRows != null && chosenRows.Length == 1;
            this.OpenItem.Enabled = singleRow && !(focusedRow < 0);
            this.SaveItem.Enabled = singleRow && !(focusedRow < 1);
            this.CloseItem.Enabled = chosenRows != null && chosenRows.Length != 0;
            this.ResetItem.Enabled = this.DeviceRecords != null && this.DeviceRecords.Length != 0;
        }

        /// <summary>
        /// Same Print and Reset rules for the details grid. Here Print depends only on whether the
        /// focused row is a StatItem data row.
        /// </summary>
        private void UpdateStatButtons(object sender, EventArgs e)
        {
            bool isDataRow = this.DetailsView.IsDataRow(this.DetailsView.FocusedRowHandle);
            StatItem statItem = isDataRow ? this.DetailsView.GetFocusedRow() as StatItem : null;
            this.PrintItem.Enabled = statItem != null;
            this.ResetItem.Enabled = this.DeviceRecords != null && this.DeviceRecords.Length != 0;
        }
    }
}
