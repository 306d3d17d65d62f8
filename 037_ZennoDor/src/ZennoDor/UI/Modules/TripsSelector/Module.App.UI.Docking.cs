/*
 * Exposes the trip-selector panel's grid and toolbar state to the rest of the module, and saves
 * and restores that state. Read-only properties turn the focused banded-grid row, the splitter
 * list and the toolbar check items into values: the chosen module Guid, a SharedTripInfo for the
 * focused trip, per-sharer check flags and mode switches. SaveSettings copies toolbar states into
 * a ViewSettings object. LoadSettings restores them by clicking each item whose state differs, so
 * that item's own handler runs. RefreshSelector refills the module lookup, keeps or resets its
 * value without firing HandleRefreshClicked, and raises ReloadRequested when the selection changed
 * or is empty.
 */
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.Extenders;
using ZennoDor.Extenders;
using ZennoDor.Modules.TripsSelector;
using ZennoDor.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {
        /// <summary>Выбранный модуль</summary>
        internal Guid SelectedSplitterId
        {
            get
            {
                // A null EditValue means no module is chosen and maps to Guid.Empty, so callers
                // test against Guid.Empty rather than null.
                Guid? guid = (Guid?)groupEditItem.EditValue;
                if (guid.HasValue) return guid.GetValueOrDefault();
                return Guid.Empty;
            }
        }

        internal SharedTripInfo FocusedTrip
        {
            get
            {
                Int32 handle = BandedView.FocusedRowHandle;
                // IsDataRow is false for group rows and when no row is focused, and the property
                // then returns null.
                if (BandedView.IsDataRow(handle))
                {
                    // The data-row handle is used directly as the index into SharedTrips.
                    SharedTripInfo result = new SharedTripInfo(SharedTrips[handle]);
                    if (IsInitialized)
                    {
                        // Track polygons are taken from the SplitTree row only after
                        // initialization and only when the trip has range info; a focused node
                        // that is not an ImplementInfo leaves them as they are.
                        if (result.rangeInfo != null)
                        {
                            ImplementInfo implementInfo = SplitTree.GetFocusedRow() as ImplementInfo;
                            if (implementInfo != null)
                            {
                                result.rangeInfo.trackPolygonsForArea = implementInfo.trackPolygonsForArea;
                            }
                        }
                    }
                    return result;
                }
                return null;
            }
        }

        internal StageArrays GetRangeStages(String key)
        {
            // Returns null when no data row is focused, when the key is blank, or when the focused
            // trip has no entry for the key, because TryGetValue leaves result null.
            Int32 handle = BandedView.FocusedRowHandle;
            if (BandedView.IsDataRow(handle))
            {
                StageArrays result = null;
                if (!String.IsNullOrWhiteSpace(key))
                {
                    SharedTrips[handle].rangeStages.TryGetValue(key, out result);
                }
                return result;
            }
            return null;
        }

        internal Int32 SelectedSplitterIndex
        {
            get
            {
                // Returns -1 when trip sharing is switched off, whatever is selected in
                // SplitterList.
                if (!ShowSelectedItem.Checked)
                {
                    return -1;
                }
                return SplitterList.SelectedIndex;
            }
        }

        internal Boolean MultiTripsEnabled
        {
            get
            {
                return ShowFilterItem.Checked;
            }
        }

        internal Boolean AreaModeEnabled
        {
            get
            {
                return CustomizationItem.Checked;
            }
        }

        internal Boolean[] SharerCheckStates
        {
            get
            {
                // An empty list gives null, not an empty array. Index i matches ItemCheckList
                // order, which LoadSharers fills in splitter order; indeterminate states count as
                // unchecked.
                Int32 count = ItemCheckList.Items.Count;
                if (count == 0)
                {
                    return null;
                }
                Boolean[] result = new Boolean[count];
                for (Int32 i = 0; i < count; i++)
                {
                    result[i] = ItemCheckList.Items[i].CheckState == CheckState.Checked;
                }
                return result;
            }
        }

        private void LoadSharers()
        {
            // The list is cleared first, so if no TripSplitters is selected the list stays empty
            // and ChooserItem is not updated.
            ItemCheckList.Items.Clear();
            TripSplitters tripSplitters = SplitterList.SelectedItem as TripSplitters;
            if (tripSplitters == null)
            {
                return;
            }
            foreach (SharerInfo value in from s in tripSplitters.Splitters
                                         select s.Sharer)
            {
                // Every sharer starts checked, so a fresh load reports all true from
                // SharerCheckStates.
                ItemCheckList.Items.Add(value, CheckState.Checked);
            }
            // Runs only after the list has been refilled from the selected splitters.
            ChooserItem.EditValue = GetChooserValue();
        }

        /// <summary>
        /// Сохранение настроек
        /// </summary>
        private void SaveSettings(Object sender, ControlSettingsEventArgs e)
        {
            // Settings objects of any other type are ignored and nothing is saved.
            ViewSettings viewSettings = e.SettingsObject as ViewSettings;
            if (viewSettings == null)
            {
                return;
            }
            // The name stays null when no module is chosen or the shell returns no ModuleInfo for
            // the Guid.
            String name = null;
            if (groupEditItem.EditValue != null)
            {
                ModuleInfo moduleInfo = ((GarraTix.IZennoDor)e.ShellProvider).GetModuleInfo((Guid)groupEditItem.EditValue);
                if (moduleInfo != null)
                {
                    name = moduleInfo.Name;
                }
            }
            TripSplitters tripSplitters = SplitterList.SelectedItem as TripSplitters;
            if (tripSplitters != null)
            {
                // Stores the selected splitter id under the current sharer id, adding or replacing
                // that entry; other sharers' entries are kept.
                deviceSplitterPelrimex[CurrentSharerId] = tripSplitters.Id;
            }
            viewSettings.DeviceSplittersPelrimex = deviceSplitterPelrimex;
            viewSettings.shareTrips = ShowSelectedItem.Checked;
            viewSettings.fixedColumns = ColumnsCheckItem.Checked;
            viewSettings.mainSelectorModuleName = name;
            viewSettings.groupTrips = CurrentOnlyCheck.Checked;
            viewSettings.areaGrouping = (AreaGrouping)areaGroupingItem.EditValue;
            // The first checked format item wins; if none is checked, groupItemView keeps whatever
            // value the settings object already had.
            if (ShortFormatCheck.Checked)
            {
                viewSettings.groupItemView = GroupItemView.Center;
            }
            else if (NormalFormatCheck.Checked)
            {
                viewSettings.groupItemView = GroupItemView.Left;
            }
            else if (DetailFormatCheck.Checked)
            {
                viewSettings.groupItemView = GroupItemView.Right;
            }
            viewSettings.showIndexColumn = showBandHeadersItem.Checked;
            viewSettings.areaMode = CustomizationItem.Checked;
            viewSettings.showSharerColumns = ViewModeCheck.Checked;
            viewSettings.multiTrips = ShowFilterItem.Checked;
            viewSettings.showGroupsExpanded = expandGroupsItem.Checked;
            viewSettings.showTotalRow = ShowHeadersCheck.Checked;
            // The shell's module is cast to TripsSelector, because the quick-report destination
            // lives on that module's bar items.
            ZennoDor.Modules.TripsSelector.TripsSelector tripsSelector = (ZennoDor.Modules.TripsSelector.TripsSelector)((GarraTix.IZennoDor)e.ShellProvider).module;
            // Same precedence as the format items: the first checked item wins, and none checked
            // leaves quickReportDest unchanged.
            if (tripsSelector.firstBarCheck.Checked)
            {
                viewSettings.quickReportDest = Extension.Document;
            }
            else if (tripsSelector.secondBarCheck.Checked)
            {
                viewSettings.quickReportDest = Extension.PDF;
            }
            else if (tripsSelector.thirdBarCheck.Checked)
            {
                viewSettings.quickReportDest = Extension.XLSX;
            }
            viewSettings.columnsEditFormTop = columnsEditForm.Top;
            viewSettings.columnsEditFormLeft = columnsEditForm.Left;
            viewSettings.columnsEditFormWidth = columnsEditForm.Width;
            viewSettings.columnsEditFormHeight = columnsEditForm.Height;
            // Clears the owner after its geometry is read; LoadSettings creates a new form and
            // sets the owner again.
            columnsEditForm.Owner = null;
        }
        /// <summary>
        /// Перевод и применение сохраненных настроек
        /// </summary>
        private void LoadSettings(Object sender, ControlSettingsEventArgs e)
        {
            // A new ColumnsEditForm is created on each load, bound to the shell provider from the
            // event.
            columnsEditForm = new ColumnsEditForm
            {
                baseShellProvider = e.ShellProvider
            };
            LoadColors(Grid.LookAndFeel, e.ShellProvider);
            // Only the first cascaded INI entry is read; fixedBands is cloned from it only when it
            // is a ModIndSettings.
            IAutoGRAPHSettings[] mySettings = Shell.GetMySettings(SettingsType.Ini, ElementType.None, Guid.Empty, InheritType.Cascade);
            if (mySettings != null && mySettings.Length >= 1)
            {
                ModIndSettings modIndSettings = mySettings[0] as ModIndSettings;
                if (modIndSettings != null)
                {
                    fixedBands = GlobalSettingsExtenders.CloneObject(modIndSettings.FixedBands);
                }
            }
            // The form is translated before it is attached to the main window as owner.
            e.ShellProvider.TranslateForm(columnsEditForm);
            columnsEditForm.Owner = (Form)AppBootstrap.MainWindow;
            ViewSettings viewSettings = e.SettingsObject as ViewSettings;
            if (viewSettings != null)
            {
                areaGroupingItem.EditValue = viewSettings.areaGrouping;
                // The band caption becomes the Display of the first combo item accepted by
                // FilterByArea, or null when none is.
                areaGroupingBand.Caption = repositoryAreaGroupByComboBoxItems.FirstOrDefault(FilterByArea)?.Display;
                mainModuleName = viewSettings.mainSelectorModuleName;
                deviceSplitterPelrimex = viewSettings.DeviceSplittersPelrimex;
                // PerformClick is used instead of setting Checked so each item's click handler
                // runs. Clicking only when the saved value differs keeps a toggle from being
                // flipped back to its old state.
                if (viewSettings.shareTrips != ShowSelectedItem.Checked)
                {
                    ShowSelectedItem.PerformClick();
                }
                if (viewSettings.multiTrips != ShowFilterItem.Checked)
                {
                    ShowFilterItem.PerformClick();
                }
                if (viewSettings.areaMode != CustomizationItem.Checked)
                {
                    CustomizationItem.PerformClick();
                }
                if (viewSettings.fixedColumns != ColumnsCheckItem.Checked)
                {
                    ColumnsCheckItem.PerformClick();
                }
                if (viewSettings.groupTrips != CurrentOnlyCheck.Checked)
                {
                    CurrentOnlyCheck.PerformClick();
                }
                // Format items are clicked whatever their current state; a value outside the three
                // cases leaves the current format.
                switch (viewSettings.groupItemView)
                {
                    case GroupItemView.Center:
                        ShortFormatCheck.PerformClick();
                        break;
                    case GroupItemView.Left:
                        NormalFormatCheck.PerformClick();
                        break;
                    case GroupItemView.Right:
                        DetailFormatCheck.PerformClick();
                        break;
                }
                if (viewSettings.showIndexColumn != showBandHeadersItem.Checked)
                {
                    showBandHeadersItem.PerformClick();
                }
                if (viewSettings.showSharerColumns != ViewModeCheck.Checked)
                {
                    ViewModeCheck.PerformClick();
                }
                if (viewSettings.showGroupsExpanded != expandGroupsItem.Checked)
                {
                    expandGroupsItem.PerformClick();
                }
                if (viewSettings.showTotalRow != ShowHeadersCheck.Checked)
                {
                    ShowHeadersCheck.PerformClick();
                }
                ZennoDor.Modules.TripsSelector.TripsSelector tripsSelector = (ZennoDor.Modules.TripsSelector.TripsSelector)((GarraTix.IZennoDor)e.ShellProvider).module;
                // Unlike the toolbar items above, these are set through Checked directly, without
                // a click.
                switch (viewSettings.quickReportDest)
                {
                    case Extension.Document:
                        tripsSelector.firstBarCheck.Checked = true;
                        break;
                    case Extension.PDF:
                        tripsSelector.secondBarCheck.Checked = true;
                        break;
                    case Extension.XLSX:
                        tripsSelector.thirdBarCheck.Checked = true;
                        break;
                }
                // A saved width of 0 means no form geometry was stored, so the defaults stay and
                // Tag is left unset.
                if (viewSettings.columnsEditFormWidth != 0)
                {
                    columnsEditForm.Left = viewSettings.columnsEditFormLeft;
                    columnsEditForm.Top = viewSettings.columnsEditFormTop;
                    columnsEditForm.Width = viewSettings.columnsEditFormWidth;
                    columnsEditForm.Height = viewSettings.columnsEditFormHeight;
                    columnsEditForm.Tag = true;
                }
            }
            // Runs whether or not settings were loaded, correcting the form's location against the
            // bounds of the screen showing this panel.
            columnsEditForm.Bounds = columnsEditForm.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));
        }

        internal void RefreshSelector(GarraTix.IZennoDor shell)
        {

            // Passed by ref; getSelectorItems sets it to the index of the item to select by
            // default.
            Int32 internalCurModuleID = 0;
            GarraTix.LookUpEditItem[] comboItems = ZennoDor.Modules.TripsSelector.TripsSelector.getSelectorItems((GarraTix.UI.IZennoDor)shell, mainModuleName, ref internalCurModuleID);
            lookUpRepository.DataSource = comboItems;
            // The drop-down shows at most 16 rows: 5 items give 5 rows, 40 items give 16.
            this.lookUpRepository.DropDownRows = (comboItems.Length < 16 ? comboItems.Length : 16);
            // The old value is kept for the change test below, which compares object references.
            Object editValue = groupEditItem.EditValue;
            // The handler is detached around each assignment so these programmatic changes do not
            // start HandleRefreshClicked.
            if (groupEditItem.EditValue != null && comboItems.All(FilterByGuidNotEqual))
            {
                groupEditItem.EditValueChanged -= HandleRefreshClicked;
                groupEditItem.EditValue = null;
                groupEditItem.EditValueChanged += HandleRefreshClicked;
            }
            // Falls back to the item at internalCurModuleID when it is in range. With 3 items,
            // index 1 selects the second item, while index 3 selects nothing and EditValue stays
            // null.
            if (groupEditItem.EditValue == null && comboItems.Length > internalCurModuleID)
            {
                groupEditItem.EditValueChanged -= HandleRefreshClicked;
                groupEditItem.EditValue = comboItems[internalCurModuleID].Value;
                groupEditItem.EditValueChanged += HandleRefreshClicked;
                // Cleared once a default is applied, so later refreshes pass a null name to
                // getSelectorItems.
                mainModuleName = null;
            }
            // With zero or one item the selector is hidden, since there is nothing to choose.
            groupEditItem.Visibility = ((comboItems.Length > 1) ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never);
            // A reload is requested when the value was replaced or when nothing is selected; all
            // three flags are passed as false.
            if (groupEditItem.EditValue != editValue || groupEditItem.EditValue == null)
            {
                ReloadRequested.Invoke(shell, arg2: false, arg3: false, arg4: false);
            }
        }
    }
}
