/*
 * Loads one device's data into the viewer panel and rebuilds its grids from it. ApplyDeviceContext
 * is the entry point: it stores the supplied arrays in panel state and replaces the session
 * object. It then rebuilds the bands of two banded grids through RebuildBands, fills the entries,
 * and recomputes statistics. Last, it rebinds the file list and restores focus to the previously
 * focused file by its timestamp. FindPrmByName locates the current parameter for each grid, and
 * RebuildStatistics turns the per-slot counts stored by ApplyDeviceContext into StatItem rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Modules.DataViewer;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using BINParser;

namespace ZennoDor.UI.Modules.DataViewer {
    public partial class DataViewerPanel : ModuleControl {
        /// <summary>
        /// Builds one StatItem per non-zero slot of ColumnIndexes, numbered as slot index plus
        /// CurrentPageIndex (slot 3 on page offset 100 gives 103). EntryIndexes must be at least as
        /// long as ColumnIndexes. FixedFlags is indexed by the number cast to byte, so 300 reads
        /// entry 44.
        /// </summary>
        private void RebuildStatistics() {
            // With no counts stored yet, the statistics grid is unbound rather than shown empty.
            if (ColumnIndexes is null) {
                ParametersGridControl.DataSource = null;
                return;
            }

            var stats = new List<StatItem>();
            var formaters = Shell.GetFormatters();
            for (var i = 0; i < ColumnIndexes.Length; i++) {
                var count = ColumnIndexes[i];
                // Zero counts are skipped, so the grid lists only slots that occur.
                if (count == 0) {
                    continue;
                }

                int n1 = i + CurrentPageIndex;
                stats.Add(new StatItem(n1, formaters.ToCustomString(n1, "0.########"), formaters.ToCustomString(n1, "d.MM.yyyy (dddd) H:mm:ss"), formaters.ToCustomString(n1, "Идентификация Локомотива") + ":" + "\r\n" + "Номер записи" + ":" + " " + n1, count, EntryIndexes[i], FixedFlags[(byte)n1]));
            }

            // The grid is bound to an array copy of the list built here.
            ParametersGridControl.DataSource = stats.ToArray();
        }

        /// <summary>
        /// Clearing the field after Dispose makes a second call a no-op.
        /// </summary>
        internal void ReleaseAga2Session() {
            if (Aga2Session is not null) {
                Aga2Session.Dispose();
                Aga2Session = null;
            }
        }

        /// <summary>
        /// Overwrites the panel's per-device state from the arguments and then rebuilds every grid
        /// in a fixed order. Later steps read fields assigned at the top, such as EntryIndexes and
        /// ColumnIndexes.
        /// </summary>
        internal void ApplyDeviceContext(GarraTix.UI.IZennoDor agShell, Guid currentDeviceID, DateTime[] dateTimes, TimeZoneInfo timeZoneInfo, AddressDisplayPriority displayPriority, bool isAdjustedTimeHiden, byte[]? isCurrent, BitArray? hasExtraErrors, int[] recordIndexes, int[] filePelriMex, int[] pointPelriMex, int[] deviceGroupPelriMex, int[] resultSumTypes, DeviceRecord[]? locoList, Color[] recordPrmColors, Color[] recordTimeColors, int selectedRowIndex, int[] fixedPrmsID, ImagingSettings? importingSettings, bool bSetDevSwitchValue, SortedDictionary<string, DevSwitchPrmStatusInfo[]> devSwitchPrmStatusInfo, DevSwitchPrmStatusInfo[]? mainStatusInfo, bool bSetCurTarDevSwitchRecord, DevPrmsGroupInfo[]? mainStatusGroupInfo, Array[]? entityStatuses, int curDevPrmsArrIndex, int tarDevPrmsArrIndex, ReportTimeSpan interval, DevPrmsGroupInfo[]? mainPrmsGroupInfo, Array[]? devPrms, LoaderInfo[]? loaddingInfo, bool updateData, PositionType positionType) {
            DeviceId = currentDeviceID;
            EntryTimes = dateTimes;
            DeviceTimeZone = timeZoneInfo;
            AddressPriority = displayPriority;
            HasPendingChanges = isAdjustedTimeHiden;
            Payload = isCurrent;
            IndexFlags = hasExtraErrors;
            ColumnIndexes = recordIndexes;
            EntryIndexes = filePelriMex;
            Offsets = deviceGroupPelriMex;
            FileIndexes = resultSumTypes;
            DeviceRecords = locoList;
            BandColors = recordPrmColors;
            AltRowColors = recordTimeColors;
            DefaultRowHandle = selectedRowIndex;
            GroupPelrimex = fixedPrmsID;
            ImageSettings = importingSettings;
            ParameterGroupsByName = devSwitchPrmStatusInfo;
            SwitchStatuses = mainStatusInfo;
            ParamGroups = mainStatusGroupInfo;
            ExtraPrmGroups = mainPrmsGroupInfo;
            IsGroupingEnabled = bSetCurTarDevSwitchRecord;

            // Any earlier session is disposed before a new one is made, and a new one is created
            // only when bSetDevSwitchValue is set.
            if (Aga2Session is not null) {
                Aga2Session.Dispose();
                Aga2Session = null;
            }

            if (bSetDevSwitchValue) {
                Aga2Session = agShell.CreateAga2Obj(false);
            }

            // The old file list is captured before rebinding, both to pass to FillEntries and to
            // decide whether focus can be restored. It is null when nothing was bound yet.
            var previousEntries = (FileItem[])AdvancedGridControl.DataSource;
            FileItem[] loadingChunks;
            var hasLoadingChunks = loaddingInfo is not null;
            if (hasLoadingChunks) {
                loadingChunks = new FileItem[loaddingInfo.Length];
                var index = 0;
                foreach (var info in loaddingInfo) {
                    // The post-increment runs before the right side is evaluated, so the item
                    // stored in slot 0 receives 1; numbering is 1-based.
                    loadingChunks[index++] = new FileItem(index, info);
                }
            }
            else {
                loadingChunks = null;
            }

            // With no focused row the index defaults to 0; a focused row must be a boxed int for
            // the cast below.
            var driverRecordIndex = BandedView.GetFocusedRow();

            if (driverRecordIndex is null) {
                driverRecordIndex = 0;
            }

            var id = (int)driverRecordIndex;
            LoadingProgressPanel.Visible = bSetCurTarDevSwitchRecord;
            EntriesGrid.DataSource = null;
            // The current parameter is looked up before the bands are rebuilt, using the last
            // search text.
            CurrentParameter = FindPrmByName(mainStatusGroupInfo, entityStatuses, LastSearchText);
            RebuildBands(EntriesGrid, BandCount, ColumnCount, mainStatusGroupInfo, entityStatuses, out ValueArrays, out ParameterSelections, out LastGridSize);
            var dataLoderInterface = (IViewerProvider)agShell.Viewer;
            var curFileId = dataLoderInterface.GetCurrentFileID();
            var curDateTime = dataLoderInterface.GetCurrentUDT();
            // FillEntries still receives the previous EntryIndexes2; it is replaced with
            // pointPelriMex only after this call, so swapping these two lines changes what
            // FillEntries compares against.
            FillEntries(updateData, HideIntermediateItem.Checked, positionType, id, EntryIndexes2, previousEntries, pointPelriMex, loadingChunks, curDevPrmsArrIndex, tarDevPrmsArrIndex, interval, curFileId, curDateTime);
            EntryIndexes2 = pointPelriMex;
            EntriesGridControl.DataSource = null;
            DynamicParameter = FindPrmByName(mainPrmsGroupInfo, devPrms, FinalColorParameterName);
            RebuildBands(EntriesGridControl, MainBandCount, MainColumnCount, mainPrmsGroupInfo, devPrms, out DynamicValueArrays, out DynamicHasData, out DynamicCellSize);
            // BuildStatistics runs before RebuildStatistics, which then binds rows from
            // ColumnIndexes.
            BuildStatistics();
            RebuildStatistics();
            // DateTime.MinValue stays the lookup key when there was no earlier list or no focused
            // file.
            var dateTime = DateTime.MinValue;
            if (previousEntries is not null) {
                var focusedFileData = (FileItem)AdvancedFileView.GetFocusedRow();
                if (focusedFileData is not null) {
                    dateTime = focusedFileData.dateTime;
                }
            }

            // Captions are resolved before the new chunks are bound to the file grid.
            ResolveFileCaptions(agShell, loadingChunks);
            AdvancedGridControl.DataSource = loadingChunks;
            // Focus is restored only on a data update with a non-null list, by finding the new
            // entry matching the old focused file's date.
            if (updateData && loadingChunks is not null) {
                var rowHandle = FindEntryIndex(loadingChunks, dateTime);
                if (rowHandle >= 0) {
                    AdvancedFileView.FocusedRowHandle = rowHandle;
                }

                AdvancedFileView.ClearSelection();
                AdvancedFileView.SelectRow(rowHandle);
                AdvancedFileView.MakeRowVisible(rowHandle);
            }
        }

        /// <summary>
        /// Returns the first parameter with the given name that has statuses, or null. Top-level
        /// parameter items are compared directly, while other group items are searched through
        /// their devPrmInfoArray. A null or empty data array returns null even when the name
        /// matches.
        /// </summary>
        private DevPrmInfo FindPrmByName(DevPrmsGroupInfo[] devInfo, Array[] recordsGridData, string name) {
            if (devInfo is null || recordsGridData is null || recordsGridData.Length <= 0) {
                return null;
            }

            foreach (var item in devInfo) {
                // A top-level item that is itself a parameter has no children searched; a
                // non-match moves on to the next item.
                if (item is DevPrmInfo p) {
                    if (p.name == name && p.hasStatuses) {
                        return p;
                    }

                    continue;
                }

                foreach (var param1 in item.devPrmInfoArray) {
                    if (param1.name == name && param1.hasStatuses) {
                        return param1;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Rebuilds a grid's bands and columns from the parameter list and reports the data arrays
        /// and accumulated cell size through the out parameters. AdvBandedGridView is tried before
        /// BandedGridView. If the view is neither, it returns with null outputs and an empty size.
        /// </summary>
        private void RebuildBands(GridControl grid, int firstDynamicRecordColumnIndex, int rigidIconBandWidth, DevPrmsGroupInfo[] prms, Array[]? gridData, out Array[]? columnNameAsArray, out bool[]? columnNamesIsValidArray, out Size size) {
            BandedGridView myView = null;
            bool isAdvBand;
            string bandName = null;
            GridBand currGridBand = null;
            columnNameAsArray = null;
            columnNamesIsValidArray = null;
            AddValueType indexAddress;
            size = Size.Empty;
            myView = grid.FocusedView as AdvBandedGridView;
            isAdvBand = myView is not null;
            if (!isAdvBand) {
                myView = grid.FocusedView as BandedGridView;
            }

            if (myView is null) {
                return;
            }

            try {
                myView.BeginUpdate();
                // Only bands and columns whose names are in BandNames or ColumnNames survive.
                // Iterating backwards keeps RemoveAt from shifting indexes not yet visited.
                for (var index = myView.Bands.Count - 1; index >= 0; index--) {
                    if (!BandNames.Contains(myView.Bands[index].Name)) {
                        myView.Bands.RemoveAt(index);
                    }
                }
                for (var index = myView.Columns.Count - 1; index >= 0; index--) {
                    if (!ColumnNames.Contains(myView.Columns[index].Name)) {
                        myView.Columns.RemoveAt(index);
                    }
                }

                // BuildBandColumn may raise this limit through ref; staying at 1 means no column
                // spans several rows.
                var mergingColumnLimit = 1;

                if (prms is not null) {
                    indexAddress = 0;

                    foreach (var item in prms) {
                        if (item is DevPrmInfo) {
                            BuildBandColumn((DevPrmInfo)item, myView.Bands, myView.Columns, ref mergingColumnLimit, ref indexAddress, ref bandName, ref currGridBand, ref size);
                        }
                        else {
                            // A group gets its own parent band only if any member has a short
                            // clip. All of its members are then built inside it, and groups
                            // without one are omitted entirely.
                            if (item.devPrmInfoArray.Any(prm => prm.hasShortClip)) {
                                var groupBand = myView.Bands.AddBand(item.caption);
                                groupBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                                groupBand.AppearanceHeader.TextOptions.WordWrap = WordWrap.NoWrap;
                                groupBand.Tag = item.name;
                                groupBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                                groupBand.ToolTip = string.Format("Отображение показателей в рамках иерархии показателей {0}" + "\r\n" + "Дополнительная информация о группе устройства \"{1}\"", str_NameOfGroup, item.name);
                                // The current band is reset on entering and leaving a group, so
                                // columns don't attach to a band outside it.
                                currGridBand = null;

                                var paramsFromCurrentGroup = item.devPrmInfoArray;
                                foreach (var param2 in paramsFromCurrentGroup) {
                                    BuildBandColumn(param2, groupBand.Children, myView.Columns, ref mergingColumnLimit, ref indexAddress, ref bandName, ref currGridBand, ref size);
                                }

                                currGridBand = null;
                            }
                        }
                    }

                    // Fixed styles apply only to BandedView and match top-level bands whose Name
                    // equals the parameter or group name. Blank names and FixedNone entries are
                    // ignored.
                    if (myView == BandedView) {
                        foreach (var item in FixedParameters) {
                            if (!string.IsNullOrWhiteSpace(item.PrmOrGroupName) && item.FixedStyle != AGFixedStyle.FixedNone) {
                                var gridBand = myView.Bands.Where(it => it.Name == item.PrmOrGroupName).FirstOrDefault();
                                if (gridBand is not null) {
                                    gridBand.Fixed = item.FixedStyle;
                                }
                            }
                        }
                    }

                    // The out array is the gridData instance itself, paired with an all-false flag
                    // array of equal length. Both stay null when prms is null or gridData is
                    // empty.
                    if (gridData is not null && gridData.Length != 0) {
                        columnNameAsArray = gridData;
                        columnNamesIsValidArray = new bool[gridData.Length];
                    }
                }

                // With no multi-row column, every column is forced back to a single row.
                if (mergingColumnLimit == 1) {
                    foreach (GridColumn item in myView.Columns) {
                        ((BandedGridColumn)item).RowCount = 1;
                    }
                }

                if (isAdvBand) {
                    myView.OptionsView.ShowVerticalLines = mergingColumnLimit > 1 ? DefaultBoolean.True : DefaultBoolean.False;
                }
            }
            finally {
                // EndUpdate runs in finally so the view leaves update mode even if building a band
                // throws.
                myView.EndUpdate();
            }

            // Heights are set after EndUpdate; the row height comes from the size gathered by
            // BuildBandColumn, which is 0 when no parameters were given.
            myView.BandPanelRowHeight = ViewDisplayExtenders.GetBandPanelHeight(myView, AutoHeightHeaders);
            myView.RowHeight = size.Height;
        }
    }
}
