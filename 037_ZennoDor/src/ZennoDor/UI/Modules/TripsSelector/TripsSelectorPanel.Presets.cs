/*
 * Drives the column and band editor form for the trips grid. Turning edit mode on unlocks band and
 * column customization on the banded grid, loads stored presets from settings and subscribes the
 * panel's handlers to the form's events. Turning it off unsubscribes them and locks the grid
 * again. Preset handlers snapshot the visible bands into AGFixedBandInfo trees through the
 * recursive BuildBandInfo, keep them in Presets and write that list back through Shell settings.
 * Loading or switching a preset instead sets FixedBands and IsPresetChanged and calls
 * ApplyTripState so the grid is rebuilt from them.
 */
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.Extenders;
using ZennoDor.Modules.TripsSelector;
using ZennoDor.SysConfigurator.View.TableSettings;
using ZennoDor.UI.Board;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList.Nodes;
using NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using BrariNo;
using Windows = System.Windows;

namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {
        private void ToggleEditForm(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GarraTix.DevPrmTreeListNode[] variables;
            if (EditFormCheckItem.Checked == true)
            {
                //Для выделения столбцов в режиме выбора столбцов
                {
                    // A red band panel is the visual cue that the grid is in column editing mode.
                    BandedView.Appearance.BandPanel.BackColor = Color.Red;
                }

                // LayoutChanged makes the view redraw with the new band panel colour.
                BandedView.LayoutChanged();
                // Columns are forced on and the grid is refreshed before the toggles are disabled,
                // so columns cannot be hidden while editing; the else branch enables both toggles
                // again.
                ColumnsCheckItem.Checked = true;
                RefreshTripsGrid(ColumnsCheckItem, null);
                ColumnsCheckItem.Enabled = false;
                CustomizationItem.Enabled = false;

                //формирование оболочки над грид
                BandedView.OptionsCustomization.AllowBandMoving = true;
                BandedView.OptionsCustomization.AllowChangeBandParent = true;
                BandedView.OptionsCustomization.AllowChangeColumnParent = true;
                BandedView.OptionsCustomization.AllowColumnMoving = true;
                BandedView.OptionsCustomization.AllowColumnResizing = true;
                BandedView.OptionsView.ShowColumnHeaders = true;

                // The variable nodes for the current sharer become the choices the form offers,
                // along with devPrmsGroups.
                variables =
                    Shell.GetDeviceDataHandlersDevPrmTreeListNodes(CurrentSharerId, DevPrmsType.Variable, ImagesSize.Large);
                var settings = Shell.GetMySettings(SettingsType.DefaultModule,
                    ElementType.TripsSelectorPanel_ColumnsEditor, Guid.Empty, InheritType.Id);
                // With no stored settings an empty preset list is used; otherwise the first entry
                // is cast directly, so it must be a ModComSettings.
                Presets = settings.Length >= 1
                    ? ((ModComSettings)settings[0]).bandsPresetsList
                    : new List<PresetItem>();
                // Presets are handed to the form before ChangeColumns runs.
                columnsEditForm.SetPresets(Presets);
                columnsEditForm.ChangeColumns(BandedView, variables, devPrmsGroups, false);
                columnsEditForm.VisibleChanged += HandleEditFormVisibleChanged;
                columnsEditForm.OnChangePresets += HandleChangePresets;
                columnsEditForm.OnSave += HandleSavePresets;
                columnsEditForm.OnHighlight += HighlightColumn;
                columnsEditForm.OnChangeColumn += HandleChangeColumn;
                columnsEditForm.OnNewPreset += HandleNewPreset;
                columnsEditForm.OnRenamePreset += HandleRenamePreset;
                columnsEditForm.OnLoadPreset += HandleLoadPreset;
                columnsEditForm.OnDeletePreset += HandleDeletePreset;
                // Tag is a first-show flag: the form opens at the cursor only when Tag does not
                // hold a bool, and later shows keep the form's last position.
                if (columnsEditForm.Tag is bool == false)
                {
                    columnsEditForm.Left = Cursor.Position.X;
                    columnsEditForm.Top = Cursor.Position.Y;
                    columnsEditForm.Tag = true;
                }

                // The location is clamped to the bounds of the screen showing this panel, so a
                // cursor near an edge cannot push the form off screen.
                columnsEditForm.Bounds = columnsEditForm.Bounds.getCorrectedBounds(System.Windows.Forms.BoundsSpecified.Location,
                    Screen.GetBounds(this));
                columnsEditForm.Show();
            }
            else
            {
                // Handlers are removed before Hide, so the hide does not fire
                // HandleEditFormVisibleChanged and start another ApplyTripState.
                ClearEditFormEvents();
                ColumnsCheckItem.Enabled = true;
                CustomizationItem.Enabled = true;
                columnsEditForm.Hide();
                BandedView.OptionsCustomization.AllowBandMoving = false;
                BandedView.OptionsCustomization.AllowChangeBandParent = false;
                BandedView.OptionsCustomization.AllowChangeColumnParent = false;
                BandedView.OptionsCustomization.AllowColumnMoving = false;
                BandedView.OptionsCustomization.AllowColumnResizing = false;
                BandedView.OptionsView.ShowColumnHeaders = false;

                return;
            }
        }

        /// <summary>
        /// When id matches a stored preset, that preset's bands are overwritten and null is
        /// returned; otherwise a new preset is appended and returned. Both paths set FixedBands and
        /// IsPresetChanged but do not rebuild the grid.
        /// </summary>
        private PresetItem HandleNewPreset(Guid id, StoreMultiCaption description)
        {
            var bands = new List<AGFixedBandInfo>();
            foreach (GridBand gridBand in BandedView.Bands)
            {
                // Only top-level bands are filtered by caption; child bands are kept by
                // BuildBandInfo whatever their caption.
                if (!HiddenBandNames.Contains(gridBand.Caption))
                    bands.Add(BuildBandInfo(gridBand));
            }

            FixedBands = bands;
            IsPresetChanged = true;
            PresetItem clonedPreset = Presets.FirstOrDefault(x => x.PresetId == id);
            if (clonedPreset != null)
            {
                clonedPreset.BandsList = bands;
                var outSetSave =
                    Shell.GetMySettings(SettingsType.DefaultModule, ElementType.TripsSelectorPanel_ColumnsEditor, Guid.Empty,
                        InheritType.Id);
                // Settings are written only when the first stored entry is a ModComSettings;
                // otherwise the change lives only in the in-memory Presets.
                if (outSetSave != null && outSetSave.Length >= 1 &&
                    outSetSave[0] is ModComSettings settingsSave)
                {
                    settingsSave.bandsPresetsList = Presets;
                    Shell.SetMySettings(outSetSave, SettingsType.DefaultModule, ElementType.TripsSelectorPanel_ColumnsEditor,
                        Guid.Empty);
                    AppBootstrap.ApplySchemeChanges();
                }

                // Null tells the caller an existing preset was updated rather than a new one
                // created.
                return null;
            }

            var nPreset = new PresetItem(id, description, bands);

            Presets.Add(nPreset);
            var outSetLoad =
                Shell.GetMySettings(SettingsType.DefaultModule, ElementType.TripsSelectorPanel_ColumnsEditor, Guid.Empty,
                    InheritType.Id);
            if (outSetLoad != null && outSetLoad.Length >= 1 &&
                outSetLoad[0] is ModComSettings settingsLoad)
            {
                settingsLoad.bandsPresetsList = Presets;
                Shell.SetMySettings(outSetLoad, SettingsType.DefaultModule, ElementType.TripsSelectorPanel_ColumnsEditor,
                    Guid.Empty);
                AppBootstrap.ApplySchemeChanges();
            }

            return nPreset;
        }

        /// <summary>
        /// An unknown id is ignored. IsPresetChanged is set whenever stored settings exist, even if
        /// the first entry is not a ModComSettings and nothing is saved.
        /// </summary>
        private void HandleRenamePreset(Guid id, StoreMultiCaption description)
        {
            var clonedPreset = Presets.FirstOrDefault(x => x.PresetId == id);
            if (clonedPreset != null)
            {
                clonedPreset.Description = description;
                var outSetLoad = Shell.GetMySettings(SettingsType.DefaultModule,
                    ElementType.TripsSelectorPanel_ColumnsEditor, Guid.Empty, InheritType.Id);
                if (outSetLoad != null && outSetLoad.Length >= 1)
                {
                    IsPresetChanged = true;
                    if (outSetLoad[0] is ModComSettings settingsLoad)
                    {
                        settingsLoad.bandsPresetsList = Presets;
                        Shell.SetMySettings(outSetLoad, SettingsType.DefaultModule,
                            ElementType.TripsSelectorPanel_ColumnsEditor,
                            Guid.Empty);
                        AppBootstrap.ApplySchemeChanges();
                    }
                }
            }
        }

        /// <summary>
        /// An unknown id does nothing; a match replaces FixedBands and rebuilds the grid without
        /// touching stored settings.
        /// </summary>
        private void HandleLoadPreset(Guid id)
        {
            var clonedPreset = Presets.FirstOrDefault(x => x.PresetId == id);
            if (clonedPreset != null)
            {
                FixedBands = clonedPreset.BandsList;
                IsPresetChanged = true;
                ApplyTripState(Shell, IsInitialized, IsBusy, job, devPrmsGroups, dataArrays,
                    statusesByGroup, DefaultStatuses, AddressPriority,
                    IsLoaded, CurrentSharerId, Sharers, ArrayBuffers, ArrayBuffer,
                    SharedTrips, TripArray, GridCells, Implements, ImplementSelection,
                    FileNames, true, default(ModIndSettings.Position), true, false);
            }
        }

        private void HandleChangeColumn()
        {
            RefreshRowImageSizes();
        }

        /// <summary>
        /// The removals must mirror the subscriptions in ToggleEditForm one for one; a handler
        /// added there and missing here stays attached after the form closes.
        /// </summary>
        public void ClearEditFormEvents()
        {
            columnsEditForm.VisibleChanged -= HandleEditFormVisibleChanged;
            columnsEditForm.OnChangePresets -= HandleChangePresets;
            columnsEditForm.OnSave -= HandleSavePresets;
            columnsEditForm.OnHighlight -= HighlightColumn;
            columnsEditForm.OnChangeColumn -= HandleChangeColumn;
            columnsEditForm.OnNewPreset -= HandleNewPreset;
            columnsEditForm.OnRenamePreset -= HandleRenamePreset;
            columnsEditForm.OnLoadPreset -= HandleLoadPreset;
            columnsEditForm.OnDeletePreset -= HandleDeletePreset;
        }

        /// <summary>
        /// The three built-in layouts are defaults, all parameter groups, or no fixed bands at all.
        /// Any other value leaves FixedBands unchanged but still rebuilds the grid, and none of
        /// these layouts is saved to settings here.
        /// </summary>
        private void HandleChangePresets(ColumnsPresets preset)
        {
            switch (preset)
            {
                case ColumnsPresets.FixedColumns:
                    FixedBands = ModComSettings.defFixedColumns();
                    break;
                case ColumnsPresets.AllParametertsColumns:
                    FixedBands = AGFixedBandInfo.createFixedColumns(devPrmsGroups, Captions);
                    break;
                case ColumnsPresets.Empty:
                    FixedBands = new List<AGFixedBandInfo>();
                    break;
            }

            IsPresetChanged = true;
            ApplyTripState(Shell, IsInitialized, IsBusy, job,
                devPrmsGroups, dataArrays,
                statusesByGroup, DefaultStatuses, AddressPriority, IsLoaded,
                CurrentSharerId, Sharers, ArrayBuffers, ArrayBuffer,
                SharedTrips, TripArray, GridCells, Implements, ImplementSelection,
                FileNames,
                true, default(ModIndSettings.Position), true, false);
        }

        /// <summary>
        /// Does nothing while the form is hidden; otherwise reloads variables for the current
        /// sharer so the form reflects the grid's current bands.
        /// </summary>
        private void RefreshEditForm()
        {
            if (columnsEditForm != null && columnsEditForm.Visible)
            {
                var variables =
                    Shell.GetDeviceDataHandlersDevPrmTreeListNodes(CurrentSharerId, DevPrmsType.Variable, ImagesSize.Large);
                columnsEditForm.ChangeColumns(BandedView, variables, devPrmsGroups, false);
            }
        }

        //Обработчик видимости формы настройки отображения
        private void HandleEditFormVisibleChanged(object sender, EventArgs e)
        {
            // Keeps the check item in step when the form is closed from the form itself, then
            // rebuilds the grid with the same arguments the preset handlers use.
            EditFormCheckItem.Checked = columnsEditForm.Visible;
            ApplyTripState(Shell, IsInitialized, IsBusy, job, devPrmsGroups, dataArrays,
                statusesByGroup, DefaultStatuses, AddressPriority, IsLoaded,
                CurrentSharerId, Sharers,
                ArrayBuffers, ArrayBuffer, SharedTrips, TripArray, GridCells, Implements, ImplementSelection,
                FileNames,
                true, default(ModIndSettings.Position), true, false);
        }

        /// <summary>
        /// Uses the same top-level snapshot as HandleNewPreset but passes it to SaveCustomLayout
        /// for the current sharer, with applyPresets choosing how it is applied.
        /// </summary>
        private void HandleSavePresets(ApplyPresets applyPresets)
        {
            var bands = new List<AGFixedBandInfo>();
            foreach (GridBand gridBand in BandedView.Bands)
            {
                if (!HiddenBandNames.Contains(gridBand.Caption))
                    bands.Add(BuildBandInfo(gridBand));
            }

            SaveCustomLayout(CurrentSharerId, bands, applyPresets);
        }

        /// <summary>
        /// Walks a band depth first and builds a tree of the same shape. For example, a band with
        /// two child bands of one column each yields a result with two children, each holding one
        /// column entry.
        /// </summary>
        AGFixedBandInfo BuildBandInfo(GridBand band)
        {
            AGFixedBandInfo result = new AGFixedBandInfo();
            // A caption equal to this resource string is not copied, so the result's caption keeps
            // its default.
            if (band.Caption != ResourceStrings.Decrypt("", 62205))
            {
                result.caption = band.Caption;
            }

            // The description is copied into a new StoreMultiCaption only when the band's Tag
            // holds an AGFixedBandInfo with a description; other tags give no description.
            if (band.Tag is AGFixedBandInfo && ((AGFixedBandInfo)band.Tag).description != null)
            {
                result.description = new StoreMultiCaption(((AGFixedBandInfo)band.Tag).description);
            }

            foreach (GridBand sub in band.Children)
            {
                // Child bands are added before this band's own columns, and in the view's order,
                // so a saved preset keeps the nesting and order of the grid.
                result.children.Add(BuildBandInfo(sub));
            }

            foreach (BandedGridColumn column in band.Columns)
            {
                result.columns.Add(BuildColumnInfo(column));
            }

            return result;
        }
    }
}
