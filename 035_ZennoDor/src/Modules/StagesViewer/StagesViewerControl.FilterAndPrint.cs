/*
 * Hosts the grid editing, filtering, summary and printing logic of the stages viewer. Context-menu
 * handlers act on the band or column last hit (HitBand, HitColumn), open edit dialogs, and rewrite
 * column tags that summaries and captions later read. Filter bar handlers store their values in
 * shared fields, and each one then calls FilterView to re-filter the Stages data. Custom summaries
 * read the per-parameter arrays in CurrentStages.stage. Printing briefly switches the visible
 * columns to unbound display text, then restores them, and keeps page settings in LoadSettings
 * between runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Modules.TripsSelector;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;

namespace ZennoDor.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        #region Grid

        /// <summary>
        /// Adds up the widths of all left-fixed bands and rejects any drop whose right edge falls
        /// inside that frozen strip. For example, fixed bands of 100 and 50 give 150, so a drop at
        /// left 120 with width 20 (right edge 140) is refused.
        /// </summary>
        private void MainView_DragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            int fixedWidth = 0;
            foreach (GridBand band in MainView.Bands)
            {
                if (band.Fixed == FixedStyle.Left)
                    fixedWidth += band.Width;
            }

            if (e.DropInfo.Bounds.Left + e.DropInfo.Bounds.Width <= fixedWidth)
                e.DropInfo.Valid = false;
        }

        /// <summary>
        /// Edits the band or column under the last right-click. A band takes priority over a
        /// column, and nothing happens if neither was hit.
        /// </summary>
        private void barButtonNewBand_ItemClick(object Sender, ItemClickEventArgs e)
        {
            if (HitBand != null)
            {
                ZennoDor.Modules.TripsSelector.AddNewBand Form = null;

                AGFixedBandInfo FixedBandInfo = HitBand.Tag as AGFixedBandInfo;
                if (FixedBandInfo != null)
                    Form = new ZennoDor.Modules.TripsSelector.AddNewBand(FixedBandInfo.origin, calcMultiCaption(HitBand, false), calcMultiCaption(HitBand, true));
                // Form stays null when the band's tag is not an AGFixedBandInfo, so untagged bands
                // exit here before FixedBandInfo is used.
                if (Form == null) return;

                ParentModule.RecreateFormExt(Form);
                Form.ShowDialog();

                if (Form.IsOK)
                {
                    // An empty caption from the dialog is stored as null.
                    FixedBandInfo.SetMultiCaption(String.IsNullOrEmpty(Form.BandMultiCaption) ? null : Form.BandMultiCaption);
                    // Bands whose origin is multi show the shared common caption. Other bands
                    // recompute their caption from their columns, in full or short form depending
                    // on origin.IsMulti.
                    HitBand.Caption = (FixedBandInfo.origin != null && FixedBandInfo.origin.multi) ? FixedBandInfo.commonCaption : calcMultiCaption(HitBand, FixedBandInfo.origin != null ? FixedBandInfo.origin.IsMulti : false);
                }
            }
            else
                if (HitColumn != null)
                {
                    ZennoDor.Modules.TripsSelector.AddNewColumn Form = new ZennoDor.Modules.TripsSelector.AddNewColumn(HitColumn.FieldName, ColumnsEditForm.IsDynamic(MainView));

                    ParentModule.RecreateFormExt(Form);
                    Form.Band = HitColumn.OwnerBand;
                    if (HitColumn.Tag is GridColumnTag)
                    {
                        DevPrmInfo DevPrmInfo = ((GridColumnTag)HitColumn.Tag).DevPrmInfo;
                        AGFixedColumnInfo FixedColumnInfo = ((GridColumnTag)HitColumn.Tag).FixedColumnInfo;
                        // Field names beginning with "Д" are edited by alias. All others are
                        // edited by the group name.
                        if (HitColumn.FieldName.StartsWith("Д"))
                        {
                            Form.UseAlias = true;
                            if (DevPrmInfo != null)
                                Form.ColumnName = DevPrmInfo.alias;
                        }   
                        else
                        {
                            Form.UseAlias = false;
                            if (DevPrmInfo != null)
                                Form.ColumnName = ((DevPrmsGroupInfo)DevPrmInfo).name;
                        }
                        if (FixedColumnInfo != null)
                            Form.ColumnVisible = FixedColumnInfo.visible;
                        // The dialog is prefilled only when the column carries a GridColumnTag.
                        // Untagged columns open with the dialog's defaults.
                        Form.ColumnWidth = HitColumn.Width;
                    }
                    Form.ShowDialog();

                    if (Form.IsOK)    
                    {
                        // Moves the column when another band was chosen. A null band from the
                        // dialog means a new band is created under the dialog's unique caption.
                        if (HitColumn.OwnerBand != Form.Band)
                        {
                            HitColumn.OwnerBand.Columns.Remove(HitColumn);
                            GridBand band = Form.Band;
                            if (band == null)
                                band = MainView.Bands.AddBand(Form.UniqueCaption);

                            band.Columns.Add(HitColumn);
                        }
                        // Index 0 adds no suffix. Any other selected index appends the matching
                        // arr_columnNameAdd entry to the chosen name.
                        HitColumn.FieldName = Form.ColumnName + (Form.SelectedIndex == 0 ? "" : arr_columnNameAdd[Form.SelectedIndex]);

                        string nameHelperForDevPrmName = Form.ColumnName;
                        // For dynamic columns, the leading "Д" and everything from "_МКРТ" onward
                        // are stripped, so the lookup below gets the bare parameter name.
                        if (Form.IsDynamic)
                        {
                            if (nameHelperForDevPrmName.StartsWith("Д"))
                                nameHelperForDevPrmName = nameHelperForDevPrmName.Substring(1);
                            if (nameHelperForDevPrmName.IndexOf("_МКРТ") != -1)
                                nameHelperForDevPrmName = nameHelperForDevPrmName.Remove(nameHelperForDevPrmName.IndexOf("_МКРТ"));
                        }

                        DevPrmsGroupInfo tempDevPrmInfo;
                        // Resolves the parameter description through the dynamic or static lookup,
                        // using the cleaned name and the selected index. It may return null, and
                        // then no width or alignment is copied.
                        DevPrmInfo edit = Form.IsDynamic
                            ? StaticCalc.dynPrmInfoByName(string.Empty, nameHelperForDevPrmName, Form.SelectedIndex, Stages, out tempDevPrmInfo)
                            : StaticCalc.stgPrmInfoByName(string.Empty, nameHelperForDevPrmName, Form.SelectedIndex, Stages, out tempDevPrmInfo);

                        // Only one of dynamicColumnName and columnName is set, depending on
                        // whether the grid is dynamic, and the other stays null.
                        AGFixedColumnInfo fixedColumnInfo = new AGFixedColumnInfo();
                            fixedColumnInfo.dynamicColumnName = Form.IsDynamic ? Form.ColumnName : null;
                            fixedColumnInfo.columnName = !Form.IsDynamic ? Form.ColumnName : null;
                            fixedColumnInfo.columnIndex = Form.SelectedIndex;
                            fixedColumnInfo.visible = Form.ColumnVisible;

                        if (edit != null)
                        {
                            fixedColumnInfo.columnWidth = edit.columnWidth;
                            // Explicit alignments map directly. DEFAULT is derived from the return
                            // type: strings are centered; integers, doubles and values whose
                            // format is wrapped in square brackets go to the near side; everything
                            // else goes to the far side.
                            switch (edit.hAlignment)
                            {
                                case HAlignment.DEFAULT:
                                    {
                                        switch ((edit.returnType == ReturnType.ST_STRING) ? HorzAlignment.Center : ((edit.returnType == ReturnType.ST_INTEGER || edit.returnType == ReturnType.ST_DOUBLE || (!string.IsNullOrEmpty(edit.format) && ((edit.format.First() == '[') && (edit.format.Last() == ']')))) ? HorzAlignment.Near : HorzAlignment.Far))
                                        {
                                            case HorzAlignment.Center: HitColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center; break;
                                            case HorzAlignment.Near: HitColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near; break;
                                            case HorzAlignment.Far: HitColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far; break;
                                        }
                                    }
                                    break;

                                case HAlignment.Left: HitColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near; break;
                                case HAlignment.Right: HitColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far; break;
                                case HAlignment.Center: HitColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center; break;
                            }
                        }

                        // DevExpress applies TextOptions only when UseTextOptions is set, so
                        // without this line the alignment chosen above would be ignored.
                        HitColumn.AppearanceCell.Options.UseTextOptions = true;

                        // Replaces the tag with the new parameter and fixed-column info.
                        // calcMultiCaption and the summary calculation read this tag later.
                        HitColumn.Tag = new GridColumnTag(edit, fixedColumnInfo);

                        HitColumn.Visible = Form.ColumnVisible;

                        // The edit form's binding list is reset before the grid refresh, so it
                        // reflects the changed column.
                        parameterEditFormControl.ResetDummyBindingList();

                        RefreshView();
                    }
                }
        }

        /// <summary>
        /// Removes the hit band together with its columns, or just the hit column. The columns are
        /// removed from the view first, then the band is detached from its parent band or from the
        /// root band collection.
        /// </summary>
        private void barButtonNewManualColumn_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (HitBand != null)
            {
                System.Collections.Generic.List<BandedGridColumn> Columns = GetColumnsFromBand(HitBand);
                foreach (BandedGridColumn Column in Columns)
                {
                    MainView.Columns.Remove(Column);
                }

                if (HitBand.ParentBand != null)
                    HitBand.ParentBand.Children.Remove(HitBand);
                else
                    MainView.Bands.Remove(HitBand);
            }
            else
                if (HitColumn != null)
                {
                    MainView.Columns.Remove(HitColumn);
                }
            // Runs even when nothing was hit, so the edit form list is always rebuilt.
            parameterEditFormControl.ResetDummyBindingList();
        }

        private void MainView_BandWidthChanged(object sender, BandEventArgs e)
        {
            // Remembers the width of the stages band only, so it can be reused later.
            if (e.Band == gridBandStages)
                stagesBandWidth = gridBandStages.Width;
        }
        #endregion

        /// <summary>
        /// Builds a band caption from its tagged columns. The first column without multi info
        /// supplies both forms. The first column with multi info overrides them, giving the multi
        /// caption as the short form and its own caption as the full form, and stops the scan. For
        /// example, a plain column "X" followed by a multi column "Y" under "M" returns "M" (short)
        /// or "Y" (full). If no caption is found, the result is an empty string.
        /// </summary>
        internal static string calcMultiCaption(GridBand Band, bool Full)
        {
            string st1 = null;
            string st2 = null;
            foreach (BandedGridColumn column in GetColumnsFromBand(Band).Where(x => x.Tag is GridColumnTag))
            {
                DevPrmInfo DevPrmInfo = ((GridColumnTag)column.Tag).DevPrmInfo;
                if (DevPrmInfo != null)
                {
                    if (DevPrmInfo.multiPrmInfo == null)
                    {
                        if (string.IsNullOrEmpty(st1))
                            st1 = st2 = ((DevPrmsGroupInfo)DevPrmInfo).caption;
                    }
                    else
                    {
                        st1 = DevPrmInfo.multiPrmInfo.caption;
                        st2 = ((DevPrmsGroupInfo)DevPrmInfo).caption;
                        break;
                    }
                }
            }
            return Full ? (string.IsNullOrEmpty(st2) ? "" : st2) : (string.IsNullOrEmpty(st1) ? "" : st1);
        }

        #region Edit_Form

        /// <summary>
        /// Detaches every edit form handler. Removing a handler that was never attached is a no-op
        /// in C#.
        /// </summary>
        public void ClearEditFormEvents()
        {
            parameterEditFormControl.VisibleChanged -= parameterEditFormControl_VisibleChanged;
            parameterEditFormControl.OnChangePresets -= parameterEditFormControl_OnChangePresets;
            parameterEditFormControl.OnSave -= parameterEditFormControl_OnSave;
            parameterEditFormControl.OnHighlight -= HighlightColumn;
            parameterEditFormControl.OnChangeColumn -= parameterEditFormControl_OnChangeColumn;
            parameterEditFormControl.OnNewPreset -= parameterEditFormControl_OnNewPreset;
            parameterEditFormControl.OnRenamePreset -= parameterEditFormControl_OnRenamePreset;
            parameterEditFormControl.OnLoadPreset -= parameterEditFormControl_OnLoadPreset;
            parameterEditFormControl.OnDeletePreset -= parameterEditFormControl_OnDeletePreset;
        }

        public void RefreshEditForm()
        {
            // CheckedChanged is detached while the check state is synced to the edit form's
            // visibility, so the assignment does not fire it. It is then invoked once explicitly,
            // whether or not the value changed.
            barCheckEditForm.CheckedChanged -= barCheckEditForm_CheckedChanged;
            barCheckEditForm.Checked = parameterEditFormControl.Visible;
            barCheckEditForm.CheckedChanged += barCheckEditForm_CheckedChanged;
            barCheckEditForm_CheckedChanged(barCheckEditForm, null);
        }

        private void calcedColumnDisplayText(object sender, CustomColumnDataEventArgs e)
        {
            // Used while printing: each unbound cell receives its display text from
            // GetCellDisplayText. The text is computed from a dummy custom-draw argument that
            // carries only the row handle and column.
            if (e.IsGetData)
                e.Value = GetCellDisplayText(MainView, new RowCellCustomDrawEventArgs(null, Rectangle.Empty, new AppearanceObject(), MainView.GetRowHandle(e.ListSourceRowIndex), e.Column, null, string.Empty), drawContext);
        }

        /// <summary>
        /// Builds the filter description shown in the printed header. It returns an empty string
        /// when filtering is off, when no parameter is chosen, or when the chosen mode has no
        /// values set.
        /// </summary>
        private string FilteredOnColsDataConditions()
        {
            var str = String.Empty;

            if (barCheckFilter.Checked)
            {
                LookUpEditItem parameterKindLookUpEditItem = FilteredNodeLookUpEdit.EditValue as LookUpEditItem;
                if (parameterKindLookUpEditItem != null)
                    if (rgFilterDataBy == FilterDataBy.Stage)
                    {
                        // Stage filtering is described only when an assignment is also chosen, as
                        // "(filtered: [parameter] - [assignment])".
                        LookUpEditItem assignmentLookUpEdit = AssignmentNodeLookUpEdit.EditValue as LookUpEditItem;
                        if (assignmentLookUpEdit != null)
                        {
                            str = string.Format("({0}: [{1}] - [{2}])", str_filtered, parameterKindLookUpEditItem.ToString(), assignmentLookUpEdit.ToString());
                        }
                    }
                    else
                        if (rgFilterDataBy != FilterDataBy.Stage)
                        {
                            // Range filtering needs at least one bound. Each bound that has a
                            // value is appended as its own bracketed part, and the text is closed
                            // with " )".
                            if (filterFrom.HasValue || filterTo.HasValue)
                            {
                                str = String.Format("{0} {1}", str_filtered, parameterKindLookUpEditItem.ToString());

                                if (filterFrom.HasValue)
                                    str = str + String.Format(" ({0}: {1})", str_from, filterFrom);

                                if (filterTo.HasValue)
                                    str = str + String.Format(" ({0}: {1})", str_to, filterTo);

                                str += " )";
                            }
                        }

            }
            // When hidden columns are not shown, the hidden-state marker text is removed from the
            // description.
            if (!showInvisibleColumns)
                str = (str).Replace(str_offStateHidden, "");
            return str;
        }

        private void MainView_CustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
        {
            // Works only in the Finalize pass. Start and per-row calls return at once, and the
            // value is taken straight from the stage arrays instead.
            if (e.SummaryProcess != CustomSummaryProcess.Finalize)
                return;
            if (CurrentStages == null)
                return;

            BandedGridView view = sender as BandedGridView;
            if (view == null)
                return;

            StatusStage[] statuses = sgrClcTrips.DataSource as StatusStage[];
            if (statuses == null || statuses.Length == 0)
                return;

            GridSummaryItem summaryItem = e.Item as GridSummaryItem;
            if (summaryItem == null)
                return;

            BandedGridColumn column = view.Columns[summaryItem.FieldName];
            if (column == null)
                return;

            DevPrmInfo devPrmInfo = column.Tag is GridColumnTag ? ((GridColumnTag)column.Tag).DevPrmInfo : null;
            // creationIndex selects the column's value array in CurrentStages.stage. Out-of-range
            // indexes leave the summary empty.
            if (devPrmInfo == null || devPrmInfo.creationIndex < 0 || devPrmInfo.creationIndex >= CurrentStages.stage.Length)
                return;

            int typeIndex = (int)devPrmInfo.returnType;
            // Arithm parameters are summed in a type that can differ from their stored return
            // type, so the type index is remapped before it selects array operations.
            if (devPrmInfo.addValueType == AddValueType.Arithm)
                typeIndex = (int)DevPrmInfo.arithmReturnTypes[typeIndex];

            Array values = CurrentStages.stage[devPrmInfo.creationIndex];
            // If the stored array's element type does not match the expected type, the column gets
            // no summary rather than a misread value.
            if (values.GetType().GetElementType() != DevPrmInfo.returnTypes[typeIndex])
                return;

            // A group summary restricts work to the group row's GroupIndex. A total summary passes
            // -1, which means all rows.
            int groupIndex = e.IsGroupSummary ? ((StatusStage)MainView.GetRow(e.GroupRowHandle)).GroupIndex : -1;
            int lastIndex = values.Length - 1;
            object value = null;
            int index = -1;

            // First and Last take the value at the absIndex of the first or last status row,
            // within the group when one is given. Arithm always sums. None falls back to the
            // column's totalValueType.
            switch (devPrmInfo.addValueType)
            {
                case AddValueType.First:
                    index = groupIndex < 0 ? 0 : Array.FindIndex(statuses, x => x.GroupIndex == groupIndex);
                    if (index >= 0)
                        value = ArrayOperations.ValueAt[typeIndex](values, statuses[index].absIndex);
                    break;
                case AddValueType.Last:
                    index = groupIndex < 0 ? statuses.Length - 1 : Array.FindLastIndex(statuses, x => x.GroupIndex == groupIndex);
                    if (index >= 0)
                        value = ArrayOperations.ValueAt[typeIndex](values, statuses[index].absIndex);
                    break;
                case AddValueType.Arithm:
                    value = ArrayOperations.Sum[typeIndex](values, 0, lastIndex, statuses, groupIndex);
                    break;
                case AddValueType.None:
                    switch (devPrmInfo.totalValueType)
                    {
                        case TotalValueType.Sum:
                            value = ArrayOperations.Sum[typeIndex](values, 0, lastIndex, statuses, groupIndex);
                            break;
                        case TotalValueType.Min:
                            value = ArrayOperations.Min[typeIndex](values, 0, lastIndex, statuses, groupIndex, null, null, DeviceParameterKind.Other);
                            break;
                        case TotalValueType.Max:
                            value = ArrayOperations.Max[typeIndex](values, 0, lastIndex, statuses, groupIndex, null, null, DeviceParameterKind.Other);
                            break;
                        case TotalValueType.Average:
                            value = ArrayOperations.Average[typeIndex](values, 0, lastIndex, statuses, groupIndex);
                            break;
                        case TotalValueType.First:
                            index = groupIndex < 0 ? 0 : Array.FindIndex(statuses, x => x.GroupIndex == groupIndex);
                            if (index >= 0)
                                value = ArrayOperations.ValueAt[typeIndex](values, statuses[index].absIndex);
                            break;
                        case TotalValueType.Last:
                            index = groupIndex < 0 ? statuses.Length - 1 : Array.FindLastIndex(statuses, x => x.GroupIndex == groupIndex);
                            if (index >= 0)
                                value = ArrayOperations.ValueAt[typeIndex](values, statuses[index].absIndex);
                            break;
                    }
                    break;
            }

            // Switch parameters are wrapped with on and off counts taken from the arrays at
            // creationIndex+2 and +5, at the chosen row's absIndex. Only First and Last set index,
            // so sums, averages, minimums and maximums get zero counts.
            if (value != null && devPrmInfo.type == DeviceParameterType.Switch)
            {
                if (index >= 0)
                {
                    int[] onCounts = CurrentStages.stage[devPrmInfo.creationIndex + 2] as int[];
                    int[] offCounts = CurrentStages.stage[devPrmInfo.creationIndex + 5] as int[];
                    int absIndex = statuses[index].absIndex;
                    value = new SwitchPrm(value, onCounts[absIndex], offCounts[absIndex]);
                }
                else
                    value = new SwitchPrm(value, 0, 0);
            }

            // The raw value is stored first, and FormatSummary then formats it for the column's
            // parameter.
            e.TotalValue = value;
            FormatSummary(devPrmInfo, e, summaryFlags, drawContext);
        }

        #endregion

        #region Filter

        private void barCheckShowHidden_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarCheckItem item = (BarCheckItem)sender;
            // Toggling hidden columns re-runs the filter, so the view matches the new setting.
            showInvisibleColumns = item.Checked;
            FilterView(Stages, true, default(GarraTix.PositionType), false);
        }

        private void FilteredNodeLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Stores the chosen filter parameter's name and add-value type, then re-filters.
            DevPrmInfo devPrmInfo = (DevPrmInfo)((LookUpEditItem)((LookUpEdit)sender).EditValue).Value;
            filterParameterName = ((DevPrmsGroupInfo)devPrmInfo).name;
            filterAddValueType = devPrmInfo.addValueType;
            FilterView(Stages, true, default(GarraTix.PositionType), false);
            // The bool lookup's data source is cleared and reassigned, so the editor picks up the
            // list again, including any changed captions.
            repositoryFilterBoolLookUp.DataSource = null;
            repositoryFilterBoolLookUp.DataSource = FilterBoolLookUp;
        }

        /// <summary>
        /// Shows only the filter editors that fit the parameter. Null hides them all. The default
        /// return type shows the assignment lookup and renames entries 1 and 2 of FilterBoolLookUp
        /// after the first off and on status descriptions. Any other type shows the From and To
        /// range editors.
        /// </summary>
        private void SetFilterItemsVisibility(DevPrmInfo devPrmInfo)
        {
            if (devPrmInfo == null)
            {
                FromSpnEdit.Visibility = BarItemVisibility.Never;
                ToSpnEdit.Visibility = BarItemVisibility.Never;
                AssignmentNodeLookUpEdit.Visibility = BarItemVisibility.Never;
                return;
            }

            if (devPrmInfo.returnType == default(ReturnType))
            {
                if (devPrmInfo.offStatusInfo != null && devPrmInfo.offStatusInfo.Any())
                    FilterBoolLookUp[1].Caption = devPrmInfo.offStatusInfo[0].description;
                if (devPrmInfo.onStatusesInfo != null && devPrmInfo.onStatusesInfo.Any())
                    FilterBoolLookUp[2].Caption = devPrmInfo.onStatusesInfo[0].description;

                FromSpnEdit.Visibility = BarItemVisibility.Never;
                ToSpnEdit.Visibility = BarItemVisibility.Never;
                AssignmentNodeLookUpEdit.Visibility = BarItemVisibility.Always;
                return;
            }

            FromSpnEdit.Visibility = BarItemVisibility.Always;
            ToSpnEdit.Visibility = BarItemVisibility.Always;
            AssignmentNodeLookUpEdit.Visibility = BarItemVisibility.Never;
        }

        private void barCheckFilter_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarCheckItem item = (BarCheckItem)sender;
            // The filter submenu is enabled and disabled together with the filter flag.
            barSubItemFilter.Enabled = filterEnabled = item.Checked;
            FilterView(Stages, true, default(GarraTix.PositionType), false);
        }

        private void ToSpnEdit_EditValueChanged(object sender, EventArgs e)
        {
            SpinEdit spinEdit = (SpinEdit)sender;
            // A cleared spin edit removes the upper bound. Otherwise the value is converted to
            // double before re-filtering.
            if (spinEdit.EditValue != null)
                filterTo = Convert.ToDouble(spinEdit.EditValue);
            else
                filterTo = null;
            FilterView(Stages, true, default(GarraTix.PositionType), false);
        }

        private void FromSpnEdit_EditValueChanged(object sender, EventArgs e)
        {
            SpinEdit spinEdit = (SpinEdit)sender;
            // Same as the upper bound, but for the lower bound of the range.
            if (spinEdit.EditValue != null)
                filterFrom = Convert.ToDouble(spinEdit.EditValue);
            else
                filterFrom = null;
            FilterView(Stages, true, default(GarraTix.PositionType), false);
        }

        private void FilterBoolLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            LookUpEdit lookUpEdit = (LookUpEdit)sender;
            if (lookUpEdit.EditValue != null)
            {
                LookUpEditItem item = lookUpEdit.EditValue as LookUpEditItem;
                // A non-item value leaves filterBoolValue unchanged. Only a null edit value clears
                // it.
                if (item != null)
                    filterBoolValue = (double?)item.Value;
            }
            else
                filterBoolValue = null;
            FilterView(Stages, true, default(GarraTix.PositionType), false);
        }

        private void SubscribeBarButtons()
        {
            // Attaches the ten numbered bar buttons to their click handlers. Calling this more
            // than once would attach each handler again.
            barButtonItem1.ItemClick += barButtonItem1_ItemClick;
            barButtonItem2.ItemClick += barButtonItem2_ItemClick;
            barButtonItem3.ItemClick += barButtonItem3_ItemClick;
            barButtonItem4.ItemClick += barButtonItem4_ItemClick;
            barButtonItem5.ItemClick += barButtonItem5_ItemClick;
            barButtonItem6.ItemClick += barButtonItem6_ItemClick;
            barButtonItem7.ItemClick += barButtonItem7_ItemClick;
            barButtonItem8.ItemClick += barButtonItem8_ItemClick;
            barButtonItem9.ItemClick += barButtonItem9_ItemClick;
            barButtonItem10.ItemClick += barButtonItem10_ItemClick;
        }

        #endregion

        #region Print

        /// <summary>
        /// Prints the grid. While printing, the visible columns are switched to unbound Object
        /// columns, and calcedColumnDisplayText and parameterEditForm_CustomColumnDisplayText
        /// supply formatted text for them. Afterwards both handlers are detached and the saved
        /// column types are restored.
        /// </summary>
        private void PrintGrid(GarraTix.Extension Globals)
        {
            if (CurrentStages == null || CurrentStages.stage == null)
                return;

            this.MainView.CustomUnboundColumnData += calcedColumnDisplayText;

            this.MainView.CustomColumnDisplayText += parameterEditForm_CustomColumnDisplayText;

            // Only visible columns are recorded, so the restore loop touches exactly the columns
            // that were changed.
            Dictionary<GridColumn, UnboundColumnType> previousUnboundTypes = new Dictionary<GridColumn, UnboundColumnType>();
            foreach (GridColumn GridColumn in this.MainView.Columns)
            {
                if (MainView.VisibleColumns.Contains(GridColumn))
                {
                    previousUnboundTypes[GridColumn] = GridColumn.UnboundType;
                    GridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
                }
            }

            PrintingSystem ps = new PrintingSystem();
            // Scales the document to fit one page in width.
            ps.Document.AutoFitToPagesWidth = 1;

            PrintableComponentLink link1 = new PrintableComponentLink(ps);
            link1.Component = sgrClcTrips;

            PrintableComponentLink link = link1;

            // Page settings saved by an earlier print are restored. If none exist, or restoring
            // fails, the default setup is used instead.
            if (LoadSettings != null)
            {
                try
                {
                    using (MemoryStream ms = new MemoryStream(LoadSettings))
                        ps.ExportOptions.RestoreFromStream(ms);
                }
                catch
                {
                    defPageSetup(link);
                }
            }
            else
                defPageSetup(link);

            link.CreateMarginalHeaderArea += new CreateAreaEventHandler(header_CreateMarginalHeaderArea);
            link.CreateMarginalFooterArea += new CreateAreaEventHandler(footer_CreateMarginalFooterArea);
            link.CreateDocument();

            try
            {
                // The preview receives the current user name and time, in general date format.
                var str = string.Format("{0} {1:g}", Environment.UserName, DateTime.Now);
                PrintingHelper.ShowPreview(link, Globals, str, this);
                using (MemoryStream ms = new MemoryStream())
                {
                    // After the preview, the page settings are saved back to LoadSettings for the
                    // next print.
                    ps.ExportOptions.SaveToStream(ms);
                    LoadSettings = ms.ToArray();
                }
            }
            catch (Exception)
            {
            }
            this.MainView.CustomColumnDisplayText -= parameterEditForm_CustomColumnDisplayText;
            this.MainView.CustomUnboundColumnData -= calcedColumnDisplayText;
            foreach (KeyValuePair<GridColumn, UnboundColumnType> pair in previousUnboundTypes)
                pair.Key.UnboundType = pair.Value;
        }

        /// <summary>
        /// The default page is landscape A4 with margins of 5 left, 5 right, 95 top and 40 bottom.
        /// The larger top margin leaves room for the header drawn in
        /// header_CreateMarginalHeaderArea.
        /// </summary>
        private static void defPageSetup(LinkBase link)
        {
            link.Landscape = true;
            link.Margins = new System.Drawing.Printing.Margins(5, 5, 95, 40);
            link.PaperKind = System.Drawing.Printing.PaperKind.A4;
        }

        private void header_CreateMarginalHeaderArea(object sender, CreateAreaEventArgs e)
        {
            // When the selected item's Id is an empty Guid, no header is drawn.
            selectedStageGUID = ParentModule.SelectedItem.Id;
            if (Guid.Empty.Equals(selectedStageGUID))
                return;
            string deviceName = ParentModule.GetDeviceName(selectedStageGUID);

            string nodeName = null;
            SwitchTreeListNode node = barEditDevice.EditValue as SwitchTreeListNode;
            if (node != null)
                nodeName = node.Caption;

            // The title joins the node caption, the current time and the device name, separated by
            // spaces. A missing node gives an empty first part.
            string tripname = string.Concat(new object[] { nodeName, " ", DateTime.Now, " ", deviceName });
            PrintableComponentLink link = sender as PrintableComponentLink;
            if (link != null)
                CellsMarginalHeaderHelper.CreateMarginalVariableAreaHeader(link, e, tripname, FilteredOnColsDataConditions());
        }

        private void footer_CreateMarginalFooterArea(object sender, CreateAreaEventArgs e)
        {
            PrintableComponentLink link = sender as PrintableComponentLink;
            if (link != null)
                CellsMarginalHeaderHelper.CreateMarginalFooterArea(link, e, string.Concat(strPage, " {0} ", strOf, " {1}"));
        }

        #endregion

        private void StartCalculation()
        {
            if (CurrentStages == null || CurrentStages.stage == null)
                return;

            // Installs the cell text provider before the worker starts. Any running calculation
            // thread is aborted and replaced, so only one calculation runs at a time.
            GridCellText.Provider = new Func<object, RowCellCustomDrawEventArgs, IDisposable, string>(GetCellDisplayText);
            if (calcThread != null)
                calcThread.Abort();
            calcThread = new Thread(new ThreadStart(CalculateStagesThread));
            calcThread.Start();
        }
    }
}
