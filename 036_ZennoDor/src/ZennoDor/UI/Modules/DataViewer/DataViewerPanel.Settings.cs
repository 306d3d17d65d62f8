/*
 * Restores a data viewer panel's saved view settings onto its bar items, grid columns, bands and
 * splitters, and reacts to the toggles those settings drive. Toggles are restored through
 * PerformClick, so the same click handlers that run for the user (band visibility, statistic
 * panel, grouping) also run on restore. Splitter handlers keep StatisticWidth and TotalHeight in
 * step with the splitters. A provider-driven group refreshes parameters and file captions, fills
 * the source picker and picks an automatic choice when needed. GetCurrentSource turns an automatic
 * choice into either the trips selector or the data base of the newest online data.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using GarraTix;
using GarraTix.UI;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ZennoDor.Modules.DataViewer;
using ZennoDor.UI.Extenders;
using ZennoDor.Extenders;
using OtherExtenders = ZennoDor.UI.Extenders.OtherExtenders;


namespace ZennoDor.UI.Modules.DataViewer
{

    public partial class DataViewerPanel : ModuleControl
    {

        /// <summary>
        /// Ignores any settings object that is not a ViewSettings. Column widths are applied only
        /// when positive, so a saved 0 keeps the current width.
        /// </summary>
        void ApplySettings (object sender, ControlSettingsEventArgs e)
        {
            ViewSettings settings;

            if (!(e.SettingsObject is ViewSettings)) return;
            settings = e.SettingsObject as ViewSettings;

            Title = settings.sourceModuleName;
            SourceTypeItem.EditValue = settings.sourceType;
            EntriesMaxItem.EditValue = settings.entriesMax;

            if (settings.tripColumnWidth > 0) TripColumn.Width = settings.tripColumnWidth;
            if (settings.fileColumnWidth > 0) FileColumn.Width = settings.fileColumnWidth;
            if (settings.positionColumnWidth > 0) PositionColumn.Width = settings.positionColumnWidth;
            if (settings.entryDescColumnWidth > 0) EntryDescColumn.Width = settings.entryDescColumnWidth;

            // PerformClick is issued only when the saved flag differs from the item's check state,
            // so the item's click handlers run and update the dependent bands or panel.
            if (settings.indexes != IndexesItem.Checked)
                IndexesItem.PerformClick();

            if (settings.entryDesc != EntryDescItem.Checked)
                EntryDescItem.PerformClick();

            // Set directly with no click, so nothing beyond the check state changes here.
            SyncPlayerItem.Checked = settings.syncWithPlayer;

            if (settings.hideIntermedEntries != HideIntermedItem.Checked)
                HideIntermedItem.PerformClick();

            TotalHeight = settings.totalHeight;

            if (settings.statistic != StatisticItem.Checked)
                StatisticItem.PerformClick();

            StatisticWidth = settings.statisticWidth;

            StatisticTabs.SelectedTabPageIndex = settings.statisticPageIndex;

            // An 8-byte mask becomes a 64-bit BitArray, which fills flags 0 to 63 and leaves flags
            // 64 to 255 false. Any other length marks all 256 flags true.
            ItemCheckedFlags = new bool[256];

            if (settings.statisticShow.Length == 8)
                new BitArray(settings.statisticShow).CopyTo(ItemCheckedFlags, 0);
            else
                for (int n = 0; n < ItemCheckedFlags.Length; n++)
                    ItemCheckedFlags[n] = true;


            // Only the Source and Model views click an item. Any other value clicks neither.
            switch (settings.statisticView)
            {
                case View.Source:
                    ShowHeaderItem.PerformClick();
                    break;

                case View.Model:
                    ViewModeItem.PerformClick();
                    break;
            }


            ApplySkinColors(GridControl.LookAndFeel, e.ShellProvider);


            // восстановление конфигурации таблицы группирования из глобальных настроек
            IAutoGRAPHSettings[] globalSettings = Shell.GetMySettings(SettingsType.ControlSettings, ElementType.Module, Guid.Empty, InheritType.Self);
            // Only a ModIndSettings in the first slot of the global module settings is used.
            // Otherwise FixedParameters keeps its value.
            if (globalSettings != null &&
                globalSettings.Length >= 1 &&
                globalSettings[0] is ModIndSettings gs_mod_ind)
            {
                FixedParameters = gs_mod_ind.fixedBands.CloneObject();
            }
        }



        /// <summary>
        /// Checked shows the statistic panel beside the main one. Unchecked leaves only Panel1.
        /// </summary>
        void ToggleStatisticPanel (object sender, ItemClickEventArgs e)
        {
            if (StatisticItem.Checked)
                MainSplitter.PanelVisibility = SplitPanelVisibility.Both;
            else
                MainSplitter.PanelVisibility = SplitPanelVisibility.Panel1;
        }



        /// <summary>
        /// The one Indexes toggle shows or hides the trip, file and entries bands together.
        /// </summary>
        void ApplyBandVisibility (object sender, ItemClickEventArgs e)
        {
            bool isChecked = IndexesItem.Checked;

            TripBand.Visible = isChecked;
            FileBand.Visible = isChecked;
            EntriesBand.Visible = isChecked;
        }


        /// <summary>
        /// The entry description toggle drives only the position band.
        /// </summary>
        void ApplyEntryDescBandVisibility (object sender, ItemClickEventArgs e)
        {
            bool isChecked = EntryDescItem.Checked;

            PositionBand.Visible = isChecked;
        }



        /// <summary>
        /// Exactly one column is grouped at a time: checked groups by entry and unchecked by
        /// source. The update bracket makes the view regroup once instead of after each GroupIndex
        /// change.
        /// </summary>
        void ApplyGrouping (object sender, ItemClickEventArgs e)
        {
            DetailsView.BeginUpdate();

            bool isChecked = ShowHeaderItem.Checked;

            if (isChecked)
            {
                ColumnSource.GroupIndex = -1;
                ColumnEntry.GroupIndex = 0;
            }
            else
            {
                ColumnEntry.GroupIndex = -1;
                ColumnSource.GroupIndex = 0;
            }

            DetailsView.EndUpdate();
        }



        /// <summary>
        /// Hooked to SplitterPositionChanged, so user drags are stored in StatisticWidth.
        /// </summary>
        void SaveStatisticWidth (object sender, EventArgs e)
        {
            StatisticWidth = MainSplitter.SplitterPosition;
        }



        /// <summary>
        /// The save handler is detached while the stored width is pushed back into the splitter, so
        /// this assignment does not write itself back into StatisticWidth. The handler is then
        /// reattached.
        /// </summary>
        void UnhookSplitter (object sender, EventArgs e)
        {
            MainSplitter.SplitterPositionChanged -= SaveStatisticWidth;

            MainSplitter.SplitterPosition = StatisticWidth;

            MainSplitter.SplitterPositionChanged += SaveStatisticWidth;
        }



        /// <summary>
        /// Keeps TotalHeight in step with the parameters splitter.
        /// </summary>
        void SaveTotalHeight (object sender, EventArgs e)
        {
            TotalHeight = ParamsSplitter.SplitterPosition;
        }



        /// <summary>
        /// Parameters are looked up again by name so that current and selected stay valid after the
        /// sources change. Both grids are then invalidated to repaint with the new skin colors and
        /// parameters.
        /// </summary>
        internal void RefreshSources (GarraTix.IZennoDor moduleProvider)
        {
            ApplySkinColors (GridControl.LookAndFeel, moduleProvider);

            CurrentParam = FindParamByName (ParamGroups, CachedArrays, Filter);
            SelectedParam = FindParamByName (VisibleParamGroups, ParamArrays, FinalColorParamName);

            GridControl.Invalidate();
            ParamsGrid.Invalidate();
        }



        /// <summary>
        /// Captions are filled into the items the grid already holds. RefreshDataSource then makes
        /// the grid show them.
        /// </summary>
        internal void ReloadFiles (GarraTix.IZennoDor moduleProvider)
        {
            FileItem[] fileItems;


            fileItems = (FileItem[])this.fileGrid.DataSource;

            FillFileInfos (moduleProvider, fileItems);

            this.fileGrid.RefreshDataSource();
        }



        /// <summary>
        /// Does nothing for a null or empty array. For each item, the caption is null when the
        /// provider returns no module info for its data base guid.
        /// </summary>
        void FillFileInfos (GarraTix.IZennoDor moduleProvider, FileItem[] fileItems)
        {
            ModuleInfo metaInfo;
            FileItem fileItem;


            if (fileItems == null) return;
            if (fileItems.Length == 0) return;


            for (int index = 0;  index < fileItems.Length;  index++)
            {
                fileItem = fileItems[index];

                metaInfo = moduleProvider.GetModuleInfo (fileItem.dataBaseGuid);
                fileItem.dataBaseCaption = metaInfo == null ? null : metaInfo.Caption;
            }
        }



        internal void PopulateSourceLookUp (GarraTix.IZennoDor moduleProvider)
        {
            LookUpEditItem[] dataSource;
            object value;
            int autoselectIndex = 0;


            // getSourceItems also reports through autoselectIndex which entry is the automatic
            // choice.
            dataSource = OtherExtenders.getSourceItems ((GarraTix.UI.IZennoDor)moduleProvider, Title, str_Autoselect, ref autoselectIndex);

            SourceLookUp.DataSource = dataSource;

            // Caps the drop-down at 16 rows. For example, 20 sources show 16 rows and 5 sources
            // show 5.
            SourceLookUp.DropDownRows = dataSource.Length < 16 ? dataSource.Length : 16;


            // The prior value is kept so that, at the end, the handler runs only on a real change.
            value = SourceItem.EditValue;

            // A selection no longer in the list is cleared with the change handler detached, so no
            // selection event fires for the cleared value.
            if (SourceItem.EditValue != null &&
                !dataSource.Any (MatchesSelectedSource))
            {
                SourceItem.EditValueChanged -= OnTypeSelectionChanged;

                SourceItem.EditValue = null;

                SourceItem.EditValueChanged += OnTypeSelectionChanged;
            }


            // An empty selection silently takes the automatic entry if its index is in range, and
            // the title is reset.
            if (SourceItem.EditValue == null && dataSource.Length > autoselectIndex)
            {
                SourceItem.EditValueChanged -= OnTypeSelectionChanged;

                SourceItem.EditValue = dataSource[autoselectIndex].Value;

                SourceItem.EditValueChanged += OnTypeSelectionChanged;

                Title = null;
            }



            bool isSourceTypeDB = false;
            if (SourceItem.EditValue != null)
                if (((SourceModuleInfo)SourceItem.EditValue).type == SourceModuleInfo.Type.AutoSelect)
                    isSourceTypeDB = true;

            // The picker is hidden when there are fewer than two sources to choose from.
            SourceItem.Visibility = dataSource.Length > 1 ? BarItemVisibility.Always : BarItemVisibility.Never;

            // The automatic choice always re-runs the selection handler, even when unchanged. Other
            // sources re-run it only when the value changed.
            if (isSourceTypeDB || SourceItem.EditValue != value)
                OnTypeSelectionChanged (SourceItem, EventArgs.Empty);
        }



        /// <summary>
        /// Returns the selected source, source type and entries limit. A null selection returns
        /// SourceModuleInfo.Empty.
        /// </summary>
        internal void GetCurrentSource (GarraTix.IZennoDor moduleProvider, out SourceModuleInfo info, out SourceType type, out int index)
        {
            info = SourceItem.EditValue != null ?
                    (SourceModuleInfo) SourceItem.EditValue : SourceModuleInfo.Empty;

            type = (SourceType) SourceTypeItem.EditValue;

            index = (int) EntriesMaxItem.EditValue;


            // Sources other than the automatic choice are returned exactly as the bar items hold them.
            if (info.type != SourceModuleInfo.Type.AutoSelect) return;


            LookUpEditItem[] stash;

            // Without a lookup list the automatic entry itself is returned, with the type and
            // limit reset below.
            stash = SourceLookUp.DataSource as LookUpEditItem[];

            if (stash != null)
            {
                Guid groupGuid = moduleProvider.Viewer.GetCurrentDSGroupOrDevice (out SourceInfo sourceInfo);

                // The trips selector's source is chosen when a TS group or device is current and either
                // a DS source info came back or no DS group is current. Otherwise the data base of the
                // chosen device's newest online data is looked up.
                if (moduleProvider.Viewer.GetCurrentTSGroupOrDevice() != Guid.Empty &&
                    (sourceInfo != null || groupGuid == Guid.Empty))
                {
                    info = stash.Select (sms => (SourceModuleInfo)sms.Value)
                                .FirstOrDefault (sms => sms.type == SourceModuleInfo.Type.TripsSelector);
                }
                else
                {
                    // Sorting ascending by LastUDT and taking the last element picks the newest
                    // entry. For ties, LastOrDefault picks the lowest sourceType, the highest
                    // binFormatType and the lowest dataBaseGuid. For example, equal times with
                    // sourceType 1 and 2 yield 1.
                    OnlineInfo[] onlineInfoArray = moduleProvider.Viewer.GetOnlineInfoArray(groupGuid);
                    if (onlineInfoArray != null)
                    {
                        OnlineInfo onlineInfo = onlineInfoArray.OrderBy(oli => oli.finalFields.LastUDT)
                                                               .ThenByDescending(oli => oli.sourceType)
                                                               .ThenBy(oli => oli.binFormatType)
                                                               .ThenByDescending(oli => oli.dataBaseGuid)
                                                               .LastOrDefault();
                        // An empty array leaves the automatic entry in place. A data base missing
                        // from the list yields FirstOrDefault's default.
                        if (onlineInfo != null)
                            info = stash.Select(sms => (SourceModuleInfo)sms.Value)
                                        .FirstOrDefault(sms => sms.type == SourceModuleInfo.Type.DataBase && sms.guid == onlineInfo.dataBaseGuid);
                    }
                }
            }

            // For the automatic choice the source type is the newest source's (NotSet) and the entries
            // limit 0 (chosen by the provider), whatever the selectors hold.
            type = SourceType.NotSet;
            index = 0;
        }

    }

}
