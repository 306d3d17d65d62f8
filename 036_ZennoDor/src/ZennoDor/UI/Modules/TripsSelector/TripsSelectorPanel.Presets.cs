/*
 * Lets the user rearrange the trips grid's bands and columns through a separate columns editor
 * form, and keeps named layouts as presets in the user's scheme settings. Turning banded mode on
 * loads the preset list from settings and opens the grid for moving and resizing. It then wires
 * the form's events to the handlers here and shows the form; turning banded mode off unwires them
 * and locks the grid again. Creating and saving presets both snapshot the grid by walking its
 * visible bands recursively into AGFixedBandInfo and AGFixedColumnInfo records. Preset changes are
 * saved by putting the in-memory list into the first scheme settings entry and writing it back.
 */
using System;
using ColumnsPresets = ZennoDor.Modules.TripsSelector.ColumnsPresets;
using OnChangePresetsDelegate = ZennoDor.Modules.TripsSelector.OnChangePresetsDelegate;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.Extenders;
using ZennoDor.Modules.TripsSelector;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : GarraTix.ModuleControl
    {
        /// <summary>
        /// Runs on each click of the columns button and follows the banded-mode item's current
        /// check state: checked opens the editor, unchecked closes it. The two branches undo each
        /// other's grid options and item states, so any option turned on for editing needs its
        /// matching reset in the else branch.
        /// </summary>
        private void OnColumnsButtonClick(object sender, ItemClickEventArgs e)
        {
            if (BandedModeItem.Checked == true)
            {
                // Colours the band panel red while editing; LayoutChanged makes the grid redraw so
                // the colour shows at once.
                this.bandedGridView.Appearance.BandPanel.BackColor = Color.Red;
                bandedGridView.LayoutChanged();
                // Forces grouping on and reloads as if the toggle had been clicked, then disables
                // the toggle and the all-trips item so neither can be switched while the layout is
                // being edited.
                GroupToggleItem.Checked = true;
                OnReloadClick(GroupToggleItem, null);
                GroupToggleItem.Enabled = false;
                allTripsItem.Enabled = false;

                bandedGridView.OptionsCustomization.AllowChangeBandParent = bandedGridView.OptionsCustomization.AllowBandMoving = bandedGridView.OptionsCustomization.AllowChangeColumnParent = bandedGridView.OptionsCustomization.AllowColumnMoving = bandedGridView.OptionsCustomization.AllowColumnResizing = true;
                ((BandedGridOptionsView)bandedGridView.OptionsView).ShowColumnHeaders = true;

                DevPrmTreeListNode[] nodes = ZennoDor.GetDeviceDataHandlersDevPrmTreeListNodes(SelectedSharerId, DevPrmsType.ShownParam, ImagesSize.Size16);

                // Presets come from the first scheme settings entry. With no entries the list
                // starts empty and stays in memory only, since the preset handlers also skip
                // saving when no entry exists.
                IAutoGRAPHSettings[] settings = ZennoDor.GetMySettings(SettingsType.SchemeUserRights, ElementType.Scheme, default(Guid), InheritType.NotInherit);
                Presets = settings.Length < 1 ? new List<PresetItem>() : ((ModComSettings)(object)settings[0]).bandsPresetsList;

                columnsEditForm.SetPresets(Presets);
                columnsEditForm.ChangeColumns(bandedGridView, nodes, DevPrmGroups, false);

                // Handlers are attached on every opening and detached by ClearEditFormEvents on
                // closing, so the form only drives this panel while banded mode is on.
                columnsEditForm.VisibleChanged += new EventHandler(OnEditFormVisibleChanged);
                columnsEditForm.OnChangePresets += new OnChangePresetsDelegate(ChangePresetColumns);
                columnsEditForm.OnSave += new OnSaveDelegate(SavePresets);
                columnsEditForm.OnHighlight += new OnHighlightDelegate(HighlightColumn);
                columnsEditForm.OnChangeColumn += new OnChangeColumnDelegate(HandleColumnChanged);
                columnsEditForm.OnNewPreset += new OnNewPresetDelegate(CreatePreset);
                columnsEditForm.OnRenamePreset += new OnRenamePresetDelegate(RenamePreset);
                columnsEditForm.OnLoadPreset += new OnLoadPresetDelegate(LoadPreset);
                columnsEditForm.OnDeletePreset += new OnDeletePresetDelegate(DeletePreset);

                // The bool Tag records that the form has been placed once: the first opening puts
                // it at the mouse pointer, and later openings keep its last location.
                if (!(columnsEditForm.Tag is bool))
                {
                    columnsEditForm.Left = ColumnsEditForm.MousePosition.X;
                    columnsEditForm.Top = ColumnsEditForm.MousePosition.Y;
                    columnsEditForm.Tag = true;
                }

                // The location is corrected against the bounds of the screen holding this panel on
                // every opening, not only the first.
                columnsEditForm.Bounds = columnsEditForm.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));
                columnsEditForm.Show();
            }
            else
            {
                // Events are detached before Hide, so hiding from here does not reach
                // OnEditFormVisibleChanged and triggers neither RefreshPanel nor a change to
                // BandedModeItem.
                ClearEditFormEvents();

                GroupToggleItem.Enabled = true;
                allTripsItem.Enabled = true;
                columnsEditForm.Hide();

                bandedGridView.OptionsCustomization.AllowChangeBandParent = bandedGridView.OptionsCustomization.AllowBandMoving = bandedGridView.OptionsCustomization.AllowChangeColumnParent = bandedGridView.OptionsCustomization.AllowColumnMoving = bandedGridView.OptionsCustomization.AllowColumnResizing = false;
                ((BandedGridOptionsView)bandedGridView.OptionsView).ShowColumnHeaders = false;
            }
        }

        /// <summary>
        /// Snapshots the current layout under the guid sent by the form. If no preset matches the
        /// context, a new PresetItem is added and returned; otherwise the matched preset's bands
        /// are replaced and null is returned. A null result therefore means an existing preset was
        /// updated. In both cases the layout becomes fixedBands and the whole list is saved.
        /// </summary>
        private PresetItem CreatePreset(Guid calledFromPresetForm, StoreMultiCaption presetName)
        {
            PresetCreateContext context = new PresetCreateContext();
            context.TargetGuid = calledFromPresetForm;

            // Bands whose caption is in HiddenBandCaptions are left out of the snapshot, while the
            // nested bands of a kept band are still captured by ToBandInfo.
            List<AGFixedBandInfo> bands = new List<AGFixedBandInfo>();
            foreach (GridBand band in bandedGridView.Bands)
            {
                if (HiddenBandCaptions.Contains(band.Caption))
                    continue;
                bands.Add(ToBandInfo(band));
            }
            fixedBands = bands;

            SkipNextReload = true;

            PresetItem preset = Presets.FirstOrDefault(context.MatchesPreset);
            if (preset == null)
            {
                PresetItem newPreset = new PresetItem(context.TargetGuid, presetName, bands);
                Presets.Add(newPreset);

                // Settings are read fresh and the shared Presets list is stored in the first entry
                // before it is written back. If there is no entry, or it is not a ModComSettings,
                // the new preset is kept in memory only but is still returned.
                IAutoGRAPHSettings[] newSettings = ZennoDor.GetMySettings(SettingsType.SchemeUserRights, ElementType.Scheme, default(Guid), InheritType.NotInherit);
                if ((newSettings != null) && (newSettings.Length >= 1))
                {
                    ModComSettings data = newSettings[0] as ModComSettings;

                    if (data != null)
                    {
                        data.bandsPresetsList = Presets;
                        ZennoDor.SetMySettings(newSettings, SettingsType.SchemeUserRights, ElementType.Scheme, default(Guid));//Сохраняет пресеты
                        AppBootstrap.RefreshMainFormState();
                    }
                }

                return newPreset;
            }

            // For an existing preset only its bands change; its name and guid stay, and presetName
            // is not used. The same save path as above follows.
            preset.BandsList = bands;

            IAutoGRAPHSettings[] settings = ZennoDor.GetMySettings(SettingsType.SchemeUserRights, ElementType.Scheme, default(Guid), InheritType.NotInherit);
            if ((settings != null) && (settings.Length >= 1))
            {
                ModComSettings data = settings[0] as ModComSettings;

                if (data != null)
                {
                    data.bandsPresetsList = Presets;
                    ZennoDor.SetMySettings(settings, SettingsType.SchemeUserRights, ElementType.Scheme, default(Guid));//Сохраняет пресеты
                    AppBootstrap.RefreshMainFormState();
                }
            }

            return null;
        }

        /// <summary>
        /// Removes the first preset matching the guid context and saves the shortened list the same
        /// way as CreatePreset. An unknown guid returns before any settings are read or written.
        /// </summary>
        private void DeletePreset(Guid presetGuid)
        {
            PresetDeleteContext context = new PresetDeleteContext();
            context.TargetGuid = presetGuid;

            PresetItem preset = Presets.FirstOrDefault(context.MatchesPreset);
            if (preset == null)
                return;

            Presets.Remove(preset);

            IAutoGRAPHSettings[] settings = ZennoDor.GetMySettings(SettingsType.SchemeUserRights, ElementType.Scheme, default(Guid), InheritType.NotInherit);
            if ((settings != null) && (settings.Length >= 1))
            {
                ModComSettings data = settings[0] as ModComSettings;

                if (data != null)
                {
                    data.bandsPresetsList = Presets;
                    ZennoDor.SetMySettings(settings, SettingsType.SchemeUserRights, ElementType.Scheme, default(Guid));//Сохраняет пресеты
                    AppBootstrap.RefreshMainFormState();
                }
            }
        }

        /// <summary>
        /// Column edits in the form only rebuild the row layout; nothing is reloaded or saved here.
        /// </summary>
        private void HandleColumnChanged()
        {
            UpdateRowLayout();
        }

        /// <summary>
        /// Removal works with new delegate instances because delegates compare equal when their
        /// target and method match.
        /// </summary>
        public void ClearEditFormEvents()
        {
            columnsEditForm.VisibleChanged -= new EventHandler(OnEditFormVisibleChanged);
            columnsEditForm.OnChangePresets -= new OnChangePresetsDelegate(ChangePresetColumns);
            columnsEditForm.OnSave -= new OnSaveDelegate(SavePresets);
            columnsEditForm.OnHighlight -= new OnHighlightDelegate(HighlightColumn);
            columnsEditForm.OnChangeColumn -= new OnChangeColumnDelegate(HandleColumnChanged);
            columnsEditForm.OnNewPreset -= new OnNewPresetDelegate(CreatePreset);
            columnsEditForm.OnRenamePreset -= new OnRenamePresetDelegate(RenamePreset);
            columnsEditForm.OnLoadPreset -= new OnLoadPresetDelegate(LoadPreset);
            columnsEditForm.OnDeletePreset -= new OnDeletePresetDelegate(DeletePreset);
        }

        /// <summary>
        /// Replaces fixedBands with a built-in layout: the default fixed columns, one built from
        /// all parameter groups and captions, or none. Any other value leaves fixedBands as it was,
        /// but the panel is still refreshed.
        /// </summary>
        void ChangePresetColumns(ColumnsPresets _columnsPreset)
        {
            switch (_columnsPreset)
            {
                case ColumnsPresets.FixedColumns:

                    fixedBands = ModComSettings.defFixedColumns();

                    break;
                case ColumnsPresets.AllParametertsColumns:

                    fixedBands = AGFixedBandInfo.createFixedColumns(DevPrmGroups, captions);

                    break;
                case ColumnsPresets.Empty:

                    fixedBands = new List<AGFixedBandInfo>();
                    break;
            }
            SkipNextReload = true;
            RefreshPanel(ZennoDor, AreaGroupingEnabled, AreaFilterEnabled, areaResult, DevPrmGroups, dataArrays, switchStatusByName, defaultStatuses, AddressPriority, IsFiltered, SelectedSharerId, sharers, sourceArrays, ArrayBuffer, sharedTrips, TripArray, GridValues, Implements, FilteredImplements, FileNames, true, ModIndSettings.Position.Default, true, false);
        }

        /// <summary>
        /// Re-sends the grid and the selected sharer's shown-parameter nodes to the editor, but
        /// only while the editor exists and is visible, so its column tree matches the current
        /// sharer.
        /// </summary>
        void RefreshColumns()
        {
            var sender = columnsEditForm;
            if (sender != null && columnsEditForm.Visible)
            {
                DevPrmTreeListNode[] nodes = ZennoDor.GetDeviceDataHandlersDevPrmTreeListNodes(SelectedSharerId, DevPrmsType.ShownParam, ImagesSize.Size16);
                columnsEditForm.ChangeColumns(bandedGridView, nodes, DevPrmGroups, false);
            }
        }

        /// <summary>
        /// Keeps the banded-mode item in step with the form, so hiding the form by other means
        /// unchecks it, and then redraws the panel with the current data.
        /// </summary>
        private void OnEditFormVisibleChanged(object sender, EventArgs e)
        {
            BandedModeItem.Checked = columnsEditForm.Visible;
            RefreshPanel(ZennoDor, AreaGroupingEnabled, AreaFilterEnabled, areaResult, DevPrmGroups, dataArrays, switchStatusByName, defaultStatuses, AddressPriority, IsFiltered, SelectedSharerId, sharers, sourceArrays, ArrayBuffer, sharedTrips, TripArray, GridValues, Implements, FilteredImplements, FileNames, true, ModIndSettings.Position.Default, true, false);
        }

        /// <summary>
        /// Takes the same snapshot as CreatePreset but hands it to SaveFixedBands for the selected
        /// sharer, together with how it is to be applied, without touching the preset list.
        /// </summary>
        void SavePresets(ApplyPresets _applyPreset)
        {
            List<AGFixedBandInfo> bands = new List<AGFixedBandInfo>();

            foreach (GridBand band in bandedGridView.Bands)
            {
                if (HiddenBandCaptions.Contains(band.Caption))
                    continue;
                bands.Add(ToBandInfo(band));
            }

            SaveFixedBands(SelectedSharerId, bands, _applyPreset);
        }

        /// <summary>
        /// Converts a band and, depth first, all of its nested bands and columns, keeping the
        /// grid's order.
        /// </summary>
        private AGFixedBandInfo ToBandInfo(GridBand _band)
        {
            AGFixedBandInfo bandInfo = new AGFixedBandInfo();

            // A band captioned with Strings.NB gets no caption in the record.
            if (_band.Caption != Strings.NB)
                bandInfo.caption = _band.Caption;

            // The description is copied only from a tag holding an AGFixedBandInfo, as a new
            // StoreMultiCaption rather than the tag's own object.
            if (_band.Tag is AGFixedBandInfo && ((AGFixedBandInfo)_band.Tag).description != null)
                bandInfo.description = new StoreMultiCaption(((AGFixedBandInfo)_band.Tag).description);

            foreach (GridBand childBand in _band.Children)
                bandInfo.children.Add(ToBandInfo(childBand));

            foreach (BandedGridColumn column in _band.Columns)
                bandInfo.columns.Add(ToColumnInfo(column));

            return bandInfo;
        }

        /// <summary>
        /// Builds a column record in three steps: the value type from the tag, then the alias or
        /// name, taken either from the tag's parameter info or parsed from the caption, then the
        /// width and row placement.
        /// </summary>
        private AGFixedColumnInfo ToColumnInfo(BandedGridColumn _column)
        {
            AGFixedColumnInfo infoColumn = new AGFixedColumnInfo();

            TagObject tagObject = _column.Tag as TagObject;
            if (tagObject != null)
            {
                // Preset info takes precedence over parameter info for the value type.
                if (tagObject.agFixedColumnInfo != null)//параметры из предустановок
                    infoColumn.addValueType = tagObject.agFixedColumnInfo.addValueType;
                else if (tagObject.devPrmInfo != null)//параметры из редактора таблицы
                    infoColumn.addValueType = tagObject.devPrmInfo.addValueType;
            }

            if (tagObject != null && tagObject.devPrmInfo != null)//параметры из редактора таблицы
            {
                infoColumn.alias = tagObject.devPrmInfo.alias;
                infoColumn.name = tagObject.devPrmInfo.name;
            }
            else
            {
                // Columns without parameter info whose caption starts with '#' are read as
                // '#alias' plus an optional suffix. Each entry of arr_columnNameAdd from index 1
                // is tried against the end of the caption, and the last match sets addValueType,
                // overriding any value taken from the tag. Any other caption is stored whole as
                // the name.
                if (_column.Caption.StartsWith("#"))
                {
                    string colCaption = _column.Caption;

                    for (int i = 1; i < arr_columnNameAdd.Count(); i++)//Пропускаем сам параметр
                    {
                        if (colCaption.EndsWith(arr_columnNameAdd[i]))
                            infoColumn.addValueType = (AddValueType)i;
                    }

                    // Drops the '#' and everything from the first space onward: '#abc def' gives
                    // the alias 'abc', and '#abc' also gives 'abc'.
                    colCaption = colCaption.Remove(0, 1);

                    if (colCaption.IndexOf(" ") != -1)
                        colCaption = colCaption.Remove(colCaption.IndexOf(" "));

                    infoColumn.alias = colCaption;
                }
                else
                    infoColumn.name = _column.Caption;
            }

            // Size and row placement are always taken from the grid as it is currently shown.
            infoColumn.width = _column.Width;
            infoColumn.rowIndex = _column.RowIndex;
            infoColumn.rowCount = _column.RowCount;

            return infoColumn;
        }
    }
}
