/*
 * Loads one data set into the viewer panel and rebuilds its record, parameter, statistics and file
 * grids from it. LoadDataViewer stores the arrays on the panel and replaces the optional
 * data-source handle. It then rebuilds the banded grids and calls ShowSelectedRecord,
 * FillParamGrid and FillStatistics in turn. Records are grid rows that hold indexes into RawData.
 * Positions pack a 1-based file number in the bits above 24 and a record index in the low 24 bits,
 * so the old grid state must be read before the new arrays replace it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarraTix;
using FileItem = ZennoDor.Modules.DataViewer.FileItem;
using StatItem = ZennoDor.Modules.DataViewer.StatItem;
using GarraTix.UI.ModuleProviders;
using BINParser;

namespace ZennoDor.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : GarraTix.ModuleControl
    {
        /// <summary>
        /// Picks a target record, fills the main grid with RawData indexes whose item number is
        /// checked, and focuses the matching row. The target comes from the first case that
        /// applies: the previously focused packed entry, the viewer's current file and time, the
        /// start entry, or the end entry (int.MaxValue when out of range).
        /// </summary>
        private void ShowSelectedRecord(bool keepPosition, bool hideIntermediate, PositionType position, int focusedRow, int[] previousEntryIndexes, FileItem[] previousFiles, int[] entryIndexes, FileItem[] files, int startEntry, int endEntry, ReportTimeSpan timeSpan, int currentFileId = -1, DateTime currentTime = default)
        {
            DataViewerPanel.DateRangeFilter filter = new DataViewerPanel.DateRangeFilter();
            filter.Threshold = currentTime;

            // Without data the grid is cleared rather than left showing rows from an earlier load.
            if (RawData == null || ColumnIndexes == null || files == null)
            {
                GridControl.DataSource = null;
                return;
            }

            int recordIndex;
            DateTime recordTime;
            if (keepPosition && previousFiles != null)
            {
                // Unpacks the old focused entry: 0x02000010 gives record 16 in previousFiles[1],
                // since file numbers start at 1.
                recordIndex = previousEntryIndexes[focusedRow] & 0xFFFFFF;
                recordTime = previousFiles[(previousEntryIndexes[focusedRow] >> 24) - 1].dateTime;
            }
            else if (currentFileId != -1 && filter.Threshold != default(DateTime) && files.FirstOrDefault(filter.IsInRange) != null)
            {
                recordTime = filter.Threshold;
                recordIndex = currentFileId;
            }
            else if (position == default(PositionType))
            {
                recordIndex = entryIndexes != null ? entryIndexes[startEntry] : 0;
                recordTime = timeSpan.startDateTime;
            }
            else
            {
                recordIndex = entryIndexes != null && endEntry < entryIndexes.Length ? entryIndexes[endEntry] : int.MaxValue;
                recordTime = timeSpan.endDateTime;
            }

            int count = 0;
            int[] rows;
            // The count loop sizes the array exactly, so it must agree with the fill loop: with
            // intermediates hidden, RowIndexes[i] entries per item are excluded, matching the
            // entries flagged in VisibilityFlags.
            if (hideIntermediate)
            {
                for (int index = 0; index < ColumnIndexes.Length; index++)
                {
                    // ItemCheckedFlags is keyed by item number (column index plus ActiveRow,
                    // wrapped to a byte), the same values RawData holds.
                    if (ItemCheckedFlags[(byte)(index + ActiveRow)])
                        count += ColumnIndexes[index] - RowIndexes[index];
                }
                rows = new int[count];
                int position2 = 0;
                int length = RawData.Length;
                for (int index = 0; index < length; index++)
                {
                    if (ItemCheckedFlags[RawData[index]] && !VisibilityFlags[index])
                        rows[position2++] = index;
                }
            }
            else
            {
                for (int index = 0; index < ColumnIndexes.Length; index++)
                {
                    if (ItemCheckedFlags[(byte)(index + ActiveRow)])
                        count += ColumnIndexes[index];
                }
                rows = new int[count];
                int position2 = 0;
                int length = RawData.Length;
                for (int index = 0; index < length; index++)
                {
                    if (ItemCheckedFlags[RawData[index]])
                        rows[position2++] = index;
                }
            }

            int rowHandle = -1;
            try
            {
                // Batching the data source swap and focus changes in BeginUpdate/EndUpdate
                // repaints once; the finally block unlocks the view even if a lookup throws.
                bandedView.BeginUpdate();
                GridControl.DataSource = rows;
                if (keepPosition)
                {
                    FileItem file = files[FindFileIndex(files, recordTime)];
                    if (file != null)
                    {
                        // If the remembered time falls outside the nearest file, the position
                        // snaps to that file's first or last record; an exact time match keeps the
                        // old record index.
                        if (file.dateTime > recordTime)
                        {
                            recordIndex = file.start.HasValue ? file.start.Value : 0;
                        }
                        else if (file.dateTime < recordTime)
                        {
                            recordIndex = file.end.HasValue ? file.end.Value : 0;
                        }
                        // Re-packs the record with the new file's number so it matches the format
                        // of entryIndexes.
                        recordIndex |= file.no << 24;
                    }
                }
                rowHandle = FindRowIndex(entryIndexes, rows, recordIndex, default(PositionType));
                // A negative handle means no match; the focus is left alone, but the selection is
                // still cleared.
                if (rowHandle >= 0)
                    bandedView.FocusedRowHandle = rowHandle;
                bandedView.ClearSelection();
                bandedView.SelectRow(rowHandle);
            }
            finally
            {
                bandedView.EndUpdate();
            }

            if (rowHandle >= 0)
            {
                // Scrolling happens after EndUpdate so it acts on the final row layout.
                bandedView.MakeRowVisible(rowHandle);
            }
        }

        /// <summary>
        /// The parameter grid is bound to plain row numbers 0..n-1, where n is the length of the
        /// first parameter array.
        /// </summary>
        private void FillParamGrid()
        {
            if (ParamArrays == null)
            {
                ParamsGrid.DataSource = null;
                return;
            }

            int count = ParamArrays.First().Length;
            int[] indexes = new int[count];
            for (int index = 0; index < count; index++)
                indexes[index] = index;
            ParamsGrid.DataSource = indexes;
        }

        /// <summary>
        /// Builds one statistics row per item number that has entries, skipping zero counts, with
        /// labels from the shell's formatters and its total, RowIndexes and checked-state values.
        /// </summary>
        private void FillStatistics()
        {
            if (ColumnIndexes == null)
            {
                EntriesGrid.DataSource = null;
                return;
            }

            List<StatItem> items = new List<StatItem>();
            IDataViewerFormatters formatters = Shell.GetFormatters();
            for (int index = 0; index < ColumnIndexes.Length; index++)
            {
                int count = ColumnIndexes[index];
                if (count == 0)
                    continue;
                int number = index + ActiveRow;
                items.Add(new StatItem(number, formatters.ToCustomString(number, "LoCheckSent"), formatters.ToCustomString(number, "LoAlarmSent"), formatters.ToCustomString(number, "Prm") + " " + number.ToString() + ResourceStrings.DecryptString("", 60519), count, RowIndexes[index], ItemCheckedFlags[(byte)number]));
            }
            EntriesGrid.DataSource = items.ToArray();
        }

        /// <summary>
        /// Nulling after Dispose makes repeated calls, and the check in LoadDataViewer, harmless.
        /// </summary>
        internal void DisposeAga2Handle()
        {
            if (DataSourceHandle != null)
            {
                DataSourceHandle.Dispose();
                DataSourceHandle = null;
            }
        }

        /// <summary>
        /// Order matters here: old grid state (file list, focused row, EntryIndexes, focused file)
        /// is captured before the new arrays are bound, because ShowSelectedRecord and the file
        /// refocus rely on the previous layout.
        /// </summary>
        internal void LoadDataViewer(GarraTix.IZennoDor shell, Guid deviceGuid, DateTime[] dates, TimeZoneInfo timeZone, AddressDisplayPriority addressPriority, bool isBusy, byte[] rawData, BitArray visibilityFlags, int[] columnIndexes, int[] rowIndexes, int[] entryIndexes, int[] groupIndexes, int[] selectedIndexes, DeviceRecord[] deviceRecords, Color[] bandColors, Color[] rowColors, int selectedIndex, int[] columnWidths, ImagingSettings imageSettings, bool createAga2, SortedDictionary<string, DevSwitchPrmStatusInfo[]> switchStatusByName, DevSwitchPrmStatusInfo[] switchStatuses, bool isGrouped, DevPrmsGroupInfo[] paramGroups, Array[] paramArrays, int startEntry, int endEntry, ReportTimeSpan timeSpan, DevPrmsGroupInfo[] visibleParamGroups, Array[] visibleParamArrays, LoaderInfo[] loaders, bool keepPosition, PositionType position)
        {
            DeviceGuid = deviceGuid;
            timestamps = dates;
            TimeZone = timeZone;
            AddressPriority = addressPriority;
            IsBusy = isBusy;
            RawData = rawData;
            VisibilityFlags = visibilityFlags;
            ColumnIndexes = columnIndexes;
            RowIndexes = rowIndexes;
            GroupIndexes = groupIndexes;
            SelectedIndexes = selectedIndexes;
            DeviceRecords = deviceRecords;
            BandColors = bandColors;
            RowColors = rowColors;
            SelectedIndex = selectedIndex;
            ColumnWidths = columnWidths;
            ImageSettings = imageSettings;
            SwitchStatusByName = switchStatusByName;
            SwitchStatuses = switchStatuses;
            ParamGroups = paramGroups;
            VisibleParamGroups = visibleParamGroups;
            IsGrouped = isGrouped;
            // Any earlier handle is released before an optional replacement is made, so at most
            // one is held.
            if (DataSourceHandle != null)
            {
                DataSourceHandle.Dispose();
                DataSourceHandle = null;
            }

            if (createAga2)
            {
                DataSourceHandle = shell.CreateAga2Obj(false);
            }

            FileItem[] previousFiles = (FileItem[])fileGrid.DataSource;
            FileItem[] files;
            if (loaders == null)
            {
                files = null;
            }
            else
            {
                files = new FileItem[loaders.Length];
                int key = 0;
                foreach (LoaderInfo loader in loaders)
                {
                    // key++ is evaluated as the array index first, so files[0] gets number 1,
                    // files[1] number 2; this 1-based numbering is what the ">> 24" decode
                    // subtracts one from.
                    files[key++] = new FileItem(key, loader);
                }
            }

            object current = bandedView.GetFocusedRow();
            // With no focused row, entry 0 is used as the previous position.
            if (current == null)
                current = 0;
            int focusedRow = (int)current;

            progressPanel.Visible = isGrouped;
            GridControl.DataSource = null;
            CurrentParam = FindParamByName(paramGroups, paramArrays, Filter);
            RebuildBandedGrid(GridControl, BandCount, ColumnCount, paramGroups, paramArrays, out CachedArrays, out ColumnFlags, out CellSize);
            int currentFileId = ((IViewerProvider)shell.Viewer).GetCurrentFileID();
            DateTime currentTime = ((IViewerProvider)shell.Viewer).GetCurrentUDT();
            // EntryIndexes still holds the previous load's indexes here and is passed as
            // previousEntryIndexes; it is overwritten only on the next line.
            ShowSelectedRecord(keepPosition, HideIntermedItem.Checked, position, focusedRow, EntryIndexes, previousFiles, entryIndexes, files, startEntry, endEntry, timeSpan, currentFileId, currentTime);
            EntryIndexes = entryIndexes;
            ParamsGrid.DataSource = null;
            SelectedParam = FindParamByName(visibleParamGroups, visibleParamArrays, FinalColorParamName);
            // The parameter grid's rebuild fills ParamArrays, which FillParamGrid reads next.
            RebuildBandedGrid(ParamsGrid, SecondaryBandCount, SecondaryColumnCount, visibleParamGroups, visibleParamArrays, out ParamArrays, out ParamSelected, out MinimumSize);
            FillParamGrid();
            FillStatistics();

            DateTime previousTime = DateTime.MinValue;
            if (previousFiles != null)
            {
                // The focused file's time is captured before fileGrid gets the new list, so the
                // same period can be refocused afterwards.
                FileItem focusedFile = (FileItem)AdvancedGrid.GetFocusedRow();
                if (focusedFile != null)
                {
                    previousTime = focusedFile.dateTime;
                }
            }

            FillFileInfos(shell, files);
            fileGrid.DataSource = files;

            if (keepPosition && files != null)
            {
                int row = FindFileIndex(files, previousTime);
                if (row >= 0)
                    AdvancedGrid.FocusedRowHandle = row;
                AdvancedGrid.ClearSelection();
                AdvancedGrid.SelectRow(row);
                AdvancedGrid.MakeRowVisible(row);
            }
        }

        /// <summary>
        /// Returns the first parameter named g that has statuses, checking both top-level entries
        /// that are themselves parameters and the members of each group; null when nothing matches
        /// or the inputs are null or f is empty.
        /// </summary>
        private DevPrmInfo FindParamByName(DevPrmsGroupInfo[] e, Array[] f, string g)
        {
            if (e == null || f == null || f.Length == 0)
                return null;

            foreach (DevPrmsGroupInfo item in e)
            {
                DevPrmInfo devPrmInfo;
                DevPrmInfo[] devPrmInfoArray;

                if (item is DevPrmInfo)
                {
                    devPrmInfo = (DevPrmInfo)item;

                    if (devPrmInfo.name == g && devPrmInfo.hasStatuses)
                    {
                        return devPrmInfo;
                    }
                    // A top-level parameter has no member array, so the group scan is skipped.
                    continue;
                }
                devPrmInfoArray = item.devPrmInfoArray;
                for (int i = 0; i < devPrmInfoArray.Length; i++)
                {
                    DevPrmInfo devPrmInfo2;
                    devPrmInfo2 = devPrmInfoArray[i];

                    if (devPrmInfo2.name == g && devPrmInfo2.hasStatuses)
                        return devPrmInfo2;
                }
            }
            return null;
        }
    }
}
