/*
 * Keeps a trips panel's splitter list, sharer checklist, preset selector and view toggles in step
 * with stored settings. ApplySplitterSettings rebuilds bandListBox from a device's property
 * settings, then LoadSharers fills the sharer checklist from the selected splitter set, and
 * UpdateSharerItemState decides whether the sharer editor can be used. SaveViewSettings and
 * ApplyViewSettings copy toggle states, the view mode, the quick-report destination and the
 * columns edit form's bounds to and from a ViewSettings object. The deviceSplitterPelrimex
 * dictionary maps a Guid to a splitter set Id and is used by both paths, so a chosen set survives
 * device switches and saved sessions.
 */
namespace ZennoDor.UI.Modules.TripsSelector {
    
    using global::ZennoDor.Modules.TripsSelector;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Container;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraTreeList;
    
    
    public partial class TripsSelectorPanel : GarraTix.ModuleControl {

        /// <summary>
        /// Records the splitter set chosen for the device being left. The list is then reloaded
        /// only when forced or when the two devices take their settings from different owners;
        /// otherwise the current list stays as it is.
        /// </summary>
        internal void ApplySplitterSettings(System.Guid previousDeviceId, System.Guid deviceId, bool forceReload) {
            // Guid.Empty means there is no previous device, so nothing is recorded.
            if ((previousDeviceId != System.Guid.Empty)) {
                TripSplitters selected = bandListBox.SelectedItem as TripSplitters;
                if ((selected != null)) {
                    this.deviceSplitterPelrimex[previousDeviceId] = selected.Id;
                }
            }
            if ((forceReload || !this.HaveSameSettingsOwner(previousDeviceId, deviceId))) {
                // Only the first settings entry is used. If it is missing, is not a
                // GrpDevIndSettings or has no splitters array, the method returns and the list
                // keeps its current content.
                GarraTix.IAutoGRAPHSettings[] settings = this.ZennoDor.GetMySettings(GarraTix.SettingsType.Property, GarraTix.ElementType.Device, deviceId, GarraTix.InheritType.Object);
                global::ZennoDor.Modules.TripsSelector.GrpDevIndSettings deviceSettings = ((settings == null) 
                            || (settings.Length < 1)) 
                             ? null 
                             : (settings[0] as global::ZennoDor.Modules.TripsSelector.GrpDevIndSettings);
                if (((deviceSettings == null) 
                            || (deviceSettings.splittersArray == null))) {
                    return;
                }
                TripSplitters[] current = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OfType<TripSplitters>(bandListBox.Items));
                // When the stored sets match the ones shown, the rebuild is skipped, so the
                // current selection and sharer checks are not reset.
                if (global::ZennoDor.Extenders.InstalledModuleExtenders.settingsEquals(deviceSettings.splittersArray, current)) {
                    return;
                }
                this.bandListBox.Items.Clear();
                TripSplitters[] splittersArray = deviceSettings.splittersArray;
                // Sets with no splitters are dropped. For example, three stored sets whose second
                // has an empty Splitters list give a two-item list, so list positions don't match
                // stored positions, which is why the selection is restored by Id below.
                for (int index = 0; (index < splittersArray.Length); index = (index + 1)) {
                    TripSplitters splitters = splittersArray[index];
                    if (System.Linq.Enumerable.Any(splitters.Splitters)) {
                        bandListBox.Items.Add(splitters);
                    }
                }
                // If no item is selected at this point, LoadSharers only empties the checklist
                // before the state of the sharer editor is recomputed.
                this.LoadSharers();
                this.UpdateSharerItemState();
                // Restores the set last chosen for this device by its Id. A result of -1 means
                // that set is no longer listed, and nothing is selected.
                if (this.deviceSplitterPelrimex.ContainsKey(deviceId)) {
                    int selectedIndex = this.FindSplitterIndex(deviceSplitterPelrimex[deviceId]);
                    if ((selectedIndex != -1)) {
                        bandListBox.SetSelected(selectedIndex, true);
                    }
                }
            }
        }

        /// <summary>
        /// The sharer editor is enabled only when the sharing toggle is both enabled and checked
        /// and at least one splitter set is listed.
        /// </summary>
        private void UpdateSharerItemState() {
            this.AreaEditItem.Enabled = ((this.AreaToggleItem.Enabled 
                        && (this.AreaToggleItem.Checked && (bandListBox.Items.Count > 0))));
        }

        /// <summary>
        /// Compares the Guids of the objects the two devices take property settings from. Equal
        /// owners let ApplySplitterSettings skip the reload.
        /// </summary>
        private bool HaveSameSettingsOwner(System.Guid firstDeviceId, System.Guid secondDeviceId) {
            System.Guid firstOwner = this.ZennoDor.GetSettingsOwner(GarraTix.SettingsType.Property, GarraTix.ElementType.Device, firstDeviceId);
            System.Guid secondOwner = this.ZennoDor.GetSettingsOwner(GarraTix.SettingsType.Property, GarraTix.ElementType.Device, secondDeviceId);
            return (firstOwner == secondOwner);
        }

        /// <summary>
        /// Rebuilds the sharer checklist from the selected splitter set. Each TripSharer is turned
        /// into a SharerInfo and added checked; with no selection the checklist is left empty.
        /// </summary>
        private void LoadSharers() {
            this.AreaCheckList.Items.Clear();
            TripSplitters selected = this.bandListBox.SelectedItem as TripSplitters;
            if ((null == selected)) {
                return;
            }
            // The conversion delegate is created on first use and cached in
            // FilterDelegates.SharerFactory, and later calls reuse it.
            System.Collections.Generic.IEnumerator<GarraTix.SharerInfo> enumerator = System.Linq.Enumerable.Select(selected.Splitters, TripsSelectorPanel.FilterDelegates.SharerFactory ?? ((TripsSelectorPanel.FilterDelegates.SharerFactory = new System.Func<TripSharer, GarraTix.SharerInfo>(TripsSelectorPanel.FilterDelegates.Instance.CreateSharerInfo)))).GetEnumerator();
            try {
                while (enumerator.MoveNext()) {
                    GarraTix.SharerInfo sharer = enumerator.Current;
                    this.AreaCheckList.Items.Add(sharer, System.Windows.Forms.CheckState.Checked);
                }
            }
            finally {
                if ((enumerator != null)) {
                    enumerator.Dispose();
                }
            }
            // Runs after the loop so the editor text reflects the freshly added items, all of them
            // checked.
            this.AreaEditItem.EditValue = this.GetCheckedItemsText();
        }

        /// <summary>
        /// Handler that saves settings. It ignores any settings object that isn't a ViewSettings;
        /// otherwise it copies the panel state into it.
        /// </summary>
        private void SaveViewSettings(object sender, GarraTix.ControlSettingsEventArgs args) {
            global::ZennoDor.Modules.TripsSelector.ViewSettings settings = args.SettingsObject as global::ZennoDor.Modules.TripsSelector.ViewSettings;
            if ((null == settings)) {
                return;
            }
            string moduleName = null;
            // The preset is stored by name, not by Guid. The name stays null when no preset is
            // chosen or the shell returns no module info.
            if ((null != this.editItem.EditValue)) {
                GarraTix.ModuleInfo moduleInfo = args.ShellProvider.GetModuleInfo((System.Guid)editItem.EditValue);
                if ((null != moduleInfo)) {
                    moduleName = moduleInfo.Name;
                }
            }
            // The current selection is written under SelectedSharerId before the dictionary is
            // stored, so the latest choice is included.
            TripSplitters selected = bandListBox.SelectedItem as TripSplitters;
            if ((null != selected)) {
                this.deviceSplitterPelrimex[this.SelectedSharerId] = selected.Id;
            }
            settings.DeviceSplittersPelrimex = this.deviceSplitterPelrimex;
            settings.shareTrips = this.AreaToggleItem.Checked;
            settings.multiTrips = this.SelectToggleItem.Checked;
            settings.areaMode = this.allTripsItem.Checked;
            settings.areaGrouping = ((global::ZennoDor.Modules.TripsSelector.AreaGrouping)(this.OptionEditItem.EditValue));
            settings.fixedColumns = this.GroupToggleItem.Checked;
            settings.groupTrips = this.ShowAllItem.Checked;
            // The three view items are checked in this order and the first checked one wins. If
            // none is checked, groupItemView keeps the value the settings object already held.
            if (this.ShortViewItem.Checked) {
                settings.groupItemView = global::ZennoDor.Modules.TripsSelector.GroupItemView.RowsAndCards;
            }
            else {
                if (this.NormalViewItem.Checked) {
                    settings.groupItemView = global::ZennoDor.Modules.TripsSelector.GroupItemView.Cards;
                }
                else {
                    if (this.DetailViewItem.Checked) {
                        settings.groupItemView = global::ZennoDor.Modules.TripsSelector.GroupItemView.Rows;
                    }
                }
            }
            settings.showIndexColumn = this.FixBandItem.Checked;
            settings.showSharerColumns = this.ShowSelectedItem.Checked;
            settings.showGroupsExpanded = this.copyOptionItem.Checked;
            settings.showTotalRow = this.showGroupsItem.Checked;
            TripsSelector module = ((TripsSelector)(args.ShellProvider.module));
            // The same first-checked-wins rule picks the quick report destination from the
            // module's three check items.
            if (module.gridCheckItem.Checked) {
                settings.quickReportDest = GarraTix.Extension.ExcelXLSX;
            }
            else {
                if (module.mapCheckItem.Checked) {
                    settings.quickReportDest = GarraTix.Extension.PDF;
                }
                else {
                    if (module.statusCheckItem.Checked) {
                        settings.quickReportDest = GarraTix.Extension.CSV;
                    }
                }
            }
            settings.mainSelectorModuleName = moduleName;
            // Bounds are saved for ApplyViewSettings to restore. There a saved width of 0 counts
            // as no stored bounds.
            settings.columnsEditFormTop = this.columnsEditForm.Top;
            settings.columnsEditFormLeft = this.columnsEditForm.Left;
            settings.columnsEditFormWidth = this.columnsEditForm.Width;
            settings.columnsEditFormHeight = this.columnsEditForm.Height;
            // Detaches the columns edit form from its owner. ApplyViewSettings builds a new form
            // and makes the main window its owner.
            this.columnsEditForm.Owner = null;
        }

        /// <summary>
        /// Creates a new columns edit form on every call. It then applies look and feel and the
        /// application-level fixed bands, plus the stored view state when a ViewSettings object is
        /// supplied.
        /// </summary>
        private void ApplyViewSettings(object sender, GarraTix.ControlSettingsEventArgs args) {
            global::ZennoDor.Modules.TripsSelector.ViewSettings settings = args.SettingsObject as global::ZennoDor.Modules.TripsSelector.ViewSettings;
            this.columnsEditForm = new ColumnsEditForm() {
                    baseShellProvider = args.ShellProvider};
            args.ShellProvider.TranslateForm(this.columnsEditForm);
            this.columnsEditForm.Owner = global::AppBootstrap.MainWindow;
            ApplyLookAndFeel(gridControl.LookAndFeel, args.ShellProvider);
            GarraTix.IAutoGRAPHSettings[] appSettings = this.ZennoDor.GetMySettings(GarraTix.SettingsType.UserInterface, GarraTix.ElementType.Application, System.Guid.Empty, GarraTix.InheritType.Object);
            if (((null != appSettings) 
                        && (0 < appSettings.Length))) {
                global::ZennoDor.Modules.TripsSelector.ModIndSettings moduleSettings = (appSettings[0] as global::ZennoDor.Modules.TripsSelector.ModIndSettings);
                if ((null != moduleSettings)) {
                    // Fixed bands are taken from the first application-level UI settings entry,
                    // and only when that entry is a ModIndSettings.
                    this.FixedBands = global::ZennoDor.Extenders.GlobalSettingsExtenders.CloneObject(moduleSettings.FixedBands);
                }
            }
            if ((null != settings)) {
                this.OptionEditItem.EditValue = settings.areaGrouping;
                DevExpress.XtraTreeList.Columns.TreeListBand band = this.TreeBand;
                // The band caption becomes the display text of the grouping item that matches the
                // restored grouping. With no match the caption is null.
                GarraTix.LookUpEditItem groupingItem = System.Linq.Enumerable.FirstOrDefault(this.repositoryAreaGroupByComboBoxItems, this.MatchesAreaGrouping);
                band.Caption = ((null == groupingItem) 
                            ? null 
                            : groupingItem.Display);
                // Kept until RefreshSelectorItems uses it to pick the preset; that method then
                // clears it.
                this.selectedPresetName = settings.mainSelectorModuleName;
                this.deviceSplitterPelrimex = settings.DeviceSplittersPelrimex;
                // Toggles are changed through PerformClick, so each item's click handling runs.
                // Only items whose state differs from the stored value are clicked, which leaves
                // each one at the stored value.
                if ((settings.shareTrips != this.AreaToggleItem.Checked)) {
                    this.AreaToggleItem.PerformClick();
                }
                if ((settings.multiTrips != this.SelectToggleItem.Checked)) {
                    this.SelectToggleItem.PerformClick();
                }
                if ((settings.areaMode != this.allTripsItem.Checked)) {
                    this.allTripsItem.PerformClick();
                }
                if ((settings.fixedColumns != this.GroupToggleItem.Checked)) {
                    this.GroupToggleItem.PerformClick();
                }
                if ((settings.groupTrips != this.ShowAllItem.Checked)) {
                    this.ShowAllItem.PerformClick();
                }
                // The view item is clicked without a state check. A value outside these three
                // cases leaves the current view.
                switch (settings.groupItemView) {
                    case global::ZennoDor.Modules.TripsSelector.GroupItemView.RowsAndCards:
                        this.ShortViewItem.PerformClick();
                        break;
                    case global::ZennoDor.Modules.TripsSelector.GroupItemView.Cards:
                        this.NormalViewItem.PerformClick();
                        break;
                    case global::ZennoDor.Modules.TripsSelector.GroupItemView.Rows:
                        this.DetailViewItem.PerformClick();
                        break;
                }
                if ((settings.showIndexColumn != this.FixBandItem.Checked)) {
                    this.FixBandItem.PerformClick();
                }
                if ((settings.showSharerColumns != this.ShowSelectedItem.Checked)) {
                    this.ShowSelectedItem.PerformClick();
                }
                if ((settings.showGroupsExpanded != this.copyOptionItem.Checked)) {
                    this.copyOptionItem.PerformClick();
                }
                if ((settings.showTotalRow != this.showGroupsItem.Checked)) {
                    this.showGroupsItem.PerformClick();
                }
                TripsSelector module = ((TripsSelector)(args.ShellProvider.module));
                // The report check items are set directly. An unlisted destination leaves them
                // unchanged.
                switch (settings.quickReportDest) {
                    case GarraTix.Extension.ExcelXLSX:
                        module.gridCheckItem.Checked = true;
                        break;
                    case GarraTix.Extension.PDF:
                        module.mapCheckItem.Checked = true;
                        break;
                    case GarraTix.Extension.CSV:
                        module.statusCheckItem.Checked = true;
                        break;
                }
                // A width of 0 means no bounds were saved, so the new form keeps its default
                // bounds. Tag = true marks that stored bounds were applied.
                if ((settings.columnsEditFormWidth != 0)) {
                    this.columnsEditForm.Left = settings.columnsEditFormLeft;
                    this.columnsEditForm.Top = settings.columnsEditFormTop;
                    this.columnsEditForm.Width = settings.columnsEditFormWidth;
                    this.columnsEditForm.Height = settings.columnsEditFormHeight;
                    this.columnsEditForm.Tag = true;
                }
            }
            // Runs whether or not bounds were restored. It passes the form's bounds and the bounds
            // of the screen showing this panel to getCorrectedBounds, with only Location
            // specified.
            this.columnsEditForm.Bounds = GarraTix.UI.Extenders.GraphicsExtenders.getCorrectedBounds(this.columnsEditForm.Bounds, System.Windows.Forms.BoundsSpecified.Location, System.Windows.Forms.Screen.GetBounds(this));
        }

        /// <summary>
        /// Reloads the preset lookup from the shell and keeps the current preset if it is still
        /// listed. Otherwise it falls back to the index that getSelectorItems returns for
        /// selectedPresetName.
        /// </summary>
        internal void RefreshSelectorItems(GarraTix.IZennoDor shell) {
            int selectedIndex = 0;
            GarraTix.LookUpEditItem[] items = TripsSelector.getSelectorItems((GarraTix.UI.IZennoDor)shell, selectedPresetName, ref selectedIndex);
            this.areaLookUpRepository.DataSource = items;
            // The dropdown is capped at 16 rows. For example, 5 presets show 5 rows and 40 presets
            // show 16.
            this.areaLookUpRepository.DropDownRows = ((items.Length < 16) 
                        ? items.Length 
                        : 16);
            object previousValue = editItem.EditValue;
            if ((null != editItem.EditValue)) {
                // The value is cleared when no item matches it, and All is also true for an empty
                // list. The handler is detached around the change so InvokeShellAction does not
                // run for it.
                if (System.Linq.Enumerable.All(items, this.IsPresetDifferent)) {
                    editItem.EditValueChanged -= new System.EventHandler(InvokeShellAction);
                    editItem.EditValue = null;
                    editItem.EditValueChanged += new System.EventHandler(InvokeShellAction);
                }
            }
            // A null value is replaced by items[selectedIndex] when that index exists. With an
            // empty list the value stays null.
            if (((null == editItem.EditValue) 
                        && (items.Length > selectedIndex))) {
                editItem.EditValueChanged -= new System.EventHandler(InvokeShellAction);
                editItem.EditValue = items[selectedIndex].Value;
                editItem.EditValueChanged += new System.EventHandler(InvokeShellAction);
                // The stored preset name is used once and then cleared, so later refreshes keep
                // the current choice.
                this.selectedPresetName = null;
            }
            // The selector is hidden when there is one preset or none.
            this.editItem.Visibility = ((items.Length > 1) 
                        ? DevExpress.XtraBars.BarItemVisibility.Always 
                        : DevExpress.XtraBars.BarItemVisibility.Never);
            // Values are compared as objects, so any reassignment above counts as a change. A
            // refresh also runs whenever nothing is selected.
            if (((editItem.EditValue != previousValue) 
                        || (null == editItem.EditValue))) {
                this.RefreshCallback(shell, false, false, false);
            }
        }

        /// <summary>
        /// Returns Guid.Empty when no preset is selected.
        /// </summary>
        internal System.Guid SelectedModuleId {
            get {
                System.Guid? moduleId = ((System.Guid?)(editItem.EditValue));
                if ((null == moduleId)) {
                    return System.Guid.Empty;
                }
                else {
                    return moduleId.GetValueOrDefault();
                }
            }
        }

        /// <summary>
        /// Returns null when the focused row is not a data row. With area grouping on, the new
        /// trip's range gets the track polygons of the implement focused in the tree.
        /// </summary>
        internal GarraTix.SharedTripInfo FocusedSharedTrip {
            get {
                int rowHandle = this.bandedGridView.FocusedRowHandle;
                if (!this.bandedGridView.IsDataRow(rowHandle)) {
                    return null;
                }
                // GetDataSourceRowIndex maps the view's row handle to the record's index in
                // sharedTrips. These differ once the view sorts or groups rows.
                GarraTix.SharedTripInfo trip = new GarraTix.SharedTripInfo(this.sharedTrips[this.bandedGridView.GetDataSourceRowIndex(rowHandle)]);
                if (this.AreaGroupingEnabled) {
                    if ((null != trip.rangeInfo)) {
                        ImplementInfo implement = this.SourceTreeList.GetFocusedRow() as ImplementInfo;
                        if ((null != implement)) {
                            trip.rangeInfo.trackPolygonsForArea = implement.trackPolygonsForArea;
                        }
                    }
                }
                return trip;
            }
        }

        /// <summary>
        /// Returns the named stage arrays of the focused trip. It returns null for a non-data row,
        /// a blank name or a name that rangeStages doesn't contain.
        /// </summary>
        internal GarraTix.StageArrays GetStageArrays(string stageName) {
            int rowHandle = this.bandedGridView.FocusedRowHandle;
            if (!this.bandedGridView.IsDataRow(rowHandle)) {
                return null;
            }
            GarraTix.StageArrays stages = null;
            if (!string.IsNullOrWhiteSpace(stageName)) {
                this.sharedTrips[this.bandedGridView.GetDataSourceRowIndex(rowHandle)].rangeStages.TryGetValue(stageName, out stages);
            }
            return stages;
        }

        /// <summary>
        /// Returns -1 when sharing is off, whatever the list's selection is.
        /// </summary>
        internal int SelectedSplitterIndex {
            get {
                if (!AreaToggleItem.Checked) {
                    return -1;
                }
                return bandListBox.SelectedIndex;
            }
        }

        internal bool MultiTrips {
            get {
                return this.SelectToggleItem.Checked;
            }
        }

        internal bool AreaMode {
            get {
                return this.allTripsItem.Checked;
            }
        }
    }
}
