/*
 * Manages the bands and columns of the stages grid: it formats the stage-code column, switches an
 * editing mode that shows the editor form zrr, and turns the grid's band layout into
 * AGFixedBandInfo and AGFixedColumnInfo trees. Presets are kept in the list zro, and layouts for
 * each group and node are kept in the nested dictionary zrn. Both are written back through
 * zru.SetSettings using the first settings entry, when that entry is a ModComSettings. Editor
 * events route here: the preset methods change zro and persist it, while Load and
 * ColumnsEditForm_ChangeColums replace zrp, set zuc and call FillBands to redraw. GetFixedBands
 * resolves a layout by walking up the group tree until it finds a stored entry or falls back to a
 * default.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Modules.TripsSelector;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace ZennoDor.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        /// <summary>
        /// Grid view columns are field custom display text event handler.
        /// </summary>
        private void GridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Only the glbID column is reformatted; every other column keeps the grid's default
            // text.
            if (e.Column.FieldName == CodesPrmId.glbID.ToString())
            {
                var view = (GridView)sender;
                // zsq latches after the first failure, so every later cell shows str_Error and the
                // lookup is not retried.
                if (!zsq)
                {
                    //Get stage  descriptions.
                    try
                    {
                        int stageCode = (int)e.Value;
                        string stageDescription = null;
                        // Stage codes are 1-based: code 3 reads onStatusesInfo[2]. A code larger
                        // than the array's length leaves the description null.
                        if (stageCode > 0)
                        {
                            if (zsl.onStatusesInfo != null && stageCode <= zsl.onStatusesInfo.Length)
                            {
                                stageDescription = zsl.onStatusesInfo[stageCode - 1].description;
                            }
                        }
                        else
                        {
                            // Codes of zero or below use only the first off-status entry, and only
                            // while zrw is true.
                            if ((zrw) && (zsl.offStatusInfo != null))
                            {
                                stageDescription = zsl.offStatusInfo[0].description;
                            }

                        }

                        // The row handle is always shown. With a description "Moving" and handle 4
                        // the text is "Moving (4)"; without one it is just "4".
                        e.DisplayText = string.IsNullOrEmpty(stageDescription) ? $"{view.GetRowHandle(e.ListSourceRowIndex)}" : stageDescription + $" ({view.GetRowHandle(e.ListSourceRowIndex)})";
                    }
                    catch
                    {
                        // Any exception, such as e.Value not being an int, sets the latch for all
                        // later cells as well as this one.
                        zsq = true;
                        e.DisplayText = str_Error;
                    }
                }
                else
                {
                    e.DisplayText = str_Error;
                }
            }
        }

        /// <summary>
        /// Handles mode change of displayed parameters.
        /// </summary>
        private void StagesViewer_ChangeModeDisplay(object sender, ItemClickEventArgs e)
        {
            // Turning the mode on forces zvm checked and locks it, unlocks band and column
            // customization, and opens the editor. Turning it off reverses these steps.
            if (zvn.Checked)
            {
                zuj.Appearance.ColumnFilterButton.BackColor = SystemColors.HotTrack;
                zuj.LayoutChanged();
                zvm.Checked = true;
                StagesViewer_ChangeDisplayedSimpleColumns(zvm, null);
                zvm.Enabled = false;

                zuj.OptionsCustomization.AllowBandMoving = true;
                zuj.OptionsCustomization.AllowChangeBandParent = true;
                zuj.OptionsCustomization.AllowChangeColumnParent = true;
                zuj.OptionsCustomization.AllowColumnMoving = true;
                zuj.OptionsCustomization.AllowQuickHideColumns = true;   //Разрешить скрытие параметров
                zuj.OptionsMenu.EnableColumnMenu = true;

                DevPrmTreeListNode[] nodes = zru.DevPrmsTree(zrq, DevPrmsType.All, ImagesSize.Small);
                IAutoGRAPHSettings[] settings = zru.GetSettings(SettingsType.GroupSettings, ElementType.AllLevels, Guid.Empty, InheritType.GroupAndElements);
                // With no settings the editor gets an empty preset list; otherwise the presets
                // come from the first settings entry.
                zro = settings.Length < 1 ? new List<PresetItem>() : ((ModComSettings)settings[0]).GetMultiCaptions();

                zrr.Presets = zro;
                zrr.Initialize(zuj, nodes, zsz, true);
                // Each handler is removed before it is added, so repeated calls leave exactly one
                // subscription per event and handlers do not fire twice.
                zrr.VisibleChanged -= ColumnsEditForm_PropertyChanged;
                zrr.OnChangePresets -= ColumnsEditForm_ChangeColums;
                zrr.OnSave -= ColumnsEditForm_Apply;
                zrr.OnHighlight -= HighlightColumn;
                zrr.OnChangeColumn -= ColumnsEditForm_ChangeColumn;
                zrr.OnNewPreset -= Add;
                zrr.OnRenamePreset -= Rename;
                zrr.OnLoadPreset -= Load;
                zrr.OnDeletePreset -= Delete;
                zrr.VisibleChanged += ColumnsEditForm_PropertyChanged;
                zrr.OnChangePresets += ColumnsEditForm_ChangeColums;
                zrr.OnSave += ColumnsEditForm_Apply;
                zrr.OnHighlight += HighlightColumn;
                zrr.OnChangeColumn += ColumnsEditForm_ChangeColumn;
                zrr.OnNewPreset += Add;
                zrr.OnRenamePreset += Rename;
                zrr.OnLoadPreset += Load;
                zrr.OnDeletePreset += Delete;

                // ItemClick stays detached while the form is shown, so this handler is not entered
                // again during that call.
                zvn.ItemClick -= StagesViewer_ChangeModeDisplay;
                // A bool Tag marks that the form has already been placed. Only the first opening
                // puts it at the cursor; later openings keep its previous location.
                if (!(zrr.Tag is bool))
                {
                    zrr.Left = Cursor.Position.X;
                    zrr.Top = Cursor.Position.Y;
                    zrr.Tag = true;
                }

                // The location is moved, if needed, so the form lies on the screen that holds this
                // control.
                zrr.Bounds = WindowsHelper.FitIntoScreen(zrr.Bounds, BoundsSpecified.Location, Screen.FromControl(this));
                zrr.Show();
                zvn.ItemClick += StagesViewer_ChangeModeDisplay;
            }
            else
            {
                Refresh();
                zvm.Enabled = true;

                // ItemClick is detached around Hide for the same reason as around Show.
                zvn.ItemClick -= StagesViewer_ChangeModeDisplay;
                zrr.Hide();
                zvn.ItemClick += StagesViewer_ChangeModeDisplay;

                zuj.OptionsCustomization.AllowBandMoving = false;
                zuj.OptionsCustomization.AllowChangeBandParent = false;
                zuj.OptionsCustomization.AllowChangeColumnParent = false;
                zuj.OptionsCustomization.AllowColumnMoving = false;
                zuj.OptionsCustomization.AllowQuickHideColumns = false;  //Разрешить скрытие параметров
                zuj.OptionsMenu.EnableColumnMenu = false;
            }

        }
        /// <summary>
        /// Adds the specified group.
        /// </summary>
        /// <param name="a">The group.</param>
        /// <param name="e">The caption.</param>
        /// <returns>The preset item.</returns>
        private PresetItem Add(Guid a, StoreMultiCaption e)
        {
            // Left-fixed bands are skipped, so only the bands that can be edited go into the
            // preset.
            var fixedBands = new List<AGFixedBandInfo>();
            foreach (GridBand band in zuj.Bands)
            {
                if (band.Fixed == FixedStyle.Left)
                {
                    continue;
                }

                fixedBands.Add(this.CreateFixedBand(band));
            }

            // The captured layout also becomes the current one (zrp), with zuc set.
            this.zrp = fixedBands;
            this.zuc = true;

            // If a preset already exists for the group, its bands are overwritten and null is
            // returned instead of a new item. Callers can use null to tell an update from a
            // creation.
            var ct = zro.FirstOrDefault(p => p.Group == a);
            if (ct != null)
            {
                ct.UpdateCurrentPreset(fixedBands);

                IAutoGRAPHSettings[] settings = zru.GetSettings(
                    SettingsType.GroupSettings,
                    ElementType.AllLevels,
                    Guid.Empty,
                    InheritType.GroupAndElements);
                if (settings != null && settings.Length >= 1)
                {
                    if (settings[0] is ModComSettings modSet)
                    {
                        modSet.SetMultiCaptions(zro);
                        zru.SetSettings(settings, SettingsType.GroupSettings, ElementType.AllLevels, Guid.Empty);
                        AutoGRAPHStarter.Settings.Save();
                    }
                }

                return null;
            }

            // Otherwise a new preset is appended and the whole zro list is persisted and saved.
            var preset = new PresetItem(a, e, fixedBands);
            zro.Add(preset);
            IAutoGRAPHSettings[] set = zru.GetSettings(SettingsType.GroupSettings, ElementType.AllLevels, Guid.Empty, InheritType.GroupAndElements);
            if (set != null && set.Length >= 1)
            {
                if (set[0] is ModComSettings mod)
                {
                    mod.SetMultiCaptions(zro);
                    SetSettingsResult result = zru.SetSettings(set, SettingsType.GroupSettings, ElementType.AllLevels, Guid.Empty);
                    AutoGRAPHStarter.Settings.Save();
                }
            }

            return preset;

        }

        /// <summary>
        /// Renames the specified new name.
        /// </summary>
        private void Rename(Guid a, StoreMultiCaption e)
        {
            // An unknown group is ignored. zuc is set only when a settings entry exists.
            var ct = zro.FirstOrDefault(p => p.Group == a);
            if (ct != null)
            {
                ct.UpdateCaption(e);
                IAutoGRAPHSettings[] set = zru.GetSettings(SettingsType.GroupSettings, ElementType.AllLevels, Guid.Empty, InheritType.GroupAndElements);
                if (set != null && set.Length >= 1)
                {
                    this.zuc = true;
                    if (set[0] is ModComSettings mod)
                    {
                        mod.SetMultiCaptions(zro);
                        zru.SetSettings(set, SettingsType.GroupSettings, ElementType.AllLevels, Guid.Empty);
                        AutoGRAPHStarter.Settings.Save();
                    }
                }
            }
        }

        private void Delete(Guid groupGuid)
        {
            // Removes the group's preset and persists the shortened list. An unknown group changes
            // nothing.
            PresetItem preset = zro.FirstOrDefault(p => p.Group == groupGuid);
            if (preset != null)
            {
                bool r = zro.Remove(preset);
                IAutoGRAPHSettings[] set = zru.GetSettings(SettingsType.GroupSettings, ElementType.AllLevels, Guid.Empty, InheritType.GroupAndElements);
                if (set != null && set.Length >= 1)
                {
                    if (set[0] is ModComSettings mod)
                    {
                        mod.SetMultiCaptions(zro);
                        zru.SetSettings(set, SettingsType.GroupSettings, ElementType.AllLevels, Guid.Empty);
                        AutoGRAPHStarter.Settings.Save();
                    }
                }
            }
        }

        private void Load(Guid group)
        {
            PresetItem preset = zro.FirstOrDefault(p => p.Group == group);
            if (preset != null)
            {
                // The preset's stored bands become the current layout. The grid is then rebuilt
                // with a reset position.
                zrp = preset.CurrentFixedBandsCollection();
                this.zuc = true;

                //Fill bands.
                FillBands(zsz, true, PositionType.Reset, true);
            }
        }

        private void ColumnsEditForm_ChangeColumn()
        {
            Save();
        }

        private void ColumnsEditForm_ChangeColums(ColumnsPresets e)
        {
            // FixedColumns builds the default "no columns" layout for the selected node, using its
            // alias or, when that is empty, its name. An empty string is used when nothing is
            // selected. Enum values not listed keep zrp unchanged but still refill the grid.
            switch (e)
            {
                case ColumnsPresets.FixedColumns:
                    {
                        var parent = (SwitchTreeListNode)zuw.EditValue;
                        var node = parent == null ? string.Empty : string.IsNullOrEmpty(((CustomTreeListNode)parent).alias) ? ((CustomTreeListNode)parent).name : ((CustomTreeListNode)parent).alias;
                        zrp = WellKnownPresetItems.НетКолонок(node);
                        break;
                    }
                case ColumnsPresets.AllParametertsColumns:
                    zrp = ColumnsEditForm.CreateFixedBands(zsz, zrt);
                    break;
                case ColumnsPresets.Empty:
                    zrp = new List<AGFixedBandInfo>();
                    break;
            }

            this.zuc = true;
            FillBands(zsz, true, PositionType.Reset, true);
        }

        private void ColumnsEditForm_PropertyChanged(object s, EventArgs e)
        {
            // Keeps the toggle button in step with the editor's visibility, including when the
            // form is closed directly, and redraws the grid.
            zvn.Checked = zrr.Visible;
            FillBands(zsz, true, PositionType.Reset, true);
        }

        private void ColumnsEditForm_Apply(ApplyPresets e)
        {
            // Captures the same non-left-fixed bands as Add, then stores them according to the
            // chosen apply scope.
            var fixedBands = new List<AGFixedBandInfo>();
            foreach (GridBand band in zuj.Bands)
            {
                if (band.Fixed == FixedStyle.Left)
                {
                    continue;
                }

                fixedBands.Add(this.CreateFixedBand(band));
            }

            this.Apply(zrq, fixedBands, e);
        }

        private AGFixedBandInfo CreateFixedBand(GridBand band)
        {
            AGFixedBandInfo result = new AGFixedBandInfo();
            // The general trip-info band's caption is not stored, so theolHeader stays unset for
            // it.
            if (band.Caption != StagesViewerLang.ОбщаяИнфаОЗаезде)
            {
                result.theolHeader = band.Caption;
            }

            if (band.Tag is AGFixedBandInfo)
            {
                // A clone of the band's group info is stored, not the Tag's own object.
                if (((AGFixedBandInfo)band.Tag).guidGroup != null)
                {
                    result.guidGroup = ((AGFixedBandInfo)band.Tag).guidGroup.Clone();
                }
            }

            // Child bands are captured recursively before the band's own columns, so nested bands
            // keep their structure.
            foreach (GridBand b in band.Children)
            {
                result.fixedBand.Add(this.CreateFixedBand(b));
            }

            foreach (BandedGridColumn item in band.Columns)
            {
                result.fixCols.Add(this.CreateFixedColumn(item));
            }

            return result;
        }

        private AGFixedColumnInfo CreateFixedColumn(BandedGridColumn column)
        {
            AGFixedColumnInfo agFixedColumnInfo = new AGFixedColumnInfo();
            // addValueType is taken first from the tag's own value and otherwise from devPrms. The
            // column is identified by the devPrms alias and group name, by a name parsed from the
            // field name, or else by the raw field name.
            if (column.Tag is iBandColumn z)
            {
                if (z.addValueType != null)
                    agFixedColumnInfo.addValueType = z.addValueType.Value;
                else if (!(z.devPrms == null))
                    agFixedColumnInfo.addValueType = z.devPrms.addValueType;

                if (!(z.devPrms == null))
                {
                    agFixedColumnInfo.fixedCol = z.devPrms.alias;
                    agFixedColumnInfo.fixedDisplayName = ((DevPrmsGroupInfo)z.devPrms).name;
                }
                else if (column.FieldName.Contains(StagesViewerLang.ДоделанныеПараметры))
                {
                    string fieldName = column.FieldName;
                    // Index 0 is skipped. When several prefixes match, the last matching index
                    // wins: a name starting with entry 2 gets (AddValueType)2.
                    for (int i = 1; i < arr_columnNameAdd.Count(); i++)
                    {
                        if (fieldName.StartsWith(arr_columnNameAdd[i]))
                        {
                            agFixedColumnInfo.addValueType = (AddValueType)i;
                        }
                    }

                    // The first character is dropped and everything from the first "(" is cut:
                    // "Xabc(def)" becomes "abc".
                    fieldName = fieldName.Substring(1);
                    if (fieldName.IndexOf("(") != -1)
                    {
                        fieldName = fieldName.Substring(0, fieldName.IndexOf("("));
                    }

                    agFixedColumnInfo.fixedCol = fieldName;
                }
                else
                {
                    agFixedColumnInfo.fixedDisplayName = column.FieldName;
                }
            }
            else if (column.FieldName.Contains(StagesViewerLang.ДоделанныеПараметры))
            {
                // Same parsing as above, for columns whose Tag is not an iBandColumn.
                string fieldName = column.FieldName;
                for (int i = 1; i < arr_columnNameAdd.Count(); i++)
                {
                    if (fieldName.StartsWith(arr_columnNameAdd[i]))
                    {
                        agFixedColumnInfo.addValueType = (AddValueType)i;
                    }
                }

                fieldName = fieldName.Substring(1);
                if (fieldName.IndexOf("(") != -1)
                {
                    fieldName = fieldName.Substring(0, fieldName.IndexOf("("));
                }

                agFixedColumnInfo.fixedCol = fieldName;
            }
            else
            {
                agFixedColumnInfo.fixedDisplayName = column.FieldName;
            }

            // fixCommBandShow and fixVisibleHidden both take the column's current visibility.
            agFixedColumnInfo.fixCommBandShow = column.Visible;
            agFixedColumnInfo.fixColWidth = column.Width;
            agFixedColumnInfo.fixVisibleHidden = column.Visible;

            return agFixedColumnInfo;
        }

        private static List<BandedGridColumn> GetColumns(GridBand band)
        {
            // Flattens a band tree depth-first: the band's own columns come first, then each
            // child's columns in order.
            var result = band.Columns.Cast<BandedGridColumn>().ToList();

            foreach (GridBand b in band.Children)
            {
                result.AddRange(GetColumns(b));
            }

            return result;
        }

        private List<AGFixedBandInfo> GetFixedBands(Guid group, string node)
        {
            // A stored group with an empty node yields an empty layout without checking parent
            // groups. Otherwise the node's own entry is preferred, then the AllParameters entry.
            if (zrn.TryGetValue(group, out var fixedBands))
            {
                if (string.IsNullOrEmpty(node))
                {
                    return new List<AGFixedBandInfo>();
                }

                if (fixedBands.TryGetValue(node, out List<AGFixedBandInfo> bands))
                {
                    return bands;
                }

                if (fixedBands.TryGetValue(WellKnownPresetItems.AllParameters, out bands))
                {
                    return bands;
                }
            }

            // If the group has no matching entry, the lookup moves to its parent group.
            var settings = zru.DeviceGroups(ElementType.Group, Guid.Empty, true);

            GroupOrElementInfo current = settings?.FirstOrDefault(a => a.GUID == group);
            // An unknown group or a root group without an entry gets the default "no columns"
            // layout for the selected node.
            if (current == null || current.Parent == null)
            {
                var selected = (SwitchTreeListNode)zuw.EditValue;
                return WellKnownPresetItems.НетКолонок(selected == null ? string.Empty : (!string.IsNullOrEmpty(((CustomTreeListNode)selected).alias)) ? ((CustomTreeListNode)selected).alias : ((CustomTreeListNode)selected).name);
            }

            return this.GetFixedBands(current.Parent.GUID, node);
        }

        private void Apply(Guid tag, List<AGFixedBandInfo> value, ApplyPresets e)
        {
            // The layout is keyed by the selected node's name. With no selection the key is empty
            // and the inner Apply stores nothing.
            var node = (SwitchTreeListNode)zuw.EditValue;
            var nodeGuid = node == null ? string.Empty : ((CustomTreeListNode)node).name;
            // Entries for groups that no longer exist are pruned before anything is stored.
            StagesViewerResetFixedBand();
            switch (e)
            {
                case ApplyPresets.Apply:
                    this.Apply(tag, nodeGuid, value);
                    break;
                // For a sample, the layout goes to its parent group. The chosen group's
                // descendants then lose their own entries, so they inherit it through
                // GetFixedBands.
                case ApplyPresets.ApplyToGroup:
                    GroupOrElementInfo group = zru.DeviceGroups(ElementType.Group, Guid.Empty, true).FirstOrDefault(x => x.GUID == tag);
                    // When the group is not found, or a sample has no parent, the method returns
                    // before anything is stored or written to settings.
                    if (group == null)
                    {
                        return;
                    }

                    GroupOrElementInfo g = group;
                    switch (group.Type)
                    {
                        case GroupNodeType.Group:
                            this.Apply(tag, nodeGuid, value);
                            break;
                        case GroupNodeType.Sample:
                            if (group.Parent == null)
                            {
                                return;
                            }

                            g = group.Parent;
                            this.Apply(g.GUID, nodeGuid, value);
                            break;
                    }

                    this.CopyOwnColums(g);

                    break;
                // Stores the layout under the all-parameters key, then drops the group's other
                // node entries so that key applies to every node.
                case ApplyPresets.ApplyToAllParams:
                    this.Apply(tag, StagesViewerLang.ВсеПараметры, value);

                    //Fill property.
                    this.FillOwnBandFixColPropertys(tag);
                    break;
                // Combines both scopes: it stores under the all-parameters key on the group or the
                // sample's parent, clears descendant entries, and drops other node entries.
                case ApplyPresets.ApplyToGroupAndToAllParams:
                    GroupOrElementInfo gr = zru.DeviceGroups(ElementType.Group, Guid.Empty, true).FirstOrDefault(x => x.GUID == tag);
                    if (gr == null)
                    {
                        return;
                    }

                    GroupOrElementInfo gt = gr;
                    switch (gr.Type)
                    {
                        case GroupNodeType.Group:
                            this.Apply(tag, StagesViewerLang.ВсеПараметры, value);
                            break;
                        case GroupNodeType.Sample:
                            if (gr.Parent == null)
                            {
                                return;
                            }

                            gt = gr.Parent;
                            this.Apply(gt.GUID, StagesViewerLang.ВсеПараметры, value);
                            break;
                    }

                    this.CopyOwnColums(gt);

                    //Fill property.
                    this.FillOwnBandFixColPropertys(gt.GUID);
                    break;
            }

            //Save to settings.
            IAutoGRAPHSettings[] set = zru.GetSettings(SettingsType.GroupSettings, ElementType.AllLevels, Guid.Empty, InheritType.GroupAndElements);
            if (set != null && set.Length >= 1)
            {
                if (set[0] is ModComSettings mod)
                {
                    // The whole zrn dictionary is written into the first settings entry.
                    mod.SetOwnBandFixColorDicttts(this.zrn);
                    zru.SetSettings(set, SettingsType.GroupSettings, ElementType.AllLevels, Guid.Empty);
                }
            }
        }

        private void Apply(Guid tag, string node, List<AGFixedBandInfo> value)
        {
            if (string.IsNullOrEmpty(node))
            {
                return;
            }

            // Replaces an existing group/node entry or adds it. A new group gets a fresh inner
            // dictionary from StagesViewerBase.
            if (this.zrn.ContainsKey(tag))
            {
                var test = this.zrn[tag];
                if (test.ContainsKey(node))
                {
                    test[node] = value;
                }
                else
                {
                    test.Add(node, value);
                }
            }
            else
            {
                Dictionary<string, List<AGFixedBandInfo>> test = StagesViewerBase.NewOwnBandFixDicttt();
                test.Add(node, value);
                this.zrn.Add(tag, test);
            }
        }

        internal void StagesViewerResetFixedBand()
        {
            GroupOrElementInfo[] gr = zru.DeviceGroups(ElementType.Group, Guid.Empty, true);
            if (this.zrn != null)
            {
                // Keys are copied to a list first, so that removing entries does not change the
                // collection while it is being enumerated.
                foreach (var z in zrn.Keys.ToList())
                {
                    if (gr.All(p => p.GUID != z))
                    {
                        this.zrn.Remove(z);
                    }
                }
            }
        }

        private void CopyOwnColums(GroupOrElementInfo group)
        {
            // Removes the entries of every descendant, depth-first, while the group's own entry
            // stays. Children whose Children is null end the recursion.
            if (group.Children != null)
            {
                foreach (GroupOrElementInfo child in group.Children)
                {
                    bool s = this.zrn.Remove(child.GUID);
                    this.CopyOwnColums(child);
                }
            }
        }

        private void FillOwnBandFixColPropertys(Guid key)
        {
            if (this.zrn.ContainsKey(key))
            {
                Dictionary<string, List<AGFixedBandInfo>> dict = this.zrn[key];
                // A snapshot is taken so that keys can be removed while iterating. Only the
                // all-parameters entry survives.
                foreach (var z in dict.ToList())
                {
                    if (z.Key != StagesViewerLang.ВсеПараметры)
                    {
                        bool s = dict.Remove(z.Key);
                    }
                }
            }
        }

        private void gridViewDevPrm_MouseMove(object sender, MouseEventArgs e)
        {
            // Without an editor form nothing is tracked.
            if (zrr == null)
            {
                return;
            }

            AdvBandedGridView view = zum.GetViewAt(e.Location) as AdvBandedGridView;
            if (view != null)
            {
                BandedGridHitInfo info = view.CalcHitInfo(e.Location);
                if (info != null)
                {
                    // Only a column-header hit selects that column in the editor. Any other spot,
                    // or a point outside a banded view, clears the selection.
                    if (info.HitTest == BandedGridHitTest.Column)
                    {
                        zrr.SelectedNode = info.Column;
                        return;
                    }
                }
            }

            zrr.SelectedNode = null;
        }

        /// <summary>
        /// Highlights the specified column.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <param name="ResetAppearence">If set true reset highlight.</param>
        public void HighlightColumn(BandedGridColumn column, bool ResetAppearence)
        {
            if (column != null)
            {
                // Highlighting tints the header with HotTrack at alpha 50. Resetting restores the
                // view's header panel back color.
                column.AppearanceHeader.BackColor = ResetAppearence ? zuj.Appearance.HeaderPanel.BackColor : Color.FromArgb(50, SystemColors.HotTrack);
            }
        }

        private void gridViewDevPrm_DragObjectDrop(object sender, DragObjectDropEventArgs e)
        {
            foreach (GridBand band in zuj.Bands)
            {
                // Only bands tagged with AGFixedBandInfo are rebuilt. Bands whose group is marked
                // isFixed keep their stored info.
                if (!(band.Tag is AGFixedBandInfo))
                {
                    continue;
                }

                AGFixedBandInfo fix = (AGFixedBandInfo)band.Tag;
                if (fix.guidGroup != null)
                {
                    if (fix.guidGroup.isFixed)
                    {
                        continue;
                    }
                }

                // The band's info is captured again from its layout after the drop, passing on the
                // group's joinFixed flag.
                band.Tag = this.CreateFixedBand(band, fix.guidGroup != null && fix.guidGroup.joinFixed);
            }

            // The layout is saved after every drop, once all bands have been captured again.
            this.Save();
        }
    }

}
