/*
 * Edits a list of trip sharers in a main grid view and, for the focused sharer, shows one detail
 * grid chosen by the sharer's type, bound through itemsBindingSource to that sharer's item list.
 * InitGridControls maps each sharer type to its detail grid; InitEdits and InitBoolParams fill the
 * lookup and combo editors from locale month and day names and from device parameter info. Focus
 * changes, type changes, new rows and the Up, Down and Delete buttons all end in
 * ShowTripSharerItems, which shows one grid and hides and unbinds the rest. typesSelected records
 * which detail types have already received common-field data, and isTypeTrigger with actedType
 * carry a type picked on an empty row over to the next new row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using GarraTix;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace ZennoDor.Modules.TripsSelector
{
    public partial class TripsSelectorGrpIndOptSheetControl : UserControl
    {
        /// <summary>
        /// Builds the type-to-grid map that ShowTripSharerItems uses; a type left out of this map
        /// shows no detail grid at all.
        /// </summary>
        private void InitGridControls()
        {
            gridControls.Add(TripSharerType.ByDateTime, byDateTimeGridControl);
            gridControls.Add(TripSharerType.ByDayOfYear, byDayOfYearGridControl);
            gridControls.Add(TripSharerType.ByDayOfMonth, byDayOfMonthGridControl);
            gridControls.Add(TripSharerType.ByDayOfWeek, byDayOfWeekGridControl);
            gridControls.Add(TripSharerType.ByTimeOfDay, byTimeOfDayGridControl);
            gridControls.Add(TripSharerType.ByCondition, byConditionGridControl);
            // ByCondition, ByChangeNoYes, ByChangeStatus and ByImplements all map to the same
            // control, so switching between them keeps that grid visible, because
            // ShowTripSharerItems compares grids by reference.
            gridControls.Add(TripSharerType.ByChangeNoYes, byConditionGridControl);
            gridControls.Add(TripSharerType.ByChangeStatus, byConditionGridControl);
            gridControls.Add(TripSharerType.ByGeoFence, byGeoFenceGridControl);
            gridControls.Add(TripSharerType.ByAreas, byAreasGridControl);
            gridControls.Add(TripSharerType.ByImplements, byConditionGridControl);
        }
        /// <summary>
        /// Binds every lookup editor to its item array and sets DropDownRows to the array length,
        /// so the whole list opens without scrolling, except the device parameter list, which is
        /// capped below.
        /// </summary>
        private void InitEdits()
        {
            repositoryTypeItemLookUpEdit.DataSource = repositoryTypeGridColumnItems;
            repositoryTypeItemLookUpEdit.DropDownRows = repositoryTypeGridColumnItems.Length;

            // All eight join lookups share one item array and one row count.
            repositoryJoinToLookUpEdit1.DataSource = repositoryJoinToLookUpEdit2.DataSource = repositoryJoinToLookUpEdit3.DataSource = repositoryJoinToLookUpEdit4.DataSource = repositoryJoinToLookUpEdit5.DataSource = repositoryJoinToLookUpEdit6.DataSource = repositoryJoinToLookUpEdit7.DataSource = repositoryJoinToLookUpEdit8.DataSource = repositoryJoinToGridColumnItems;
            repositoryJoinToLookUpEdit1.DropDownRows = repositoryJoinToLookUpEdit2.DropDownRows = repositoryJoinToLookUpEdit3.DropDownRows = repositoryJoinToLookUpEdit4.DropDownRows = repositoryJoinToLookUpEdit5.DropDownRows = repositoryJoinToLookUpEdit6.DropDownRows = repositoryJoinToLookUpEdit7.DropDownRows = repositoryJoinToLookUpEdit8.DropDownRows = repositoryJoinToGridColumnItems.Length;

            // The month and day-of-week editors are filled only when culture info is available;
            // otherwise they keep no data source.
            if (DateTimeFormatInfo.CurrentInfo != null)
            {
                var monthItems = new LookUpEditItem[12];
                // GetMonthName takes a 1-based month, so tag runs 1 to 12 while i indexes the
                // array; i = 0 gives tag 1 and the first month's name.
                for (int i = 0, tag = 1; i < 12; i++, tag++)
                { monthItems[i] = new LookUpEditItem(tag, DateTimeFormatInfo.CurrentInfo.GetMonthName(tag)); }

                repositoryMonthLookUpEdit.DataSource = repositoryMonthColumnLookUpEdit.DataSource = monthItems;
                repositoryMonthLookUpEdit.DropDownRows = repositoryMonthColumnLookUpEdit.DropDownRows = monthItems.Length;

                // 1 2 3 4 5 6 7 << идут по порядку
                var firstDayOfWeek = (int)DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek;
                var dayOfWeekItems = new LookUpEditItem[7];
                for (var i = 0; i < 7; i++)
                { 
                    // Rotates the week to start at the culture's first day while keeping the
                    // DayOfWeek value; with Monday (1) first, i = 0 gives Monday and i = 6 gives
                    // (6 + 1) % 7 = 0, Sunday.
                    var dayOfWeek = (DayOfWeek)((i + firstDayOfWeek) % 7);
                    dayOfWeekItems[i] = new LookUpEditItem(dayOfWeek, DateTimeFormatInfo.CurrentInfo.GetDayName(dayOfWeek)); 
                }
              
                repositoryDayOfWeekItemLookUpEdit.DataSource = repositoryDayOfWeekColumnLookUpEdit.DataSource = dayOfWeekItems;
                repositoryDayOfWeekItemLookUpEdit.DropDownRows = repositoryDayOfWeekColumnLookUpEdit.DropDownRows = dayOfWeekItems.Length;
            }

            repositoryConditionLookUpEdit.DataSource = operatorLookUpEditItems;
            repositoryConditionLookUpEdit.DropDownRows = operatorLookUpEditItems.Length;

            repositoryGeoFenceCondLookUpEdit.DataSource = repositoryGFCondGridColumnItems;
            repositoryGeoFenceCondLookUpEdit.DropDownRows = repositoryGFCondGridColumnItems.Length;
            repositoryAreasCondLookUpEdit.DataSource = repositoryGFCondGridColumnItems;
            repositoryAreasCondLookUpEdit.DropDownRows = repositoryGFCondGridColumnItems.Length;
            const int maxDropDownRows = 20;
            // A null result from GetDevPrmsLookUpItems becomes an empty array; each item is
            // wrapped in a GFTypeItem for the parameter column.
            var devPrmsColumnItems = (parentAGForm.CurrentModule.GetDevPrmsLookUpItems() ?? new LookUpEditItem[0]).Select(columnItem => new GFTypeItem(columnItem)).ToArray();
            repositoryGFParamGridColumnItem.DataSource = devPrmsColumnItems;
            // Caps the drop-down height at 20 rows: 35 parameters show 20 rows, 8 parameters show
            // 8.
            repositoryGFParamGridColumnItem.DropDownRows = devPrmsColumnItems.Length < maxDropDownRows ? devPrmsColumnItems.Length : maxDropDownRows;
        }
        /// <summary>
        /// Collects parameter names for the condition combos; if no group infos are returned, it
        /// exits and every combo stays empty. SortedSet removes duplicates and keeps the names in
        /// order.
        /// </summary>
        private void InitBoolParams()
        {
            var dpgInfos = ProgramCustomization.TryGetDevPrmsGroupInfos(parentAGForm, currentModule, DevPrmsType.ByCondition, ImagesSize.Small);
            if (dpgInfos == null) return;
            
            var dpNames = new SortedSet<string>();
            var imageDPNames = new SortedSet<string>();
            foreach (var dpgInfo in dpgInfos.SelectMany(pair => pair.Value))
            {
                var dpInfo = dpgInfo as DevPrmInfo;
                // Entries that are not a DevPrmInfo are treated as groups, and only their Boolean
                // members are taken; a single parameter is taken when its return type passes
                // IsDataRetTypeAndNotJoin.
                if (dpInfo == null)
                { // группа
                    foreach (var prm in dpgInfo.devPrmInfoArray.Where(prmInfo => prmInfo.returnType == ReturnType.Boolean))
                    {
                        dpNames.Add(prm.name);
                        if (prm.HasImage)
                        { imageDPNames.Add(prm.name); }
                    }
                    continue;
                }
                if (!IsDataRetTypeAndNotJoin(dpInfo.returnType)) continue;
                dpNames.Add(dpInfo.name);
                if (dpInfo.HasImage)
                { imageDPNames.Add(dpInfo.name); }
            }
            repositoryParamsComboBox.Items.AddRange(dpNames);
            // Only names whose parameter has an image reach the image combo, which
            // ShowTripSharerItems uses for ByChangeStatus and ByImplements.
            repositoryImageParamsComboBox.Items.AddRange(imageDPNames);
            // The full name set, not the image subset, feeds the fourteen column combos.
            FillBoolParamsDataSource(dpNames);
        }
        /// <summary>
        /// True for exactly eight scalar return types; any other return type, including ones not
        /// listed, gives false.
        /// </summary>
        private static bool IsDataRetTypeAndNotJoin(ReturnType pRetType)
        {
            return pRetType == ReturnType.Boolean || pRetType == ReturnType.Byte || pRetType == ReturnType.Int32 || pRetType == ReturnType.Int64 || pRetType == ReturnType.Single || pRetType == ReturnType.Double || pRetType == ReturnType.String || pRetType == ReturnType.DateTime;
        }
        private void FillBoolParamsDataSource(ICollection source)
        {
            repositoryHaveDevPrmGridColumnItem.Items.AddRange(source);
            repositoryHaveAfterGridColumnItem.Items.AddRange(source);
            repositoryHaveBeforeGridColumnItem.Items.AddRange(source);
            repositoryEventIDGridColumnItem.Items.AddRange(source);
            repositoryArchivedGridColumnItem.Items.AddRange(source);
            repositoryArchUploadedGridColumnItem.Items.AddRange(source);
            repositoryCheckedGridColumnItem.Items.AddRange(source);
            repositoryValidatedGridColumnItem.Items.AddRange(source);
            repositoryExportedGridColumnItem.Items.AddRange(source);
            repositoryUploadedGridColumnItem.Items.AddRange(source);
            repositorySentGridColumnItem.Items.AddRange(source);
            repositoryArchSentGridColumnItem.Items.AddRange(source);
            repositoryAccPassedGridColumnItem.Items.AddRange(source);
            repositoryDuplicateGridColumnItem.Items.AddRange(source);
        }
        /// <summary>
        /// The sender's parent is cast to GridControl to reach its main view. Up and Down reorder
        /// through MoveFocusedRow, Delete falls through to the removal below, and any other button
        /// is ignored.
        /// </summary>
        private void repositoryBoolsButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var gridView = (GridView)((GridControl)((ButtonEdit)sender).Parent).MainView;
            switch (e.Button.Kind)
            {
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Up:
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Down:
                    MoveFocusedRow(gridView, e.Button.Kind);
                    return;
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Delete:
                    break;
                default:
                    return;
            }

            var currentrowHandle = gridView.FocusedRowHandle;
            gridView.DeleteRow(currentrowHandle);
            // Deleting the last row leaves the handle past the end: with 3 rows and focus on 2,
            // RowCount becomes 2 and focus moves to 1. If no rows remain, this sets -1.
            if (currentrowHandle >= gridView.RowCount)
                gridView.FocusedRowHandle = gridView.RowCount - 1;
            gridView.SelectRow(gridView.FocusedRowHandle);
            EnableBoolsGridViewButtons(gridView);
            // The detail grid is refreshed only when the clicked grid is the main sharer list.
            if (gridView == selectedGridView)
            { ShowTripSharerItems((TripSharer)gridView.GetFocusedRow()); }
        }
        /// <summary>
        /// The Ellipsis button edits a copy, newCond, of the focused row's cond in a dialog.
        /// CloseEditor runs first so a pending cell edit is committed, and the copy is written back
        /// only when the dialog sets isCondEdited.
        /// </summary>
        private void repositoryConditionButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var buttonKind = e.Button.Kind;
            if (buttonKind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
            {
                var gridView = (GridView)((GridControl)((ButtonEdit)sender).Parent).MainView;
                var condition = (CustomTripSharer)gridView.GetFocusedRow();
                if (condition == null) return;
                var isEditing = gridView.IsEditing;
                gridView.CloseEditor();
                // The template is chosen by indexing arr_TripSharer with the integer value of the
                // sharer type.
                var newCond = new CustomCondition(Program.MainAGForm.Fields.arr_TripSharer[(int)condition.TypeOfSharer]);

                MultiFieldsRealization.PopulateCustomFields(newCond, condition.cond, Program.MainAGForm);
                var ccForm = new ConstructorEditCaptionForm() { Owner = ParentForm, cond = newCond };
                FormManager.CenterFormToParent(ccForm);
                DialogResult dialogResult = ccForm.ShowDialog(this);
                if (ccForm.isCondEdited) { condition.cond = FormManager.TransferFields(newCond); }
            }
        }
        /// <summary>
        /// Reorders the underlying IList, not the view, so it does nothing unless the grid is bound
        /// to a BindingSource over an IList, and it takes the row handle as the list index. Bounds
        /// rely on EnableBoolsGridViewButtons: Up is disabled on the first row and Down on the
        /// last. Example: Up on row 2 removes index 2, inserts at 1 and focuses 1.
        /// </summary>
        private void MoveFocusedRow(ColumnView gridView, DevExpress.XtraEditors.Controls.ButtonPredefines ButtonKind)
        {
            var bindingSource = gridView.DataSource as BindingSource;
            if (bindingSource == null) return;
            var gvList = bindingSource.DataSource as IList;
            if (gvList == null) return;
            int currentRowHandle = gridView.FocusedRowHandle;
            // The handler is detached so the focus changes made during the move do not call
            // ShowTripSharerItems; it is attached again at the end.
            gridView.FocusedRowChanged -= new FocusedRowChangedEventHandler(gridView_FocusedRowChanged);
            var currentitem = gvList[currentRowHandle];
            gvList.RemoveAt(currentRowHandle);
            if (ButtonKind == DevExpress.XtraEditors.Controls.ButtonPredefines.Up)
                currentRowHandle--;
            else currentRowHandle++;
            gvList.Insert(currentRowHandle, currentitem);
            gridView.GridControl.RefreshDataSource();
            gridView.FocusedRowHandle = currentRowHandle;
            gridView.ClearSelection();
            gridView.SelectRow(gridView.FocusedRowHandle);

            gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(gridView_FocusedRowChanged);
            EnableBoolsGridViewButtons(gridView);
        }
        /// <summary>
        /// Keeps the move buttons in step with the new focus and, for the main list only, rebinds
        /// the detail grid to the newly focused sharer.
        /// </summary>
        private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            var gridView = (GridView)sender;
            EnableBoolsGridViewButtons(gridView);
            if (gridView == selectedGridView)
            { ShowTripSharerItems((TripSharer)gridView.GetFocusedRow()); }
        }
        /// <summary>
        /// Button 1 (Up) is enabled only below the first row and button 2 (Down) only above the
        /// last row, which keeps MoveFocusedRow's index inside the list. A negative handle, meaning
        /// no data row is focused, disables both. The repository item is shared by the whole
        /// column, so the state follows the focused row.
        /// </summary>
        private static void EnableBoolsGridViewButtons(ColumnView gridView)
        {
            var currRowInd = gridView.FocusedRowHandle;
            var repositoryEdit = (RepositoryItemButtonEdit)gridView.Columns[GridColumnPelriMex.Bools].ColumnEdit;
            var editorButtons = repositoryEdit.Buttons;
            if (currRowInd >= 0)
            {
                editorButtons[1].Enabled = (currRowInd > 0);
                editorButtons[2].Enabled = (currRowInd < gridView.RowCount - 1);
            }
            else
            {
                editorButtons[1].Enabled = false;
                editorButtons[2].Enabled = false;
            }
        }
        /// <summary>
        /// A null sharer, or a type missing from gridControls, clears itemsBindingSource and leaves
        /// every detail grid hidden. The column setup is applied whenever the sharer is not null,
        /// even without a grid.
        /// </summary>
        private void ShowTripSharerItems(TripSharer tripSharer)
        {
            GridControl gridControl = null;
            if (tripSharer != null)
            {
                gridControls.TryGetValue(tripSharer.TypeOfSharer, out gridControl);
                // ByChangeStatus and ByImplements use the image parameter combo and hide Before
                // and After; ByImplements also hides Join.
                var isStatusOrImplements = tripSharer.TypeOfSharer == TripSharerType.ByChangeStatus | tripSharer.TypeOfSharer == TripSharerType.ByImplements;
                colParamName.ColumnEdit = isStatusOrImplements ? repositoryImageParamsComboBox : repositoryParamsComboBox;
                colJoin.Visible = !(tripSharer.TypeOfSharer == TripSharerType.ByImplements);
                colBefore.Visible = !isStatusOrImplements;
                colAfter.Visible = !isStatusOrImplements;
            }
            if (gridControl != null)
            {
                // EnsureItems runs before tripSharer.Items is bound, so the grid gets the sharer's
                // current list.
                tripSharer.EnsureItems();
                itemsBindingSource.DataSource = tripSharer.Items;
                gridControl.DataSource = itemsBindingSource;
                UpdateNewBoolsAndDSGridControl((GridView)gridControl.MainView, tripSharer.TypeOfSharer);
                EnableBoolsGridViewButtons((GridView)gridControl.MainView);
                gridControl.Visible = true;
            }
            else
            { itemsBindingSource.DataSource = null; }

            // Every other grid is hidden and unbound so that only one grid holds
            // itemsBindingSource at a time.
            foreach (var pair in gridControls.Where(pair => pair.Value != gridControl))
            {
                pair.Value.Visible = false;
                pair.Value.DataSource = null;
            }
        }
        // обновление типа
        void repositoryTypeLookUpEdit_Changing(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Changing fires before the new type is stored, so e.Cancel keeps the old one. With no
            // focused row, the chosen type is saved in actedType and isTypeTrigger for
            // InitNewCondition to apply to the row created next.
            var gridView = (GridView)((GridControl)((LookUpEdit)sender).Parent).MainView;
            var condition = (TripSharer)gridView.GetFocusedRow();
            if (condition == null) 
            {
                isTypeTrigger = true;
                actedType = (TripSharerType)e.NewValue;
                return;
            }
            // Confirmation is asked only when the sharer already has items and
            // TripSharer.IsJoiningType returns true for the old and new types; answering Cancel
            // keeps the old type.
            if (condition.GetItemsCount() > 0)
            {
                if (TripSharer.IsJoiningType(condition.TypeOfSharer, (TripSharerType)e.NewValue))
                {
                    if (MessageBox.Show(str_ChangeTypeQuestion, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    { e.Cancel = true; return; }
                }
            }
            condition.TypeOfSharer = (TripSharerType)e.NewValue;
            condition.EnsureItems();
            // Default settings are offered only if the items are still empty after switching
            // types.
            if (condition.GetItemsCount() == 0)
            {
                if (MessageBox.Show(str_SetDefaultSettingsQuestion, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                { condition.SetDefaultValue(TripSharer.IsImplementType(condition.TypeOfSharer, module)); }
            }
            gridView.RefreshRow(gridView.FocusedRowHandle);
            // The detail grid is rebuilt from selectedGridView's focused row, not from this
            // editor's grid.
            ShowTripSharerItems((TripSharer)selectedGridView.GetFocusedRow());
        }
        private void gridView_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            TripSharer condition = (TripSharer)((GridView)sender).GetRow(e.RowHandle);
            InitNewCondition(condition);
        }
        /// <summary>
        /// A new sharer starts as ByTimeOfDay with hour 75 and the least used palette color. A type
        /// saved by the type editor then replaces that default, and the flag is cleared so it is
        /// used once only.
        /// </summary>
        private void InitNewCondition(TripSharer condition)
        {
            condition.TypeOfSharer = TripSharerType.ByTimeOfDay;
            condition.hour = 75;
            condition.Color = FindNextColour();
            if (isTypeTrigger)
            {
                condition.TypeOfSharer = actedType;
                isTypeTrigger = false;
            }
            condition.EnsureItems();
            if (MessageBox.Show(str_SetDefaultSettingsQuestion, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            { condition.SetDefaultValue(TripSharer.IsImplementType(condition.TypeOfSharer, module)); }
            ShowTripSharerItems((TripSharer)selectedGridView.GetFocusedRow());
        }

        /// <summary>
        /// Handles new rows in the detail grids. New geo-fence items get module defaults;
        /// date-time, time-of-day and areas items then copy Inverse from the list's first item, so
        /// the list keeps one shared Inverse value.
        /// </summary>
        private void gridView_InitNewRow1(object sender, InitNewRowEventArgs e)
        {
            var view = (GridView)sender;
            TripSharerItem newGFPRed = (TripSharerItem)view.GetRow(e.RowHandle);

            if (newGFPRed is TripSharerByGeoFence)
            { ((TripSharerByGeoFence)newGFPRed).SetDefValues(module); }

            if (view.DataSource is BindingSource == false)
            {
                return;
            }
            var context = (view.DataSource as BindingSource).DataSource as IEnumerable<TripSharerItem>;
            if(context == null) return;

            var def = context.FirstOrDefault();

            if(def == null) return;

            // The casts on def take the first item to have the same type as the new item.
            if (newGFPRed is TripSharerByDateTime)
                ((TripSharerByDateTime)newGFPRed).Inverse = ((TripSharerByDateTime)def).Inverse;
            else if (newGFPRed is TripSharerByTimeOfDay)
                ((TripSharerByTimeOfDay)newGFPRed).Inverse = ((TripSharerByTimeOfDay)def).Inverse;
            else if (newGFPRed is TripSharerByAreas)
                ((TripSharerByAreas)newGFPRed).Inverse = ((TripSharerByAreas)def).Inverse;
        }
        /// <summary>
        /// Returns the first palette color used at most i times, raising i pass by pass. With
        /// palette A, B, C, A used once and B unused, pass 0 rejects A (1 &gt; 0) and returns B.
        /// </summary>
        int FindNextColour()
        {
            for (int i = 0; ; i++)
            {
                foreach (var c in colors)
                {
                    Color col = c;
                    var argb = col.ToArgb();
                    var count = ((IEnumerable<TripSharer>)tripSharersBindingSource.List).Count(t => t.Color == argb);
                    if (count <= i) return argb;
                }
            }
        }
        /// <summary>
        /// Forwards a common-field change to the main list through GridFieldsManager, with
        /// GetNewTripSharer for creating sharers.
        /// </summary>
        private void CommonFields_ValueChanged(CommonFields sender)
        {
            GridFieldsManager<TripSharer>.CommonFields_ValueChanged(sender, selectedGridView, GridControlDS, null, GetNewTripSharer);
        }
        /// <summary>
        ///    обновление данных у режимов Селектора по которым надо создать новые фильтры
        /// </summary>
        private void UpdateNewBoolsAndDSGridControl(GridView sender, TripSharerType tripSharerType)
        {
            // Each type is filled only once per control; the four condition-like types all use
            // TripSharerByCondition but are still recorded as separate types.
            if (typesSelected.Contains(tripSharerType)) return;
            
            CommonFields Fields = ((IHaveCommonFields)parentAGForm).AGForm.Fields;

            //наполнение соответствующих фильтров новыми данными
            switch (tripSharerType)
            {
                case TripSharerType.ByDateTime:
                    GridFieldsManager<TripSharerByDateTime>.CommonFields_ValueChanged(Fields, sender, GridControlDS, null, null);
                    break;                
                case TripSharerType.ByDayOfYear:
                    GridFieldsManager<TripSharerByDayOfYear>.CommonFields_ValueChanged(Fields, sender, GridControlDS, null, null);
                    break;
                case TripSharerType.ByDayOfMonth:
                    GridFieldsManager<TripSharerByDayOfMonth>.CommonFields_ValueChanged(Fields, sender, GridControlDS, null, null);
                    break;
                case TripSharerType.ByDayOfWeek:
                    GridFieldsManager<TripSharerByDayOfWeek>.CommonFields_ValueChanged(Fields, sender, GridControlDS, null, null);
                    break;
                case TripSharerType.ByTimeOfDay:
                    GridFieldsManager<TripSharerByTimeOfDay>.CommonFields_ValueChanged(Fields, sender, GridControlDS, null, null);
                    break;
                case TripSharerType.ByCondition:
                case TripSharerType.ByChangeNoYes:
                case TripSharerType.ByChangeStatus:
                case TripSharerType.ByImplements:
                    GridFieldsManager<TripSharerByCondition>.CommonFields_ValueChanged(Fields, sender, GridControlDS, null, null);
                    break;
                case TripSharerType.ByGeoFence:
                    GridFieldsManager<TripSharerByGeoFence>.CommonFields_ValueChanged(Fields, sender, GridControlDS, null, null);
                    break;
                case TripSharerType.ByAreas:
                    GridFieldsManager<TripSharerByAreas>.CommonFields_ValueChanged(Fields, sender, GridControlDS, null, null);
                    break;
            }
            typesSelected.Add(tripSharerType);
        }
        /// <summary>
        /// Reacts only when a cell becomes true; a change to false is not spread. A true value sets
        /// Inverse on every item in the bound list, and RefreshDataSource redraws the other rows.
        /// </summary>
        private void repositoryMonthButtonEdit_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Value is bool == false) return;
            if ((bool)e.Value == false) return;
            
            var gv = (GridView)sender;
            if (gv.DataSource is BindingSource == false) return;
            
            var source = (gv.DataSource as BindingSource).DataSource;
            
            if(source is List<TripSharerByDateTime>)
            {
                foreach (var ts in (List<TripSharerByDateTime>)source)
                { ts.Inverse = (bool)e.Value; }
            }
            else if (source is List<TripSharerByDayOfYear> || source is List<TripSharerByDayOfMonth> || source is List<TripSharerByDayOfWeek> || source is List<TripSharerByTimeOfDay>)
            {
                foreach (var ts in (IList)source)
                { ((TripSharerByTimeOfDay)ts).Inverse = (bool)e.Value; }
            }
            else if (source is List<TripSharerByAreas>)
            {
                foreach (var ts in (List<TripSharerByAreas>)source)
                { ts.Inverse = (bool)e.Value; }
            }
            gv.GridControl.RefreshDataSource();
        }
        /// <summary>
        /// Disposes the designer components container when disposing is true, then lets the base
        /// control release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                { components.Dispose(); }
            }
            base.Dispose(disposing);
        }
    }
}
