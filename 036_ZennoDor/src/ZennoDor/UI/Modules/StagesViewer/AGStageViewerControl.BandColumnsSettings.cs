/*
 * Handles group row captions in the grid, the columns editor window and the band presets it
 * manages. Turning the toggle on loads presets from the admin settings and hands them with the
 * banded grid to ColumnsEditor. It also unlocks band and column customization and subscribes to
 * the editor's events. Those events call back into this class: rename and delete write the Presets
 * list back to settings, while load and change replace FixedBands, set NeedsRebuild and call
 * RefreshColumns. Save walks the grid's bands into an AGFixedBandInfo tree for SavePresetEdits.
 * Turning the toggle off detaches the events, hides the editor and locks customization again.
 */
using System.Collections.Generic;
using DevExpress.XtraBars;
using System;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using System.Drawing;
using DevExpress.XtraGrid.Columns;
using ZennoDor.UI.Modules.TripsSelector;
using GarraTix;
using ColumnsPresets = ZennoDor.Modules.TripsSelector.ColumnsPresets;
using ApplyPresets = ZennoDor.Modules.TripsSelector.ApplyPresets;
using GarraTix.UI.Extenders;
using ZennoDor.Modules.StagesViewer;
using System.Linq;
using System.Windows.Forms;
using GarraTix.UI;

namespace ZennoDor.UI.Modules.StagesViewer {

    /// <summary>
    /// Расширение класса StagesViewerControl для функционала редактирования, сохраниения и загрузки настроек колонок и групп
    /// </summary>
    public partial class StagesViewerControl {
        
        /// <summary>
        /// Positive group values are 1-based indexes into onStatusesInfo (value 3 reads
        /// onStatusesInfo[2]). Zero or below uses the first offStatusInfo entry, and only when
        /// ShowOffStatus is set. A missing entry or empty description falls back to the count-only
        /// format.
        /// </summary>
        private void GroupRowDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e) {
            if (!e.IsForGroupRow) {
                return;
            }

            GridView groupView = (GridView)sender;
            if (!HasDisplayError) {
                try {
                    // The cast throws when the group value is not a boxed int, which sends control
                    // to the catch below.
                    int num = (int)e.Value;

                    string text = null;
                    if (num > 0) {
                        if (stageData.onStatusesInfo != null && num <= stageData.onStatusesInfo.Length) {
                            text = stageData.onStatusesInfo[num - 1].description;
                        }
                    }
                    else if (ShowOffStatus) {
                        if (stageData.offStatusInfo != null) {
                            text = stageData.offStatusInfo[0].description;
                        }
                    }
                    // Both formats receive the number of child rows in the group.
                    e.DisplayText = (string.IsNullOrEmpty(text) ? string.Format(Strings.SN, groupView.GetChildRowCount(e.GroupRowHandle)) : string.Format(Strings.SNS, text, groupView.GetChildRowCount(e.GroupRowHandle)));
                } catch {
                    // Once this flag is set, every later group row skips the lookup and gets
                    // str_Error.
                    HasDisplayError = true;
                    e.DisplayText = str_Error;
                }
                return;
            }
            e.DisplayText = str_Error;
        }

        /// <summary>
        /// Вызывается при редактирование колонок
        /// </summary>
        private void ToggleColumnsForm(object sender, ItemClickEventArgs e) {
            BandedGridOptionsCustomization customization;
            if (ColumnsFormToggle.Checked) {
                bandedGridView.Appearance.BandPanel.BackColor = Color.Red;
                bandedGridView.LayoutChanged();
                // ShowEditItem is switched on and its click handler run before it is disabled, so
                // edit mode stays on while the editor is open. It is enabled again on the closing
                // path.
                ShowEditItem.Checked = true;
                OnDefaultClick(ShowEditItem, null);
                ShowEditItem.Enabled = false;
                customization = bandedGridView.OptionsCustomization;
                customization.AllowBandMoving = customization.AllowChangeBandParent = customization.AllowChangeColumnParent = customization.AllowColumnMoving = customization.AllowColumnResizing = true;
                bandedGridView.OptionsView.ShowColumnHeaders = true;

                DevPrmTreeListNode[] nodes = Shell.GetDeviceDataHandlersDevPrmTreeListNodes(CurrentGroupOrDevice, DevPrmsType.ALL, ImagesSize.SMALL);
                var settings = Shell.GetMySettings(SettingsType.ADMIN, ElementType.OBJECT, Guid.Empty, InheritType.PARENT);
                // With no settings, Presets becomes a new empty list. Otherwise the first entry is
                // cast directly and throws if it is not ModComSettings.
                Presets = settings.Length >= 1 ? ((ModComSettings)settings[0]).bandsPresetsList : new List<PresetItem>();

                ColumnsEditor.SetPresets(Presets);
                ColumnsEditor.ChangeColumns(bandedGridView, nodes, groupInfos, true);
                // These handlers are added on every opening. ClearEditFormEvents on the closing
                // path is what stops them from piling up.
                ColumnsEditor.VisibleChanged += SyncFormVisibility;
                ColumnsEditor.OnChangePresets += ChangePresets;
                ColumnsEditor.OnSave += SaveColumnPresets;
                ColumnsEditor.OnHighlight += HighlightColumn;
                ColumnsEditor.OnChangeColumn += ReloadColumns;
                ColumnsEditor.OnNewPreset += CreatePreset;
                ColumnsEditor.OnRenamePreset += RenamePreset;
                ColumnsEditor.OnLoadPreset += LoadPreset;
                ColumnsEditor.OnDeletePreset += DeletePreset;
                // The toggle's handler is detached while the editor is placed and shown. A Checked
                // change raised meanwhile, for example through SyncFormVisibility, then cannot
                // re-enter this method.
                ColumnsFormToggle.CheckedChanged -= ToggleColumnsForm;

                // Tag marks that the editor has been placed once. Only the first opening puts it
                // at the mouse pointer, and later openings keep its last position.
                if (!(ColumnsEditor.Tag is bool)) {
                    ColumnsEditor.Left = System.Windows.Forms.Control.MousePosition.X;
                    ColumnsEditor.Top = System.Windows.Forms.Control.MousePosition.Y;
                    ColumnsEditor.Tag = true;
                }
                // The location is corrected against the bounds of the screen that holds this
                // control.
                ColumnsEditor.Bounds =  ColumnsEditor.Bounds.getCorrectedBounds(System.Windows.Forms.BoundsSpecified.Location, Screen.GetBounds(this));
                ColumnsEditor.Show();
                ColumnsFormToggle.CheckedChanged += ToggleColumnsForm;
                return;
            }
            // Closing path: undoes what the opening path set up.
            ClearEditFormEvents();
            ShowEditItem.Enabled = true;
            ColumnsFormToggle.CheckedChanged -= ToggleColumnsForm;
            ColumnsEditor.Hide();
            ColumnsFormToggle.CheckedChanged += ToggleColumnsForm;
            customization = bandedGridView.OptionsCustomization;
            customization.AllowBandMoving = customization.AllowChangeBandParent = customization.AllowChangeColumnParent = customization.AllowColumnMoving = customization.AllowColumnResizing = false;
            bandedGridView.OptionsView.ShowColumnHeaders = false;
        }

        /// <summary>
        /// The in-memory preset is renamed before settings are checked. If no ModComSettings is
        /// found, the rename stays in memory only and is not stored. Otherwise the whole Presets
        /// list replaces bandsPresetsList and is written back.
        /// </summary>
        private void RenamePreset(Guid id, StoreMultiCaption name) {
            PresetItem preset = Presets.FirstOrDefault((i) => i.PresetGuid == id);
            if (preset != null) {
                preset.Description = name;
                var settings = Shell.GetMySettings(SettingsType.ADMIN, ElementType.OBJECT, Guid.Empty, InheritType.PARENT);
                if (settings == null || settings.Length < 1) {
                    return;
                }
                // NeedsRebuild is set before the cast check, so it is set even when storing is
                // skipped.
                NeedsRebuild = true;
                ModComSettings modComSettings = settings[0] as ModComSettings;
                if (modComSettings != null) {
                    modComSettings.bandsPresetsList = Presets;
                }
                else {
                    return;
                }
                Shell.SetMySettings(settings, SettingsType.ADMIN, ElementType.OBJECT, Guid.Empty);
                AppBootstrap.RefreshMainFormState();
            }
        }

        /// <summary>
        /// Follows RenamePreset's order: the removal from Presets happens even if storing is
        /// skipped. Unlike RenamePreset, it does not set NeedsRebuild.
        /// </summary>
        private void DeletePreset(Guid id) {
            PresetItem preset = Presets.FirstOrDefault((i) => i.PresetGuid == id);
            if (preset != null) {
                Presets.Remove(preset);
                var settings = Shell.GetMySettings(SettingsType.ADMIN, ElementType.OBJECT, Guid.Empty, InheritType.PARENT);
                if (settings == null || settings.Length < 1) {
                    return;
                }
                ModComSettings modComSettings = settings[0] as ModComSettings;
                if (modComSettings != null) {
                    modComSettings.bandsPresetsList = Presets;
                }
                else {
                    return;
                }

                Shell.SetMySettings(settings, SettingsType.ADMIN, ElementType.OBJECT, Guid.Empty);
                AppBootstrap.RefreshMainFormState();
            }
        }

        /// <summary>
        /// An unknown id is ignored. Otherwise FixedBands takes the preset's BandsList, and the
        /// grid is rebuilt from it.
        /// </summary>
        private void LoadPreset(Guid id) {
            PresetItem preset = Presets.FirstOrDefault((i) => i.PresetGuid == id);
            if (preset == null) {
                return;
            }
            FixedBands = preset.BandsList;
            NeedsRebuild = true;
            RefreshColumns(groupInfos, true, PositionType.NONE, true);
        }

        private void ReloadColumns() {
            UpdateColumnsLayout();
        }

        /// <summary>
        /// FixedColumns builds the defaults from the selected node's alias, or its name when the
        /// alias is empty, or an empty string with no node. AllParametertsColumns builds bands from
        /// groupInfos and Captions.
        /// </summary>
        private void ChangePresets(ColumnsPresets enumPreset) {
            switch (enumPreset) {
                case ColumnsPresets.FixedColumns:
                    SwitchTreeListNode node = (SwitchTreeListNode)NodeEditItem.EditValue;
                    FixedBands = GrpDevComSettings.defFixedColumns(node != null ? (string.IsNullOrEmpty(node.alias) ? node.name : node.alias) : string.Empty);
                    break;

                case ColumnsPresets.AllParametertsColumns:
                    FixedBands = AGFixedBandInfo.createFixedColumns(groupInfos, Captions);
                    break;

                case ColumnsPresets.Empty:
                    FixedBands = new List<AGFixedBandInfo>();
                    break;

                // Any other value leaves FixedBands unchanged but still forces the rebuild below.
                default:
                    break;
            }
            NeedsRebuild = true;
            RefreshColumns(groupInfos, true, PositionType.NONE, true);
        }

        /// <summary>
        /// Keeps the toggle matching the editor when the window is hidden or shown by its own
        /// means. A change of Checked runs ToggleColumnsForm while its handler is attached.
        /// </summary>
        private void SyncFormVisibility(object sender, EventArgs e) {
            ColumnsFormToggle.Checked = ColumnsEditor.Visible;
            RefreshColumns(groupInfos, true, PositionType.NONE, true);
        }

        private void SaveColumnPresets(ApplyPresets preset) {
            var columns = new List<AGFixedBandInfo>();

            // Only top-level bands are visited here; nested bands come in through the recursion in
            // BandToFixedInfo.
            foreach (GridBand gridBand in bandedGridView.Bands) {
                // Bands fixed to the left are left out of the saved preset.
                if (gridBand.Fixed != FixedStyle.Left) {
                    columns.Add(BandToFixedInfo(gridBand));
                }
            }
            SavePresetEdits(CurrentGroupOrDevice, columns, preset);
        }

        /// <summary>
        /// Рекурсивная генерация параметров для групп и столбцов
        /// </summary>
        private AGFixedBandInfo BandToFixedInfo(GridBand band) {
            AGFixedBandInfo bandInfo = new AGFixedBandInfo();

            // When the caption equals Strings.NB, it is not copied and the default of
            // AGFixedBandInfo remains.
            if (band.Caption != Strings.NB) {
                bandInfo.caption = band.Caption;
            }

            // A description is copied into a new StoreMultiCaption only when Tag is an
            // AGFixedBandInfo with a non-null description.
            if (band.Tag is AGFixedBandInfo && (band.Tag as AGFixedBandInfo)?.description != null) {
                bandInfo.description = new StoreMultiCaption((band.Tag as AGFixedBandInfo).description);
            }

            // Child bands are converted before the columns, so recursion depth follows the band
            // nesting in the grid.
            foreach (GridBand child in band.Children) {
                bandInfo.children.Add(BandToFixedInfo(child));
            }

            foreach (BandedGridColumn column in band.Columns) {
                bandInfo.columns.Add(ColumnToFixedInfo(column));
            }

            return bandInfo;
        }
    }
}
