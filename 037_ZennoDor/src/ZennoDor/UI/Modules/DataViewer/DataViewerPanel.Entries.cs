/*
 * Restores the panel's saved view settings, reacts to toolbar toggles and splitter moves,
 * refreshes file captions and source-module choices, and binds the entries and statistics grids.
 * LoadSettings rebuilds the 256 FixedFlags that FillEntries later uses to decide which Payload
 * positions become rows. FillEntries works out a target entry and timestamp, binds the filtered
 * row indexes, and then focuses the row found by binary search. Splitter sizes go into TotalHeight
 * and StatisticWidth. Handlers are detached while values are set in code so that these writes do
 * not feed back into the stored state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Extenders;
using ZennoDor.Modules.DataViewer;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;

namespace ZennoDor.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : ModuleControl
    {
        private void LoadSettings(object sender, ControlSettingsEventArgs e)
        {
            // A null or non-ViewSettings object returns early and leaves every control as it is.
            var settings = e.SettingsObject as ViewSettings;

            if (settings == null)
            {
                return;
            }

            ViewName = settings.sourceModuleName;
            SourceTypeItem.EditValue = settings.sourceType;
            EntriesMaxEditItem.EditValue = settings.entriesMax;

            // A width of zero or less counts as not saved, so the column keeps its current width.
            if (settings.tripColumnWidth > 0)
            {
                TripColumn.Width = settings.tripColumnWidth;
            }

            if (settings.fileColumnWidth > 0)
            {
                FileColumn.Width = settings.fileColumnWidth;
            }

            if (settings.positionColumnWidth > 0)
            {
                PositionColumn.Width = settings.positionColumnWidth;
            }

            if (settings.entryDescColumnWidth > 0)
            {
                EntryDescColumn.Width = settings.entryDescColumnWidth;
            }

            // PerformClick is used instead of setting Checked, so any click handler attached to
            // the item runs as a user click would. It is called only when the states differ, so
            // one click brings the item to the saved state.
            if (settings.indexes != ShowIndexesItem.Checked)
            {
                ShowIndexesItem.PerformClick();
            }

            if (settings.entryDesc != EntryDescriptionItem.Checked)
            {
                EntryDescriptionItem.PerformClick();
            }

            // Checked is assigned directly here, so no click handler runs for this item.
            SyncWithPlayerItem.Checked = settings.syncWithPlayer;
            if (settings.hideIntermedEntries != HideIntermediateItem.Checked)
            {
                HideIntermediateItem.PerformClick();
            }

            TotalHeight = settings.totalHeight;

            if (settings.statistic != ShowStatisticItem.Checked)
            {
                ShowStatisticItem.PerformClick();
            }

            StatisticWidth = settings.statisticWidth;

            StatisticTabs.SelectedTabPageIndex = settings.statisticPageIndex;

            // Every call starts from a new 256-entry array, one flag per possible byte value,
            // because FillEntries indexes it with byte-sized values.
            FixedFlags = new bool[256];

            // Eight bytes give 64 bits, and BitArray copies them bit 0 first. For example, a first
            // byte of 0x05 sets flags 0 and 2, and flags 64 to 255 stay false. Any other length
            // turns every flag on.
            if (settings.statisticShow.Length == 8)
            {
                new BitArray(settings.statisticShow).CopyTo(FixedFlags, 0);
            }
            else
            {
                for (int i = 0; i < FixedFlags.Length; i++)
                {
                    FixedFlags[i] = true;
                }
            }

            // Only Chart0 and Chart1 trigger a click; any other stored value leaves both items
            // untouched.
            switch (settings.statisticView)
            {
                case View.Chart0:
                {
                    ShowHeadersItem.PerformClick();
                    break;
                }
                case View.Chart1:
                {
                    ShowStatisticViewItem.PerformClick();
                    break;
                }
            }

            ApplyPaletteFromSettings(EntriesGrid.LookAndFeel, e.ShellProvider);

            // Only the first individual module-settings entry is read. If it is missing or not a
            // ModIndSettings, FixedParameters keeps its previous value.
            var allSettings = Shell.GetMySettings(SettingsType.Individual, ElementType.Module, Guid.Empty, InheritType.Inherit);

            if ((allSettings != null) && (allSettings.Length >= 1))
            {
                var modInd = allSettings[0] as ModIndSettings;

                if (modInd != null)
                {
                    FixedParameters = GlobalSettingsExtenders.CloneObject<List<FixedPrm>>(modInd.fixedBands);
                }
            }
        }

        private void ToggleStatisticPanel(object sender, ItemClickEventArgs e)
        {
            // The statistic panel is shown beside the grid when checked; otherwise only the first
            // panel is visible.
            MainSplitContainer.PanelVisibility = ShowStatisticItem.Checked ? SplitPanelVisibility.Both : SplitPanelVisibility.Panel1;
        }

        private void ToggleEntryDesc(object sender, ItemClickEventArgs e)
        {
            EntryBand.Visible = EntryDescriptionItem.Checked;
        }

        private void UpdateGrouping(object sender, ItemClickEventArgs e)
        {
            // BeginUpdate and EndUpdate wrap the change so the view regroups once. Exactly one of
            // the two columns ends up as the level-0 grouping column.
            ItemView.BeginUpdate();

            if (ShowHeadersItem.Checked)
            {
                NameColumn.GroupIndex = -1;
                CountColumn.GroupIndex = 0;
            }
            else
            {
                CountColumn.GroupIndex = -1;
                NameColumn.GroupIndex = 0;
            }

            ItemView.EndUpdate();
        }

        private void SaveStatisticWidth(object sender, EventArgs e)
        {
            StatisticWidth = MainSplitContainer.SplitterPosition;
        }

        private void SaveTotalHeight(object sender, EventArgs e)
        {
            TotalHeight = ParametersSplitContainer.SplitterPosition;
        }

        private void SyncSplitterPosition(object sender, EventArgs e)
        {
            // The handler is detached so this programmatic move does not write the position back
            // into TotalHeight.
            ParametersSplitContainer.SplitterPositionChanged -= SaveTotalHeight;
            ParametersSplitContainer.SplitterPosition = TotalHeight;
            ParametersSplitContainer.SplitterPositionChanged += SaveTotalHeight;
        }

        internal void ReloadFiles(GarraTix.IZennoDor shell)
        {
            // DataSource must be a FileItem array or null; any other type makes the cast throw.
            ResolveFileCaptions(shell, (FileItem[]) AdvancedGridControl.DataSource);
            AdvancedGridControl.RefreshDataSource();
        }

        private void ResolveFileCaptions(GarraTix.IZennoDor shell, FileItem[] data)
        {
            if (data == null)
            {
                return;
            }

            FileItem[] refData = data;

            for (int i = 0; i < refData.Length; i++)
            {
                FileItem item = refData[i];
                ModuleInfo module = shell.GetModuleInfo(item.dataBaseGuid);
                // A GUID the shell cannot resolve leaves the caption null.
                item.dataBaseCaption = module != null ? module.Caption : null;
            }
        }

        internal void LoadSourceItems(GarraTix.IZennoDor shell)
        {
            int index = 0;
            // The shell passes back through index the position of the default item, which is used
            // below when nothing is selected.
            LookUpEditItem[] lookUpEditItems = shell.getSourceItems(ViewName, str_Autoselect, ref index);

            SourceModuleLookUp.DataSource = lookUpEditItems;
            // The dropdown shows at most 16 rows, so 20 items show 16 and 5 items show 5.
            SourceModuleLookUp.DropDownRows = (lookUpEditItems.Length < 16) ? lookUpEditItems.Length : 16;

            object previousValue = SourceModuleItem.EditValue;

            if (SourceModuleItem.EditValue != null)
            {
                // A selection no longer present in the new list is cleared with UpdateVisibility
                // detached, so no update runs on this intermediate state.
                if (!lookUpEditItems.Any(MatchesSelectedSource))
                {
                    SourceModuleItem.EditValueChanged -= UpdateVisibility;
                    SourceModuleItem.EditValue = null;
                    SourceModuleItem.EditValueChanged += UpdateVisibility;
                }
            }

            // With no selection, the item at index is chosen. ViewName is then cleared, so the
            // saved source name is not used again.
            if ((SourceModuleItem.EditValue == null) && (lookUpEditItems.Length > index))
            {
                SourceModuleItem.EditValueChanged -= UpdateVisibility;
                SourceModuleItem.EditValue = lookUpEditItems[index].Value;
                SourceModuleItem.EditValueChanged += UpdateVisibility;
                ViewName = null;
            }

            var predicate = false;

            if (SourceModuleItem.EditValue != null)
            {
                if (((SourceModuleInfo) SourceModuleItem.EditValue).type == SourceType.Autoselect)
                {
                    predicate = true;
                }
            }

            SourceModuleItem.Visibility = (lookUpEditItems.Length > 1) ? BarItemVisibility.Always : BarItemVisibility.Never;

            // The != compares object references, so an equal but distinct value still counts as a
            // change. An autoselect source always triggers UpdateVisibility.
            if (predicate || (SourceModuleItem.EditValue != previousValue))
            {
                UpdateVisibility(SourceModuleItem, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Binds the entries grid to a list of Payload positions whose FixedFlags are set, then
        /// focuses and scrolls to the row matching a target entry. The target comes from the packed
        /// modFile value, the chosen file, or sendTim, depending on the arguments.
        /// </summary>
        private void FillEntries(bool isBandedView, bool isAutoSource, PositionType posType, int iEntry, int[] modFile, FileItem[] fi, int[] sendTim, FileItem[] fList, int mod, int mod1, ReportTimeSpan utcSpan, int chosenFileNum = -1, DateTime chosenFileTimeStamp = new DateTime())
        {
            var dateFilter = new DateRangeFilter();
            dateFilter.startDate = chosenFileTimeStamp;

            // If any required array is missing, the grid is cleared instead of bound.
            if ((Payload == null) || (ColumnIndexes == null) || (fList == null))
            {
                EntriesGrid.DataSource = null;
                return;
            }

            int entry;
            DateTime timestamp;

            if (isBandedView && (fi != null))
            {
                // The low 24 bits hold the entry and the top bits hold a 1-based file number. For
                // example, 0x03000010 gives entry 16 and the timestamp of fi[2].
                entry = modFile[iEntry] & 0xffffff;
                timestamp = fi[(modFile[iEntry] >> 24) - 1].dateTime;
            }
            else if ((chosenFileNum != -1) && (dateFilter.startDate != default(DateTime)) &&
                     (fList.FirstOrDefault(dateFilter.IsWithinDateRange) != null))
            {
                timestamp = dateFilter.startDate;
                entry = chosenFileNum;
            }
            else if (posType == PositionType.Time)
            {
                entry = (sendTim != null) ? sendTim[mod] : 0;
                timestamp = utcSpan.startDateTime;
            }
            else
            {
                // When mod1 is past the end of sendTim, Int32.MaxValue makes the search land at
                // the last entries, paired with the range end time.
                entry = ((sendTim != null) && (mod1 < sendTim.Length)) ? sendTim[mod1] : Int32.MaxValue;
                timestamp = utcSpan.endDateTime;
            }

            int maxModIndex = 0;
            int[] panelNum;

            // A column's flag index is (byte)(i + CurrentPageIndex), so it wraps at 256. For
            // example, i = 10 on page 250 reads flag 4. The auto-source mode excludes EntryIndexes
            // from the count and skips positions marked in IndexFlags.
            if (isAutoSource)
            {
                for (int i = 0; i < ColumnIndexes.Length; i++)
                {
                    if (FixedFlags[(byte) (i + CurrentPageIndex)])
                    {
                        maxModIndex += ColumnIndexes[i] - EntryIndexes[i];
                    }
                }

                // The array size comes from per-column counts, and the loop below fills it using
                // per-position flags. The two must agree for the writes to stay within bounds.
                panelNum = new int[maxModIndex];
                int nIndex = 0;

                for (int i = 0; i < Payload.Length; i++)
                {
                    if (FixedFlags[Payload[i]] && !IndexFlags[i])
                    {
                        panelNum[nIndex++] = i;
                    }
                }
            }
            else
            {
                for (int i = 0; i < ColumnIndexes.Length; i++)
                {
                    if (FixedFlags[(byte) (i + CurrentPageIndex)])
                    {
                        maxModIndex += ColumnIndexes[i];
                    }
                }

                panelNum = new int[maxModIndex];
                int nIndex = 0;

                for (int i = 0; i < Payload.Length; i++)
                {
                    if (FixedFlags[Payload[i]])
                    {
                        panelNum[nIndex++] = i;
                    }
                }
            }

            int rowIndex = -1;

            try
            {
                BandedView.BeginUpdate();
                EntriesGrid.DataSource = panelNum;

                if (isBandedView)
                {
                    FileItem key = fList[FindEntryIndex(fList, timestamp)];

                    if (key != null)
                    {
                        // A file dated after the timestamp jumps to its start entry, one dated
                        // before jumps to its end entry, and an equal date keeps the entry. The
                        // file number is then packed into the top bits, as in modFile.
                        if (key.dateTime > timestamp)
                        {
                            entry = key.start ?? 0;
                        }
                        else if (key.dateTime < timestamp)
                        {
                            entry = key.end ?? 0;
                        }

                        entry |= key.no << 24;
                    }
                }

                // A negative result means no match, so focus and scrolling are skipped.
                rowIndex = BinarySearchIndex(sendTim, panelNum, entry, PositionType.Time);

                if (rowIndex >= 0)
                {
                    BandedView.FocusedRowHandle = rowIndex;
                }

                BandedView.ClearSelection();
                BandedView.SelectRow(rowIndex);
            }
            finally
            {
                // EndUpdate runs in finally so the view is never left locked if binding or the
                // search throws.
                BandedView.EndUpdate();
            }

            if (rowIndex >= 0)
            {
                BandedView.MakeRowVisible(rowIndex);
            }
        }

        private void BuildStatistics()
        {
            if (DynamicValueArrays != null)
            {
                // There is one grid row per element of the first dynamic array. For example, a
                // length of 4 binds the row indexes 0 to 3.
                int[] arrColumn = Enumerable.Range(0, DynamicValueArrays.First().Length).ToArray();

                EntriesGridControl.DataSource = arrColumn;
            }
            else
            {
                EntriesGridControl.DataSource = null;
            }
        }
    }
}
