/*
 * Provides a DevExpress master-detail editor for a list of inspected objects, each with rows of
 * parameters that carry an interval, a reminder value and an alert value. The master grid is bound
 * to inspectedObjects. Each expanded row shows a detail grid over the object's Params list.
 * RestoreSettings fills that list, GetSettings converts it back, and the Load handler binds the
 * editors and fills the parameter lookup (puscPrmsFormulaSource) in a background task before
 * expanding every row. Parameter rows named by puscByDate hold TimeSpan values edited as years,
 * months and days; all other rows hold numbers edited with a spin editor. Each parameter can
 * appear at most once per object, and the number of parameters per object is capped at the size of
 * the lookup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    public class TechControlUC : BasicUC
    {
        /// <summary>
        /// Parameter name that switches a detail row from numeric spin values to TimeSpan values.
        /// Both subGridView_CustomRowCellEdit and RepLookUpEditPrms_Popup compare against it.
        /// </summary>
        const string puscByDate = "DateTime";

        [Translatable]
        public string DeleteCaption = "Удаление";

        [Translatable]
        public string DeleteText = "Вы действительно хотите отменить работу прибора?";

        [Translatable]
        public string ParameterStr = "Параметр";

        [Translatable]
        public string IntervalStr = "Интервал(ч)";

        [Translatable]
        public string ReminderStr = "Напоминание в (ч)";

        [Translatable]
        public string AlertStr = "Ошибка остановки в (ч)";

        [Translatable]
        public string ObjectListStr = "Список объектов";

        [Translatable]
        public string AddParameterStr = "Добавить параметр";

        [Translatable]
        public string DeleteStr = "Удалить";

        [Translatable]
        public string ParameterListStr = "Список параметров";

        [Translatable]
        public string NameValidationStr = "Наименование должно быть заполнено";

        [Translatable]
        public string NewObjectStr = "Новый объект";

        readonly DeviceDataHandlerSynchronizer synchronizer;
        /// <summary>
        /// Data source of the master grid. RestoreSettings appends to it, GetSettings reads it, and
        /// the add and delete buttons change it.
        /// </summary>
        readonly BindingList<InspectedObjectViewModel> inspectedObjects = new BindingList<InspectedObjectViewModel>();
        /// <summary>
        /// Items offered by the object-name lookup. It is filled lazily from GetTechControls the
        /// first time the popup opens while the list is empty.
        /// </summary>
        readonly BindingList<InspectedObjectData> puscTechControlFolders = new BindingList<InspectedObjectData>();
        /// <summary>
        /// Parameters offered in the detail lookup, filled once after Load by a background task.
        /// Its Count also caps how many parameter rows one object may have.
        /// </summary>
        readonly BindingList<LookUpParameter> puscPrmsFormulaSource = new BindingList<LookUpParameter>();
        /// <summary>
        /// Copy of the object-name editor with its Plus button disabled. It is given to rows whose
        /// detail already holds as many rows as there are lookup parameters.
        /// </summary>
        readonly RepositoryItemLookUpEdit puscObjectErrorText = new RepositoryItemLookUpEdit();
        /// <summary>
        /// Widest best-fit width seen so far for the parameter column of any detail view. All
        /// expanded detail views are kept at this width.
        /// </summary>
        int puscMaxNameLegth;
        readonly IZennoDor puscShell;
        readonly Guid puscSelectedValueSchemeGuid;

        IContainer components = null;
        RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        GridView gridView1;
        GridControl gridControlObjects;
        GridView gridViewParams;
        GridColumn columnParamName;
        RepositoryItemGridLookUpEdit repLookUpEditPrms;
        GridView repLookUpEditPrmsView;
        GridColumn columnIsActive;
        RepositoryItemSpinEdit repositoryItemSpinEdit1;
        GridColumn columnActiveValue;
        GridColumn columnHaltValue;
        GridView gridViewObjects;
        GridColumn columnObjectName;
        RepositoryItemLookUpEdit repItemLookyUpEditFolder;
        GridColumn columnDescription;
        RepositoryItemMemoExEdit repositoryItemMemoExEdit;
        LayoutControl layoutControl;
        SimpleButton btnAddObject;
        LayoutControlGroup layoutControlGroup;
        LayoutControlItem layoutItemAddObject;
        LayoutControlItem layoutItemGrid;
        EmptySpaceItem emptySpaceItem;
        GridView gridView2;
        RepositoryItemTimeSpanEdit repositoryItemTimeSpan1;

        /// <summary>
        /// Конструктор панели управления для прибора
        /// </summary>
        public TechControlUC()
        {
            // Designer-only path: the shell, scheme guid and synchronizer stay unset, so the Load
            // handler's parameter loading cannot work from this instance.
            InitializeComponent();
        }

        /// <summary>
        /// Конструктор панели управления для прибора
        /// </summary>
        public TechControlUC(IZennoDor _baseShellProvider, Guid currGuid, List<DesignerParam> paramsList,
            DesignerParamExpression _currParam, DeviceDataHandlerSynchronizer _synchronizer)
            : base(_baseShellProvider, currGuid, paramsList, _currParam)
        {
            InitializeComponent();

            puscShell = _baseShellProvider;
            puscSelectedValueSchemeGuid = currGuid;
            synchronizer = _synchronizer;

            // The cast requires the shell to be the concrete ZennoDor type; any other IZennoDor
            // implementation throws InvalidCastException here.
            CommonFields fields = ((ZennoDor)puscShell).commonServiceFields.commonFields;
            // Builds the year/month/day mask by appending each element of a localized unit text,
            // each prefixed with an apostrophe, after its placeholder. For example, a unit text
            // "ab" turns "#Y" into "#Y'a'b". The three segments are joined with no separators.
            string dateIntervalSpinText = new[]
            {
                "#Y",
                fields.str_Years.Aggregate("", (a, c) => a + "'" + c),
                "#M",
                fields.str_Months.Aggregate("", (a, c) => a + "'" + c),
                "#D",
                fields.str_Days.Aggregate("", (a, c) => a + "'" + c),
            }.Aggregate((a, c) => $"{a}{c}");

            // Replaces the designer mask "#Y #M #D", so the parameterless constructor keeps the
            // designer mask.
            repositoryItemTimeSpan1.SetMask(dateIntervalSpinText);
        }

        /// <summary>
        /// Получение настроек сборщика
        /// </summary>
        public override BasicSettings GetSettings()
        {
            TechControlSettings settings = new TechControlSettings();
            // Objects with a null or empty name are left out of the saved settings even if they
            // have parameters.
            settings.InspectedObjects = inspectedObjects.Where(x => !string.IsNullOrEmpty(x.Name))
                .Select(x => x.ToInspectedObject())
                .ToArray();
            return settings;
        }

        public override void RestoreSettings(BasicSettings settings)
        {
            // Settings of any other type are ignored and the current list is left unchanged.
            TechControlSettings techControlSettings = settings as TechControlSettings;
            if (techControlSettings == null)
                return;
            // Restored objects are appended without clearing, so restoring twice leaves duplicate
            // rows.
            if (techControlSettings.InspectedObjects != null)
            {
                if (techControlSettings.InspectedObjects.Length > 0)
                {
                    foreach (var inspectedObject in techControlSettings.InspectedObjects)
                    {
                        inspectedObjects.Add(inspectedObject.ToInspectedObjectViewModel());
                    }
                }
            }
        }

        void TechControlUC_Load(object sender, EventArgs e)
        {
            // AllowEventHandlers and ReadOnly belong to the base class; their effect is defined
            // there.
            AllowEventHandlers = false;
            ReadOnly = false;
            // Data sources are bound here rather than in InitializeComponent, so the bindings use
            // the lists that exist at load time.
            gridControlObjects.DataSource = inspectedObjects;
            repItemLookyUpEditFolder.DataSource = puscTechControlFolders;
            repLookUpEditPrms.DataSource = puscPrmsFormulaSource;
            // Button indexes 0, 1 and 2 follow the Combo, Plus and Delete order that
            // InitializeComponent adds.
            repItemLookyUpEditFolder.Buttons[0].ToolTip = ObjectListStr;
            repItemLookyUpEditFolder.Buttons[1].ToolTip = AddParameterStr;
            repItemLookyUpEditFolder.Buttons[2].ToolTip = DeleteStr;
            // Assign runs after the tooltips are set, so the copy inherits the localized tooltips.
            // Index 1 is the Plus button, which is disabled only on the copy.
            puscObjectErrorText.Assign(repItemLookyUpEditFolder);
            puscObjectErrorText.Buttons[1].Enabled = false;

            repLookUpEditPrms.Buttons[0].ToolTip = ParameterListStr;
            repLookUpEditPrms.Buttons[1].ToolTip = DeleteStr;
            // Moves the ValueMember column (Name) of the popup view to the first visible position.
            repLookUpEditPrms.View.Columns[repLookUpEditPrms.ValueMember].VisibleIndex = 0;

            // The lookup is built in a task so the shell and synchronizer calls do not block
            // loading. The continuation is scheduled on the UI synchronization context, so the
            // BindingList and grid updates happen on the UI thread.
            Task.Factory.StartNew(

                () =>
                {
                    return initPrms().ToList();
                })
                .ContinueWith(task =>
                {
                    // On a fault or cancellation no parameters are added, but endPrmRefresh still
                    // expands the rows.
                    if (task.Status == TaskStatus.RanToCompletion)
                        foreach (var mPrm in task.Result)
                            puscPrmsFormulaSource.Add(mPrm);
                    endPrmRefresh(task);
                }, TaskScheduler.FromCurrentSynchronizationContext());

        }

        public void ExpandAllRows(GridView view)
        {
            // BeginUpdate/EndUpdate batch the repaint, and the finally block keeps the view from
            // staying locked if an expansion throws.
            view.BeginUpdate();
            try
            {
                int rowsCount = view.DataRowCount;
                // Iterates data rows by handle 0..DataRowCount-1; expanding each row raises
                // MasterRowExpanded, which configures that detail view.
                for (int i = 0; i < rowsCount; i++)
                    view.SetMasterRowExpanded(i, true);
            }
            finally
            {
                view.EndUpdate();
            }
        }

        void btnAddObject_Click(object sender, EventArgs e)
        {
            InspectedObjectViewModel newObject = new InspectedObjectViewModel();
            newObject.Name = createNewObjectName();
            inspectedObjects.Add(newObject);

            // The new item is last in the data source, and GetRowHandle maps that index to the
            // grid's row handle. Focus then moves to its name cell and the editor opens so it can
            // be renamed at once.
            gridViewObjects.FocusedRowHandle = gridViewObjects.GetRowHandle(inspectedObjects.Count - 1);
            gridViewObjects.FocusedColumn = columnObjectName;
            gridViewObjects.ShowEditor();
        }

        string createNewObjectName()
        {
            // The first candidate is NewObjectStr with no number; after that a suffix from 2
            // upward is appended. If names "X" and "X2" exist, the loop returns "X3"; "X1" is
            // never produced. The comparison is ordinal and case-sensitive.
            int i = 1;

            while (true)
            {
                string newObjectName = NewObjectStr;
                if (i > 1)
                    newObjectName += i;
                if (inspectedObjects.All(x => !string.Equals(x.Name, newObjectName)))
                    return newObjectName;
                i++;
            }
        }

        void gridViewObjects_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
            // The detail view is the clone created for this master row, not the gridViewParams
            // template, so its columns must be set up here each time.
            var view = ((GridView)sender).GetDetailView(e.RowHandle, e.RelationIndex) as GridView;
            if (view == null)
                return;
            view.CustomRowCellEdit += subGridView_CustomRowCellEdit;

            GridColumn gridColumnParamName = view.Columns.ColumnByFieldName(columnParamName.FieldName);
            gridColumnParamName.ColumnEdit = repLookUpEditPrms;
            gridColumnParamName.Caption = ParameterStr;
            // Compares this detail's best-fit width for the parameter column against the widest
            // seen so far.
            int newWidth = gridColumnParamName.GetBestWidth();
            if (puscMaxNameLegth < newWidth)
            {
                puscMaxNameLegth = newWidth;

                // Widens the visible detail views to the new maximum. The loop stops at the first
                // row that has no visible detail view.
                for (int i = 0; i < gridViewObjects.RowCount; i++)
                {
                    GridView detail = (GridView)gridViewObjects.GetVisibleDetailView(i);
                    if (detail == null)
                        break;
                    detail.Columns.ColumnByFieldName(columnParamName.FieldName).Width = puscMaxNameLegth;
                }
            }
            else
            {
                // A narrower detail takes the stored maximum, so every detail shows the same
                // parameter column width.
                gridColumnParamName.Width = puscMaxNameLegth;
            }

            view.Columns.ColumnByFieldName(columnIsActive.FieldName).Caption = IntervalStr;
            view.Columns.ColumnByFieldName(columnActiveValue.FieldName).Caption = ReminderStr;
            view.Columns.ColumnByFieldName(columnHaltValue.FieldName).Caption = AlertStr;

            // Removing before adding keeps one subscription when the same view is expanded again.
            view.RowCellStyle -= View_RowCellStyle;
            view.RowCellStyle += View_RowCellStyle;
        }

        void View_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Only the parameter-name cells get styling; other columns keep their default
            // appearance.
            if (e.Column.FieldName != columnParamName.FieldName)
                return;

            string prmName = (string)e.CellValue;
            // A name not found in the lookup, including a null cell, leaves the font unchanged.
            LookUpParameter prm = puscPrmsFormulaSource.FirstOrDefault(x => x.Name == prmName);
            if (prm != null)
                e.Appearance.Font = transformFontStyle(prm, e.Appearance.Font);
        }

        void gridViewObjects_CustomButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Handles the Plus and Delete buttons of the object-name editor for the focused master
            // row. An index outside the list, such as a negative handle, does nothing.
            int selectedRowHandle = gridViewObjects.FocusedRowHandle;
            int focusedIndex = gridViewObjects.GetDataSourceRowIndex(selectedRowHandle);
            if (focusedIndex < 0 || focusedIndex > inspectedObjects.Count - 1)
                return;
            switch (e.Button.Kind)
            {
                case ButtonPredefines.Delete:
                    if (XtraMessageBox.Show(this, DeleteText, DeleteCaption, MessageBoxButtons.YesNo) ==
                        DialogResult.Yes)
                    {
                        inspectedObjects.RemoveAt(focusedIndex);
                    }
                    break;
                case ButtonPredefines.Plus:
                    InspectedObjectViewModel inspectedObject = inspectedObjects[focusedIndex];
                    if (inspectedObject == null)
                        return;
                    // An object may hold at most as many parameter rows as the lookup has entries.
                    // With 5 lookup parameters, a sixth click on Plus is ignored.
                    if (inspectedObject.Params.Count >= puscPrmsFormulaSource.Count)
                        return;
                    inspectedObject.Params.Add(new ParameterViewModel());
                    // Expands the row so the new empty parameter row is visible.
                    gridViewObjects.SetMasterRowExpanded(selectedRowHandle, true);
                    break;
            }
        }

        void subGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // The shell is queried only while the list is empty; if it returns nothing, the query
            // repeats on every popup.
            if (puscTechControlFolders.Count == 0)
            {
                InspectedObjectData[] controlPrms = GetTechControls();
                foreach (InspectedObjectData prm in controlPrms)
                {
                    puscTechControlFolders.Add(prm);
                }
            }
            // Calls the static overload that sizes the popup to the editor.
            subGridView_ShowingEditor((LookUpEdit) sender);
        }

        InspectedObjectData[] GetTechControls()
        {
            // Takes the first reference book that implements ITechControl and returns the elements
            // classified under it. A result that is not an InspectedObjectData array becomes an
            // empty array.
            var techControlGuid = puscShell.LookupRefBooks(x => x is ITechControl)
                .FirstOrDefault();
            return puscShell.LookupElementsAsObjects(x => x.ElementClassificationGuid, techControlGuid) as InspectedObjectData[] ??
                   new InspectedObjectData[0];
        }

        IEnumerable<LookUpParameter> initPrms()
        {
            List<LookUpParameter> result = new List<LookUpParameter>();
            IAutoGRAPHSettings[] sourceObjectSettings = puscShell.GetSettings(SettingsType.DevPrm, ElementType.ControlObject, puscSelectedValueSchemeGuid,
                InheritType.WithParentParam);

            // Works on the result of Clone rather than the instance in the settings array before
            // the synchronizer adds its parameters.
            CalcPrmsSettings calcPrms = sourceObjectSettings.OfType<CalcPrmsSettings>().FirstOrDefault().Clone<CalcPrmsSettings>();
            CorrByPrmsSettings corrFormulaSettings = sourceObjectSettings.OfType<CorrByPrmsSettings>().FirstOrDefault();
            synchronizer.AddCalcPrmsAndIntervalPrmsSettingsForSchemes(calcPrms, corrFormulaSettings);
            
            // The parameters that remain become LookUpParameter entries via
            // LookUpParameter.CreateFrom. The two string arguments come from Fields.
            var srcPrms = calcPrms.GetDevPrmsWithoutIntervalOrCalculatingType(
                Fields.str_Months, Fields.str_Hours);
            result.AddRange(srcPrms.Select(LookUpParameter.CreateFrom));
            return result;
        }

        void refreshObjectsPrms()
        {
            // Appends without clearing, so calling this after the load task has finished adds the
            // entries a second time.
            foreach (var mPrm in initPrms())
            {
                puscPrmsFormulaSource.Add(mPrm);
            }
        }

        void endPrmRefresh(Task task)
        {
            // The task argument is not used; expansion runs once the lookup is filled.
            ExpandAllRows(gridViewObjects);
        }

        void RepositoryItemLookUpEditFolder_Popup(object sender, EventArgs e)
        {
            // Runs when the object-name value changes. Only a value that matches a lookup row
            // copies that row's Guid onto the focused object; typed text with no match changes no
            // Guid.
            InspectedObjectData param = ((LookUpEdit)sender).GetSelectedDataRow() as InspectedObjectData;
            if (param == null)
                return;
            int row = gridViewObjects.GetDataSourceRowIndex(gridViewObjects.FocusedRowHandle);
            inspectedObjects[row].Guid = param.Guid;
            // Commits the edited name to the row right away.
            gridViewObjects.PostEditor();
        }

        static void subGridView_ShowingEditor(LookUpEdit sender)
        {
            // The popup matches the cell width and shows at most 7 rows. For example, 3 items give
            // 3 rows, 12 items give 7, and an empty list gives 0.
            sender.Properties.PopupWidth = sender.Width;
            IList dataSource = sender.Properties.DataSource as IList;
            if (dataSource != null)
                sender.Properties.DropDownRows = dataSource.Count > 7 ? 7 : dataSource.Count;
        }

        void repositoryItemMemoExEdit_Popup(object sender, CancelEventArgs e)
        {
            MemoExEdit editor = (MemoExEdit) sender;
            // The memo popup takes the cell editor's width; its height of 100 comes from the
            // designer settings.
            editor.Properties.PopupWidth = editor.Width;
        }

        void gridViewObjects_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            // Only the master name column is validated; the description and detail cells accept
            // any value.
            if (((GridView)sender).FocusedColumn != columnObjectName)
                return;
            // A null or empty name marks the value invalid and shows NameValidationStr.
            if (String.IsNullOrEmpty(e.Value == null ? null : e.Value.ToString()))
            {
                e.Valid = false;
                e.ErrorText = NameValidationStr;
            }
        }

        void subGridView_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind != ButtonPredefines.Delete)
                return;
            // Only the Delete button of the parameter lookup is handled, and only after the user
            // confirms.
            if (XtraMessageBox.Show(this, DeleteText, DeleteCaption, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // While a detail cell is being edited, FocusedView is that detail clone. Its
            // SourceRowHandle is the owning object's row in gridViewObjects.
            GridView mainGrid = (GridView)gridControlObjects.FocusedView;
            GridView view = gridViewObjects.GetDetailView(mainGrid.SourceRowHandle, 0) as GridView;
            if (view == null)
                return;
            IList<ParameterViewModel> prms = (IList<ParameterViewModel>)view.DataSource;
            int row = view.GetDataSourceRowIndex(view.FocusedRowHandle);
            // Removes the focused parameter row from the object's Params list by data source
            // index.
            prms.RemoveAt(row);
            // Collapses the master row when its last parameter is removed.
            if (!prms.Any())
                gridViewObjects.SetMasterRowExpanded(mainGrid.SourceRowHandle, false);
        }

        void repLookUpEditPrms_QueryPopUp(object sender, CancelEventArgs e)
        {
            GridLookUpEdit editor = (GridLookUpEdit)sender;
            // The in-place editor's parent is the grid control, whose focused view is the detail
            // grid being edited.
            GridView prmGridView = (GridView)((GridControl)editor.Parent).FocusedView;
            int ownFocusedRowHandle = prmGridView.FocusedRowHandle;
            int usedPrmsCount = 0;
            // Counts parameters already chosen on the other rows of this detail. The row being
            // edited is excluded so its own choice stays available.
            for (int i = 0; i < prmGridView.RowCount; i++)
            {
                if (prmGridView.GetRowCellValue(i, columnParamName) is string && i != ownFocusedRowHandle)
                    usedPrmsCount++;
            }
            // Sizes the popup to the entries detailView_CustomRowFilter leaves visible. With 5
            // lookup parameters and 2 chosen elsewhere, the height is 3 times the minimum row
            // height.
            int popupHeight = ((GridViewInfo)editor.Properties.View.GetViewInfo()).MinRowHeight *
                              (puscPrmsFormulaSource.Count - usedPrmsCount);
            editor.Properties.PopupFormSize = new Size(editor.Width, popupHeight);
        }

        void detailView_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            // Filters the lookup popup rows against the parameters of the object whose detail is
            // focused.
            GridView objectGrid = (GridView)gridControlObjects.FocusedView;
            GridView prmGrid = (GridView)gridViewObjects.GetDetailView(objectGrid.SourceRowHandle, 0);
            if (prmGrid == null)
                return;
            // ListSourceRow indexes the popup's data source, which is puscPrmsFormulaSource.
            LookUpParameter filteredValue = puscPrmsFormulaSource[e.ListSourceRow];
            int ownFocusedRowHandle = prmGrid.FocusedRowHandle;
            // Hides any parameter already used by another row of the same object, so each
            // parameter appears once per object.
            for (int i = 0; i < prmGrid.RowCount; i++)
            {
                if (i == ownFocusedRowHandle)
                    continue;
                string anotherPrm = (string)prmGrid.GetRowCellValue(i, columnParamName);
                if (anotherPrm == filteredValue.Name)
                {
                    e.Visible = false;
                    break;
                }
            }
            // Marks every row as handled, so the grid applies this decision instead of its own
            // filter.
            e.Handled = true;
        }

        void gridViewObjects_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Swaps the object-name editor per row: the normal one while more parameters can be
            // added, and the copy with Plus disabled otherwise.
            if (e.Column != columnObjectName)
                return;
            // A row whose detail view does not exist keeps the column's default editor.
            BaseView detail = ((GridView)sender).GetDetailView(e.RowHandle, 0);
            if (detail == null)
                return;
            e.RepositoryItem = detail.RowCount < puscPrmsFormulaSource.Count
                ? repItemLookyUpEditFolder
                : puscObjectErrorText;
        }

        void subGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Rows of the lookup popup view are LookUpParameter items, so each row can be styled
            // from its own flags.
            LookUpParameter currentPrm = (LookUpParameter)((GridView)sender).GetRow(e.RowHandle);
            e.Appearance.Font = transformFontStyle(currentPrm, e.Appearance.Font);
        }

        static Font transformFontStyle(LookUpParameter prm, Font initialFont)
        {
            // Maintenance adds Bold and Calculating adds Italic; with both set the font is bold
            // italic. A new Font is built from the original each time.
            FontStyle fontStyle = FontStyle.Regular;
            if (prm.Maintenance) fontStyle |= FontStyle.Bold;
            if (prm.Calculating) fontStyle |= FontStyle.Italic;
            return new Font(initialFont, fontStyle);
        }

        /// <summary>
        /// Событие выбора параметра
        /// </summary>
        void RepLookUpEditPrms_Popup(object sender, EventArgs e)
        {
            GridLookUpEdit editor = (GridLookUpEdit)sender;
            GridView prmGridView = (GridView)((GridControl)editor.Parent).FocusedView;
            // Converts the focused row handle to an index into the object's Params list.
            int ownFocusedRowHandle = prmGridView.GetDataSourceRowIndex(prmGridView.FocusedRowHandle);

            ParameterViewModel modifiedParam = ((BindingList<ParameterViewModel>)prmGridView.DataSource)[ownFocusedRowHandle];
            // When the chosen parameter is puscByDate, all three values are made TimeSpan values,
            // and non-TimeSpan values are reset to zero.
            if (string.Equals((string)editor.EditValue, puscByDate))
            {
                if (!(modifiedParam.IntervalValue is TimeSpan))
                    modifiedParam.IntervalValue = TimeSpan.Zero;
                if (!(modifiedParam.AlertValue is TimeSpan))
                    modifiedParam.AlertValue = TimeSpan.Zero;
                if (!(modifiedParam.ReminderValue is TimeSpan))
                    modifiedParam.ReminderValue = TimeSpan.Zero;
            }
            else
            {
                // For any other parameter, only null values become 0.0; an existing TimeSpan is
                // kept as it is.
                if (modifiedParam.IntervalValue == null)
                    modifiedParam.IntervalValue = 0.0;
                if (modifiedParam.AlertValue == null)
                    modifiedParam.AlertValue = 0.0;
                if (modifiedParam.ReminderValue == null)
                    modifiedParam.ReminderValue = 0.0;
            }
            // Commits the value and refreshes the data so subGridView_CustomRowCellEdit chooses
            // editors matching the new value types. The editor is then reopened on the same cell.
            prmGridView.PostEditor();
            prmGridView.RefreshData();
            prmGridView.ShowEditor();
        }

        void subGridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // The parameter-name column always keeps its lookup editor.
            if (string.Equals(e.Column.FieldName, columnParamName.FieldName))
                return;

            string aggregationString = ((GridView)sender).GetRowCellValue(e.RowHandle, columnParamName) as string;

            // A row named puscByDate gets the year/month/day TimeSpan editor; any other row,
            // including an empty one, gets the spin editor.
            if (!string.Equals(aggregationString, puscByDate))
            {
                e.RepositoryItem = repositoryItemSpinEdit1;
            }
            else
            {
                e.RepositoryItem = repositoryItemTimeSpan1;
            }
        }

        void repositoryItemTimeSpan1_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // The TimeSpan stores years in Days, months in Hours and days in Minutes. These map to
            // the designer limits of 10, 12 and 31.
            TimeSpan timeSpan = (TimeSpan) e.Value;
            int days = timeSpan.Minutes;
            int months = timeSpan.Hours;
            int years = timeSpan.Days;
            CommonFields commonFields = ((ZennoDor) puscShell).commonServiceFields.commonFields;
            string resultString = String.Empty;
            if (years > 0)
                resultString += String.Format("{0}{1}", years, commonFields.str_Years);
            if (months > 0)
                resultString += String.Format("{0}{1}", months, commonFields.str_Months);
            // Days are shown when they are non-zero or when nothing else was written. For example,
            // Days=1, Hours=2, Minutes=0 gives only the years and months parts, while an all-zero
            // value gives "0" followed by the days unit.
            if (String.IsNullOrEmpty(resultString) || days > 0)
                resultString += String.Format("{0}{1}", days, commonFields.str_Days);
            e.DisplayText = resultString;
        }

        void repSpinNegative_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Cancelling a null value keeps the previous TimeSpan when the editor is cleared.
            if (e.NewValue == null)
                e.Cancel = true;
        }

        void repSpinPositive_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Cancelling a null value keeps the previous number when the spin editor is cleared.
            if (e.NewValue == null)
                e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup of a two-level grid: gridViewObjects is the main view, and gridViewParams
        /// is the template for the "Params" relation. This is also where the lookup, spin, time
        /// span and memo editors are wired to their event handlers.
        /// </summary>
        void InitializeComponent()
        {
            GridLevelNode gridLevelNode1 = new GridLevelNode();
            SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject3 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject4 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject5 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject6 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject7 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject8 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject9 = new SerializableAppearanceObject();
            gridViewParams = new GridView();
            columnParamName = new GridColumn();
            repLookUpEditPrms = new RepositoryItemGridLookUpEdit();
            repLookUpEditPrmsView = new GridView();
            columnIsActive = new GridColumn();
            repositoryItemSpinEdit1 = new RepositoryItemSpinEdit();
            columnActiveValue = new GridColumn();
            columnHaltValue = new GridColumn();
            gridControlObjects = new GridControl();
            gridViewObjects = new GridView();
            columnObjectName = new GridColumn();
            repItemLookyUpEditFolder = new RepositoryItemLookUpEdit();
            columnDescription = new GridColumn();
            repositoryItemMemoExEdit = new RepositoryItemMemoExEdit();
            repositoryItemTimeSpan1 = new RepositoryItemTimeSpanEdit();
            gridView1 = new GridView();
            gridView2 = new GridView();
            repositoryItemLookUpEdit1 = new RepositoryItemLookUpEdit();
            repositoryItemLookUpEdit2 = new RepositoryItemLookUpEdit();
            layoutControl = new LayoutControl();
            btnAddObject = new SimpleButton();
            layoutControlGroup = new LayoutControlGroup();
            layoutItemAddObject = new LayoutControlItem();
            layoutItemGrid = new LayoutControlItem();
            emptySpaceItem = new EmptySpaceItem();
            ((ISupportInitialize)gridViewParams).BeginInit();
            ((ISupportInitialize)repLookUpEditPrms).BeginInit();
            ((ISupportInitialize)repLookUpEditPrmsView).BeginInit();
            ((ISupportInitialize)repositoryItemSpinEdit1).BeginInit();
            ((ISupportInitialize)gridControlObjects).BeginInit();
            ((ISupportInitialize)gridViewObjects).BeginInit();
            ((ISupportInitialize)repItemLookyUpEditFolder).BeginInit();
            ((ISupportInitialize)repositoryItemMemoExEdit).BeginInit();
            ((ISupportInitialize)repositoryItemTimeSpan1).BeginInit();
            ((ISupportInitialize)gridView1).BeginInit();
            ((ISupportInitialize)gridView2).BeginInit();
            ((ISupportInitialize)repositoryItemLookUpEdit1).BeginInit();
            ((ISupportInitialize)repositoryItemLookUpEdit2).BeginInit();
            ((ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((ISupportInitialize)layoutControlGroup).BeginInit();
            ((ISupportInitialize)layoutItemAddObject).BeginInit();
            ((ISupportInitialize)layoutItemGrid).BeginInit();
            ((ISupportInitialize)emptySpaceItem).BeginInit();
            SuspendLayout();
            // 
            // gridViewParams
            // 
            gridViewParams.Columns.AddRange(new GridColumn[] { columnParamName, columnIsActive, columnActiveValue, columnHaltValue });
            gridViewParams.GridControl = gridControlObjects;
            gridViewParams.Name = "gridViewParams";
            gridViewParams.OptionsView.ShowGroupPanel = false;
            gridViewParams.OptionsView.ShowIndicator = false;
            gridViewParams.CustomRowCellEdit += subGridView_CustomRowCellEdit;
            // 
            // columnParamName
            // 
            columnParamName.Caption = "Параметр";
            columnParamName.ColumnEdit = repLookUpEditPrms;
            columnParamName.FieldName = "Name";
            columnParamName.Name = "columnParamName";
            columnParamName.Visible = true;
            columnParamName.VisibleIndex = 0;
            // 
            // repLookUpEditPrms
            // 
            repLookUpEditPrms.AllowNullInput = DefaultBoolean.False;
            repLookUpEditPrms.AutoHeight = false;
            repLookUpEditPrms.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Delete)});
            repLookUpEditPrms.DisplayMember = "DisplayName";
            repLookUpEditPrms.Name = "repLookUpEditPrms";
            repLookUpEditPrms.NullText = "";
            repLookUpEditPrms.PopupFormMinSize = new Size(10, 10);
            repLookUpEditPrms.ShowFooter = false;
            repLookUpEditPrms.ShowHeader = false;
            repLookUpEditPrms.ValueMember = "Name";
            repLookUpEditPrms.View = repLookUpEditPrmsView;
            repLookUpEditPrms.QueryPopUp += repLookUpEditPrms_QueryPopUp;
            repLookUpEditPrms.ButtonClick += subGridView_ButtonPressed;
            repLookUpEditPrms.EditValueChanged += RepLookUpEditPrms_Popup;
            // 
            // repLookUpEditPrmsView
            // 
            repLookUpEditPrmsView.FocusRectStyle = DrawFocusRectStyle.CellFocus;
            repLookUpEditPrmsView.Name = "repLookUpEditPrmsView";
            repLookUpEditPrmsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            repLookUpEditPrmsView.OptionsView.ShowColumnHeaders = false;
            repLookUpEditPrmsView.OptionsView.ShowGroupPanel = false;
            repLookUpEditPrmsView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            repLookUpEditPrmsView.OptionsView.ShowIndicator = false;
            repLookUpEditPrmsView.RowCellStyle += subGridView_RowCellStyle;
            repLookUpEditPrmsView.CustomRowFilter += detailView_CustomRowFilter;
            // 
            // columnIsActive
            // 
            columnIsActive.Caption = "Интервал(ч)";
            columnIsActive.ColumnEdit = repositoryItemSpinEdit1;
            columnIsActive.FieldName = "IntervalValue";
            columnIsActive.Name = "columnIsActive";
            columnIsActive.OptionsColumn.FixedWidth = true;
            columnIsActive.Visible = true;
            columnIsActive.VisibleIndex = 1;
            // 
            // repositoryItemSpinEdit1
            // 
            repositoryItemSpinEdit1.AllowNullInput = DefaultBoolean.False;
            repositoryItemSpinEdit1.AutoHeight = false;
            repositoryItemSpinEdit1.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            repositoryItemSpinEdit1.Mask.UseMaskAsDisplayFormat = true;
            repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            repositoryItemSpinEdit1.EditValueChanging += repSpinPositive_EditValueChanging;
            // 
            // columnActiveValue
            // 
            columnActiveValue.Caption = "ReminderValue";
            columnActiveValue.ColumnEdit = repositoryItemSpinEdit1;
            columnActiveValue.FieldName = "ReminderValue";
            columnActiveValue.Name = "columnActiveValue";
            columnActiveValue.Visible = true;
            columnActiveValue.VisibleIndex = 2;
            // 
            // columnHaltValue
            // 
            columnHaltValue.Caption = "AlertValue";
            columnHaltValue.ColumnEdit = repositoryItemSpinEdit1;
            columnHaltValue.FieldName = "AlertValue";
            columnHaltValue.Name = "columnHaltValue";
            columnHaltValue.Visible = true;
            columnHaltValue.VisibleIndex = 3;
            // 
            // gridControlObjects
            // 
            gridLevelNode1.LevelTemplate = gridViewParams;
            gridLevelNode1.RelationName = "Params";
            gridControlObjects.LevelTree.Nodes.AddRange(new GridLevelNode[] { gridLevelNode1 });
            gridControlObjects.Location = new Point(2, 28);
            gridControlObjects.MainView = gridViewObjects;
            gridControlObjects.Margin = new Padding(0);
            gridControlObjects.Name = "gridControlObjects";
            gridControlObjects.RepositoryItems.AddRange(new RepositoryItem[] {
                repositoryItemSpinEdit1,
                repItemLookyUpEditFolder,
                repositoryItemMemoExEdit,
                repLookUpEditPrms,
                repositoryItemTimeSpan1});
            gridControlObjects.Size = new Size(570, 464);
            gridControlObjects.TabIndex = 8;
            gridControlObjects.ViewCollection.AddRange(new BaseView[] { gridViewObjects, gridView1, gridView2, gridViewParams });
            // 
            // gridViewObjects
            // 
            gridViewObjects.Appearance.HeaderPanel.Options.UseTextOptions = true;
            gridViewObjects.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
            gridViewObjects.Columns.AddRange(new GridColumn[] { columnObjectName, columnDescription });
            gridViewObjects.GridControl = gridControlObjects;
            gridViewObjects.Name = "gridViewObjects";
            gridViewObjects.OptionsCustomization.AllowColumnMoving = false;
            gridViewObjects.OptionsCustomization.AllowGroup = false;
            gridViewObjects.OptionsDetail.DetailMode = DetailMode.Embedded;
            gridViewObjects.OptionsDetail.ShowDetailTabs = false;
            gridViewObjects.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridViewObjects.OptionsSelection.EnableAppearanceFocusedRow = false;
            gridViewObjects.OptionsView.ShowGroupPanel = false;
            gridViewObjects.OptionsView.ShowIndicator = false;
            gridViewObjects.MasterRowExpanded += gridViewObjects_MasterRowExpanded;
            gridViewObjects.CustomRowCellEdit += gridViewObjects_CustomRowCellEdit;
            gridViewObjects.ValidatingEditor += gridViewObjects_ValidatingEditor;
            // 
            // columnObjectName
            // 
            columnObjectName.Caption = "Name";
            columnObjectName.ColumnEdit = repItemLookyUpEditFolder;
            columnObjectName.FieldName = "Name";
            columnObjectName.Name = "columnObjectName";
            columnObjectName.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
            columnObjectName.Visible = true;
            columnObjectName.VisibleIndex = 0;
            // 
            // repItemLookyUpEditFolder
            // 
            repItemLookyUpEditFolder.AllowHtmlDraw = DefaultBoolean.True;
            repItemLookyUpEditFolder.AllowNullInput = DefaultBoolean.False;
            repItemLookyUpEditFolder.AutoHeight = false;
            repItemLookyUpEditFolder.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject1, "Список объектов", null, null, true),
                new EditorButton(ButtonPredefines.Plus, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject2, "Добавить параметр", null, null, true),
                new EditorButton(ButtonPredefines.Delete, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject3, "Удалить", null, null, true)});
            repItemLookyUpEditFolder.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("Name", "Name")});
            repItemLookyUpEditFolder.DisplayMember = "Name";
            repItemLookyUpEditFolder.Name = "repItemLookyUpEditFolder";
            repItemLookyUpEditFolder.NullText = "";
            repItemLookyUpEditFolder.PopupFormMinSize = new Size(10, 10);
            repItemLookyUpEditFolder.ShowFooter = false;
            repItemLookyUpEditFolder.ShowHeader = false;
            repItemLookyUpEditFolder.ShowLines = false;
            repItemLookyUpEditFolder.TextEditStyle = TextEditStyles.Standard;
            repItemLookyUpEditFolder.ValueMember = "Name";
            repItemLookyUpEditFolder.QueryPopUp += subGridView_ShowingEditor;
            repItemLookyUpEditFolder.ButtonClick += gridViewObjects_CustomButtonClick;
            repItemLookyUpEditFolder.EditValueChanged += RepositoryItemLookUpEditFolder_Popup;
            // 
            // columnDescription
            // 
            columnDescription.Caption = "Description";
            columnDescription.ColumnEdit = repositoryItemMemoExEdit;
            columnDescription.FieldName = "Description";
            columnDescription.Name = "columnDescription";
            columnDescription.Visible = true;
            columnDescription.VisibleIndex = 1;
            // 
            // repositoryItemMemoExEdit
            // 
            repositoryItemMemoExEdit.AutoHeight = false;
            repositoryItemMemoExEdit.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            repositoryItemMemoExEdit.Name = "repositoryItemMemoExEdit";
            repositoryItemMemoExEdit.PopupFormMinSize = new Size(10, 10);
            repositoryItemMemoExEdit.PopupFormSize = new Size(0, 100);
            repositoryItemMemoExEdit.ShowIcon = false;
            repositoryItemMemoExEdit.ShowPopupShadow = false;
            repositoryItemMemoExEdit.QueryPopUp += repositoryItemMemoExEdit_Popup;
            // 
            // repositoryItemTimeSpan1
            // 
            repositoryItemTimeSpan1.AllowEditSeconds = false;
            repositoryItemTimeSpan1.AllowNullInput = DefaultBoolean.False;
            repositoryItemTimeSpan1.AutoHeight = false;
            repositoryItemTimeSpan1.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            repositoryItemTimeSpan1.Mask.EditMask = "#Y #M #D";
            repositoryItemTimeSpan1.MaxDays = 10;
            repositoryItemTimeSpan1.MaxHours = 12;
            repositoryItemTimeSpan1.MaxMinutes = 31;
            repositoryItemTimeSpan1.Name = "repositoryItemTimeSpan1";
            repositoryItemTimeSpan1.TimeEditStyle = TimeEditStyle.SpinButtons;
            repositoryItemTimeSpan1.EditValueChanging += repSpinNegative_EditValueChanging;
            repositoryItemTimeSpan1.CustomDisplayText += repositoryItemTimeSpan1_CustomDisplayText;
            // 
            // gridView1
            // 
            gridView1.GridControl = gridControlObjects;
            gridView1.Name = "gridView1";
            // 
            // gridView2
            // 
            gridView2.GridControl = gridControlObjects;
            gridView2.Name = "gridView2";
            // 
            // repositoryItemLookUpEdit1
            // 
            repositoryItemLookUpEdit1.AllowHtmlDraw = DefaultBoolean.True;
            repositoryItemLookUpEdit1.AllowNullInput = DefaultBoolean.False;
            repositoryItemLookUpEdit1.AutoHeight = false;
            repositoryItemLookUpEdit1.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject4, "Список объектов", null, null, true),
                new EditorButton(ButtonPredefines.Plus, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject5, "Добавить параметр", null, null, true),
                new EditorButton(ButtonPredefines.Delete, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject6, "Удалить", null, null, true)});
            repositoryItemLookUpEdit1.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("Name", "Name")});
            repositoryItemLookUpEdit1.DisplayMember = "Name";
            repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            repositoryItemLookUpEdit1.NullText = "";
            repositoryItemLookUpEdit1.PopupFormMinSize = new Size(10, 10);
            repositoryItemLookUpEdit1.ShowFooter = false;
            repositoryItemLookUpEdit1.ShowHeader = false;
            repositoryItemLookUpEdit1.ShowLines = false;
            repositoryItemLookUpEdit1.TextEditStyle = TextEditStyles.Standard;
            repositoryItemLookUpEdit1.ValueMember = "Name";
            // 
            // repositoryItemLookUpEdit2
            // 
            repositoryItemLookUpEdit2.AllowHtmlDraw = DefaultBoolean.True;
            repositoryItemLookUpEdit2.AllowNullInput = DefaultBoolean.False;
            repositoryItemLookUpEdit2.AutoHeight = false;
            repositoryItemLookUpEdit2.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject7, "Список объектов", null, null, true),
                new EditorButton(ButtonPredefines.Plus, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject8, "Добавить параметр", null, null, true),
                new EditorButton(ButtonPredefines.Delete, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject9, "Удалить", null, null, true)});
            repositoryItemLookUpEdit2.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("Name", "Name")});
            repositoryItemLookUpEdit2.DisplayMember = "Name";
            repositoryItemLookUpEdit2.Name = "repositoryItemLookUpEdit2";
            repositoryItemLookUpEdit2.NullText = "";
            repositoryItemLookUpEdit2.PopupFormMinSize = new Size(10, 10);
            repositoryItemLookUpEdit2.ShowFooter = false;
            repositoryItemLookUpEdit2.ShowHeader = false;
            repositoryItemLookUpEdit2.ShowLines = false;
            repositoryItemLookUpEdit2.TextEditStyle = TextEditStyles.Standard;
            repositoryItemLookUpEdit2.ValueMember = "Name";
            // 
            // layoutControl
            // 
            layoutControl.AllowCustomization = false;
            layoutControl.Controls.Add(gridControlObjects);
            layoutControl.Controls.Add(btnAddObject);
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new Point(0, 0);
            layoutControl.Name = "layoutControl";
            layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(665, 106, 250, 350);
            layoutControl.Root = layoutControlGroup;
            layoutControl.Size = new Size(574, 494);
            layoutControl.TabIndex = 9;
            // 
            // btnAddObject
            // 
            btnAddObject.Location = new Point(2, 2);
            btnAddObject.Margin = new Padding(0);
            btnAddObject.Name = "btnAddObject";
            btnAddObject.Size = new Size(120, 22);
            btnAddObject.StyleController = layoutControl;
            btnAddObject.TabIndex = 0;
            btnAddObject.Text = "Добавить объект";
            btnAddObject.Click += btnAddObject_Click;
            // 
            // layoutControlGroup
            // 
            layoutControlGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup.GroupBordersVisible = false;
            layoutControlGroup.Items.AddRange(new BaseLayoutItem[] { layoutItemAddObject, layoutItemGrid, emptySpaceItem });
            layoutControlGroup.Location = new Point(0, 0);
            layoutControlGroup.Name = "layoutControlGroup";
            layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup.Size = new Size(574, 494);
            layoutControlGroup.TextVisible = false;
            // 
            // layoutItemAddObject
            // 
            layoutItemAddObject.Control = btnAddObject;
            layoutItemAddObject.Location = new Point(0, 0);
            layoutItemAddObject.Name = "layoutItemAddObject";
            layoutItemAddObject.Size = new Size(124, 26);
            layoutItemAddObject.TextSize = new Size(0, 0);
            layoutItemAddObject.TextVisible = false;
            // 
            // layoutItemGrid
            // 
            layoutItemGrid.Control = gridControlObjects;
            layoutItemGrid.Location = new Point(0, 26);
            layoutItemGrid.Name = "layoutItemGrid";
            layoutItemGrid.Size = new Size(574, 468);
            layoutItemGrid.TextSize = new Size(0, 0);
            layoutItemGrid.TextVisible = false;
            // 
            // emptySpaceItem
            // 
            emptySpaceItem.AllowHotTrack = false;
            emptySpaceItem.Location = new Point(124, 0);
            emptySpaceItem.Name = "emptySpaceItem";
            emptySpaceItem.Size = new Size(450, 26);
            emptySpaceItem.TextSize = new Size(0, 0);
            // 
            // TechControlUC
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layoutControl);
            Name = "TechControlUC";
            Size = new Size(628, 515);
            Load += TechControlUC_Load;
            Controls.SetChildIndex(layoutControl, 0);
            ((ISupportInitialize)gridViewParams).EndInit();
            ((ISupportInitialize)repLookUpEditPrms).EndInit();
            ((ISupportInitialize)repLookUpEditPrmsView).EndInit();
            ((ISupportInitialize)repositoryItemSpinEdit1).EndInit();
            ((ISupportInitialize)gridControlObjects).EndInit();
            ((ISupportInitialize)gridViewObjects).EndInit();
            ((ISupportInitialize)repItemLookyUpEditFolder).EndInit();
            ((ISupportInitialize)repositoryItemMemoExEdit).EndInit();
            ((ISupportInitialize)repositoryItemTimeSpan1).EndInit();
            ((ISupportInitialize)gridView1).EndInit();
            ((ISupportInitialize)gridView2).EndInit();
            ((ISupportInitialize)repositoryItemLookUpEdit1).EndInit();
            ((ISupportInitialize)repositoryItemLookUpEdit2).EndInit();
            ((ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((ISupportInitialize)layoutControlGroup).EndInit();
            ((ISupportInitialize)layoutItemAddObject).EndInit();
            ((ISupportInitialize)layoutItemGrid).EndInit();
            ((ISupportInitialize)emptySpaceItem).EndInit();
            ResumeLayout(false);
        }
    }
}
