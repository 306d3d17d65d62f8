/*
 * A settings page for a list of inspected objects, shown as a master-detail grid: each master row
 * names an object and carries a description, and its detail rows pick parameters and set interval,
 * reminder and alert values. RestoreSettings fills _inspectedObjects with view models, the grid
 * handlers edit them, and GetSettings turns the named ones back into settings objects. Two lookup
 * lists back the editors: object data is fetched from another module on the first popup, and
 * _lookUpParameters drives popup filtering, fonts, popup sizing and the choice of name editor.
 * Detail views are set up each time a master row expands, and _parameterMaximumLength keeps their
 * parameter columns equally wide.
 */
using GarraTix;
using GarraTix.Localization;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.CyclicValueParams;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.PersonalSchedule;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DeviceDeviceDataHandler = ZennoDor.Modules.DeviceDataHandler.DeviceDataHandler;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class TechControlUC : BasicUC
    {
        /// <summary>
        /// Inside this class the identifier DateTime means this string constant, so the
        /// System.DateTime type has to be written with its namespace here.
        /// </summary>
        private const string DateTime = nameof(DateTime);

        #region Fields

        /// <summary>
        /// Receives the calculation and correction settings in GetLookUpParameters before the
        /// parameter list is built from them.
        /// </summary>
        private readonly DeviceDataHandlerSynchronizer _synchronizer;
        /// <summary>
        /// Rows of the master view; Btn_Add_Click and RepositoryItemObjects_EditValueChanged index
        /// into it with data-source row indexes.
        /// </summary>
        private readonly BindingList<InspectedObjectViewModel> _inspectedObjects = new BindingList<InspectedObjectViewModel>();
        /// <summary>
        /// Filled only while empty, on an object popup, so the data is fetched once and then
        /// reused.
        /// </summary>
        private readonly BindingList<InspectedObjectData> _inspectedObjectDatas = new BindingList<InspectedObjectData>();
        /// <summary>
        /// Candidate parameters; Parameters_CustomRowFilter indexes it by the popup's list-source
        /// row, so the popup is expected to list these items in this order.
        /// </summary>
        private readonly BindingList<LookUpParameter> _lookUpParameters = new BindingList<LookUpParameter>();

        private readonly GarraTix.IZennoDor _baseShellProvider;
        private readonly Guid _currGuid;
        /// <summary>
        /// Largest best width seen for the parameter column of any detail view; it only grows.
        /// </summary>
        private int _parameterMaximumLength;
        /// <summary>
        /// Plain lookup editor with no handlers attached, given to the name cell once an object
        /// already has a row for every parameter.
        /// </summary>
        private readonly RepositoryItemLookUpEdit _defaultParameterLookUpEdit = new RepositoryItemLookUpEdit();

        /// <summary>
        /// These initial captions hold only for the parameterless constructor; the other
        /// constructor overwrites all of them.
        /// </summary>
        [Translatable] public string DeleteCaption = "Delete value";
        [Translatable] public string DeleteText = "Delete value ?";
        [Translatable] public string ParameterStr = "Параметр";
        [Translatable] public string IntervalStr = "Интервал";
        [Translatable] public string ReminderStr = "Закладка";
        [Translatable] public string AlertStr = "Делать тревожную запись";
        [Translatable] public string ObjectListStr = "Список объектов";
        [Translatable] public string AddParameterStr = "Добавить параметр";
        [Translatable] public string DeleteStr = "Удалить";
        [Translatable] public string ParameterListStr = "Get parameter names from:";
        [Translatable] public string NameValidationStr = "Name cannot be empty";
        [Translatable] public string NewObjectStr = "<Создать определение>";

        #endregion Fields

        #region costructors

        /// <summary>
        /// Builds the designer components only, so repositoryItemField keeps its designer mask
        /// rather than the localized period mask.
        /// </summary>
        public TechControlUC() => InitializeComponent();

        public TechControlUC(
            GarraTix.UI.IZennoDor _baseShellProvider,
            System.Guid currGuid,
            List<ZennoDor.Modules.DeviceDataHandler.DesignerParam> paramsList,
            ZennoDor.Modules.DeviceDataHandler.DesignerParamExpression _currParam,
            DeviceDataHandlerSynchronizer _synchronizer)
            : base(_baseShellProvider, currGuid, paramsList, _currParam)
        {
            GarraTix.Localization.CommonFields commonFields = ZennoDor.Classes.GlobalSettings.CommonFields;
            this._baseShellProvider = _baseShellProvider;
            this._synchronizer = _synchronizer;
            this._currGuid = currGuid;

            // Captions are reassigned here, before InitializeComponent, so the values above apply
            // only to the parameterless path.
            DeleteCaption = "Удалить строку";
            DeleteText = "Вы действительно хотите удалить строку?";
            ParameterStr = "Параметр";
            IntervalStr = "Период";
            ReminderStr = "Закладка";
            AlertStr = "Создавать внеочередную запись";
            ObjectListStr = "Список объектов";
            AddParameterStr = "Добавить параметр";
            DeleteStr = "Удалить";
            ParameterListStr = "Набор значений";
            NameValidationStr = "Введите имя объекта";
            NewObjectStr = "<Создать определение>";

            _inspectedObjects = new BindingList<InspectedObjectViewModel>();
            _inspectedObjectDatas = new BindingList<InspectedObjectData>();
            _lookUpParameters = new BindingList<LookUpParameter>();

            _defaultParameterLookUpEdit = new RepositoryItemLookUpEdit();

            // Has to run before the mask is set below, because repositoryItemField is created
            // here.
            InitializeComponent();

            // Each Aggregate prefixes a separator to every element of the localized unit value:
            // for elements a and b with separator s it yields s+a+s+b, and an empty value adds
            // nothing.
            string periodMask = string.Concat(
                    global::ResourceStrings.Decrypt("", 60362),
                    commonFields.str_Years.Aggregate(string.Empty, (a, c) => a + global::ResourceStrings.Decrypt("", 58789) + c),
                    global::ResourceStrings.Decrypt("", 62904),
                    commonFields.str_Months.Aggregate(string.Empty, (a, c) => a + global::ResourceStrings.Decrypt("", 60290) + c),
                    global::ResourceStrings.Decrypt("", 61901),
                    commonFields.str_Days.Aggregate(string.Empty, (a, c) => a + global::ResourceStrings.Decrypt("", 61720) + c));

            // Replaces the designer's mask so the time-span editor accepts years, months and days
            // in the localized form.
            repositoryItemField.EditMask = periodMask;
        }
        #endregion costructors

        /// <summary>
        /// Rows with a null or whitespace name are dropped: three rows, one of them blank, give two
        /// inspected objects in the grid's order.
        /// </summary>
        public override BasicSettings GetSettings()
        {
            return new ZennoDor.Modules.DeviceDataHandler.TechControlSettings()
            {
                InspectedObjects = _inspectedObjects
                    .Where(obj => !string.IsNullOrWhiteSpace(obj.Name))
                    .Select(obj => obj.ToInspectedObject()).ToArray()
            };
        }

        /// <summary>
        /// Settings of any other type are ignored; matching ones are appended to the existing list
        /// without clearing it.
        /// </summary>
        public override void RestoreSettings(ZennoDor.Modules.DeviceDataHandler.BasicSettings settings)
        {
            if (!(settings is ZennoDor.Modules.DeviceDataHandler.TechControlSettings techSettings))
                return;

            // The pattern only checks that the array is not null; the loop then reads the array
            // directly.
            if (techSettings.InspectedObjects is IEnumerable<GarraTix.InspectedObject> inspectedObjects)
            {
                for (int i = 0; i < techSettings.InspectedObjects.Length; i++)
                {
                    var inspectedObject = techSettings.InspectedObjects[i];
                    var viewModel = new InspectedObjectViewModel(inspectedObject);
                    _inspectedObjects.Add(viewModel);
                }
            }
        }

        /// <summary>
        /// Looks up the first module that implements ITechControl and runs its
        /// GetInspectedObjectData through the shell for that module; a null result or any result
        /// that is not an InspectedObjectData array becomes an empty array.
        /// </summary>
        private InspectedObjectData[] GetInspectedObjectDatas()
        {
            var techControlGuid = _baseShellProvider
                .GetModulesGuidArray(module => module is ITechControl)
                .FirstOrDefault();

            return _baseShellProvider.ExecuteByAnotherProvider(
                       shell => (shell.module as ITechControl).GetInspectedObjectData(),
                       techControlGuid) as InspectedObjectData[]
                   ?? new InspectedObjectData[0];
        }

        /// <summary>
        /// Reads this element's device data handler settings with inheritance, hands the
        /// calculation and correction settings to the synchronizer, and then builds one
        /// LookUpParameter per tech-control parameter.
        /// </summary>
        private IEnumerable<LookUpParameter> GetLookUpParameters()
        {
            var lookUpParameters = new List<LookUpParameter>();
            var settings = _baseShellProvider.GetMySettings(
                GarraTix.SettingsType.DeviceDataHandler,
                GarraTix.ElementType.Device,
                _currGuid,
                GarraTix.InheritType.Inherit);

            var calcPrmsSettings = GlobalSettingsExtenders.CloneObject(settings.OfType<CalcPrmsSettings>().FirstOrDefault());
            var corrByPrmsSettings = settings.OfType<CorrByPrmsSettings>().FirstOrDefault();
            _synchronizer.setSettings(calcPrmsSettings, corrByPrmsSettings);

            var techControlPrms = DeviceDeviceDataHandler.getTechControlPrms(calcPrmsSettings, Localization.str_Months, Localization.str_Hours);
            lookUpParameters.AddRange(techControlPrms.Select(prmInfo => new LookUpParameter(prmInfo)));
            return lookUpParameters;
        }

        /// <summary>
        /// Appends to the bound list without clearing, so each call adds another full set.
        /// </summary>
        private void LoadLookUpParameters()
        {
            foreach (var lookUpParameter in GetLookUpParameters())
                _lookUpParameters.Add(lookUpParameter);
        }

        /// <summary>
        /// Its signature fits Action&lt;Task&gt; as used by Task.ContinueWith; the task argument is
        /// not read.
        /// </summary>
        private void OnLookUpParametersLoaded(Task task)
        {
            ExpandAllRows(view_objects);
        }

        #region Grid Code

        /// <summary>
        /// BeginUpdate batches the expansions into one redraw, and the finally block makes sure
        /// EndUpdate runs even if an expansion throws, which would otherwise leave the view locked.
        /// </summary>
        public void ExpandAllRows(GridView view)
        {
            view.BeginUpdate();
            try
            {
                var rowCount = view.DataRowCount;
                for (var index = 0; index < rowCount; index++)
                {
                    view.SetMasterRowExpanded(index, true);
                }
            }
            finally
            {
                view.EndUpdate();
            }
        }

        /// <summary>
        /// Adds a row with a generated free name, focuses it by its index Count - 1, which relies
        /// on the new item being last in the data source, and opens the name editor straight away.
        /// </summary>
        private void Btn_Add_Click(object sender, EventArgs e)
        {
            var newInspectedObjVM = new InspectedObjectViewModel
            {
                Name = this.GetAvailableDescriptionName()
            };

            this._inspectedObjects.Add(newInspectedObjVM); // добавляем в коллекцию

            // переходим на новую строку
            this.view_objects.FocusedRowHandle = this.view_objects.GetRowHandle(this._inspectedObjects.Count - 1);
            this.view_objects.FocusedColumn = this.gridColumnName;
            this.view_objects.ShowEditor();
        }

        /// <summary>
        /// Sets up the detail view of a master row that has just expanded: editor and caption of
        /// the parameter column, captions of the value columns, and a shared minimum width.
        /// Example: with a stored maximum of 80, a view whose best width is 120 raises it to 120
        /// and applies it to the visible detail views; a later view with a best width of 90 only
        /// gets MinWidth 120.
        /// </summary>
        private void Grid_objects_MasterRowExpanded(object sender, DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventArgs e)
        {
            if (!(((GridView)sender).GetDetailView(e.RowHandle, e.RelationIndex) is GridView view))
                return;
            view.CustomRowCellEdit += Grid_objects_CustomRowCellEdit;

            var gridColumn = view.Columns[gridColumnParameter.FieldName];
            gridColumn.ColumnEdit = repositoryItemParameters;
            gridColumn.Caption = ParameterStr;

            var bestWidth = gridColumn.GetBestWidth();
            if (_parameterMaximumLength < bestWidth)
            {
                _parameterMaximumLength = bestWidth;
                for (var index = 0; index < view_objects.RowCount; index++)
                {
                    var detailView = (GridView)view_objects.GetVisibleDetailView(index);
                    // The loop stops at the first row with no visible detail view, so rows after
                    // it keep their earlier MinWidth.
                    if (detailView == null)
                        break;
                    detailView.Columns[gridColumnParameter.FieldName].MinWidth = _parameterMaximumLength; // Hack для одинакового выравнивания колонок
                }
            }
            else
            {
                gridColumn.MinWidth = _parameterMaximumLength;
            }

            view.Columns[gridColumnInterval.FieldName].Caption = IntervalStr;
            view.Columns[gridColumnReminder.FieldName].Caption = ReminderStr;
            view.Columns[gridColumnAlert.FieldName].Caption = AlertStr;

            // Removing before adding keeps a single subscription when the same detail view expands
            // more than once.
            view.RowCellStyle -= Grid_objects_RowCellStyle;
            view.RowCellStyle += Grid_objects_RowCellStyle;
        }

        /// <summary>
        /// Only parameter cells are styled; a cell whose name is not in _lookUpParameters keeps its
        /// font.
        /// </summary>
        private void Grid_objects_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName != gridColumnParameter.FieldName)
                return;

            var parameterName = (string)e.CellValue;
            LookUpParameter lookUpParameter = _lookUpParameters.FirstOrDefault(parameter => parameter.Name == parameterName);
            if (lookUpParameter != null)
                e.Appearance.Font = GetFontByLookUpParameterProperties(lookUpParameter, e.Appearance.Font);
        }

        /// <summary>
        /// Rows of the popup view are LookUpParameter objects themselves, so the row object is
        /// passed straight to the font helper.
        /// </summary>
        private void ParametersView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            LookUpParameter lookUpParameter = (LookUpParameter)((GridView)sender).GetRow(e.RowHandle);
            e.Appearance.Font = GetFontByLookUpParameterProperties(lookUpParameter, e.Appearance.Font);
        }

        /// <summary>
        /// Fetches object data only while the list is empty; if the fetch returns nothing, the next
        /// popup tries again.
        /// </summary>
        private void RepositoryItemObjects_QueryPopUp(object sender, CancelEventArgs e)
        {
            if (this._inspectedObjectDatas.Count == 0)
            {
                foreach (var inspectedObjectData in this.GetInspectedObjectDatas())
                    this._inspectedObjectDatas.Add(inspectedObjectData);
            }

            AdjustPopupSize((LookUpEdit)sender);
        }

        /// <summary>
        /// Matches the popup width to the editor and caps the visible rows at seven: 3 items show 3
        /// rows, 12 items show 7. A data source that is not an IList leaves the row count
        /// unchanged.
        /// </summary>
        private static void AdjustPopupSize(LookUpEdit edit)
        {
            edit.Properties.PopupFormWidth = edit.Width;
            if (edit.Properties.DataSource is IList list)
                edit.Properties.DropDownRows = list.Count > 7 ? 7 : list.Count;
        }

        /// <summary>
        /// Copies the chosen object's description into the focused master row's view model, then
        /// PostEditor commits the selected name to the row.
        /// </summary>
        private void RepositoryItemObjects_EditValueChanged(object sender, EventArgs e)
        {
            if (!(((LookUpEdit)sender).GetSelectedDataRow() is InspectedObjectData inspectedObjectData))
                return;

            var rowIndex = this.view_objects.GetDataSourceRowIndex(this.view_objects.FocusedRowHandle);
            this._inspectedObjects[rowIndex].Description = inspectedObjectData.Description;
            this.view_objects.PostEditor();
        }

        /// <summary>
        /// Keeps the memo popup as wide as the cell editor.
        /// </summary>
        private void RepositoryItemDescription_QueryPopUp(object sender, CancelEventArgs e)
        {
            MemoExEdit edit = (MemoExEdit)sender;
            edit.Properties.PopupFormWidth = edit.Width;
        }

        /// <summary>
        /// Sizes the popup to the parameters still free in the focused detail view: rows other than
        /// the focused one that hold a string parameter count as used. Example: 5 parameters, 2
        /// used elsewhere and a minimum row height of 20 give a popup 60 pixels high. The cast of
        /// Parent assumes the editor sits in a GridControl.
        /// </summary>
        private void GridLookUpEdit_parameters_QueryPopUp(object sender, CancelEventArgs e)
        {
            GridLookUpEdit edit = (GridLookUpEdit)sender;
            var gridView = (GridView)((GridControl)edit.Parent).FocusedView;
            var focusedRowIndex = gridView.FocusedRowHandle;

            var count = 0;
            for (var index = 0; index < gridView.RowCount; index++)
            {
                if (gridView.GetRowCellValue(index, this.gridColumnParameter) is string && index != focusedRowIndex)
                    count++;
            }
            // подгоняем размер открытого списка в зависимости от кол-ва выбранных  параметров
            var num = ((GridViewInfo)((RepositoryItemGridLookUpEditBase)edit.Properties).View.GetViewInfo()).MinRowHeight * (this._lookUpParameters.Count - count);
            ((RepositoryItemPopupBase)edit.Properties).PopupFormSize = new Size(((Control)edit).Width, num); 
        }

        /// <summary>
        /// Chooses the name-cell editor of the master view: while the row's detail view has fewer
        /// rows than there are parameters, the full object lookup is used; once they are equal, say
        /// 4 rows for 4 parameters, the plain lookup is used. Rows without a detail view keep the
        /// column's editor.
        /// </summary>
        private void Parameters_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column != this.gridColumnName)
                return;
            var detailView = ((GridView)sender).GetDetailView(e.RowHandle, 0);
            if (detailView == null)
                return;
            var edit = detailView.RowCount < this._lookUpParameters.Count ?
                (RepositoryItem)this.repositoryItemObjects :
                (RepositoryItem)this._defaultParameterLookUpEdit;

            e.RepositoryItem = edit;
        }

        /// <summary>
        /// Only the name column is checked; a null, empty or whitespace value is rejected with
        /// NameValidationStr.
        /// </summary>
        private void Grid_objects_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            if (((GridView)sender).FocusedColumn != this.gridColumnName)
                return;

            object editValue = e.Value;
            if (editValue == null || string.IsNullOrWhiteSpace(e.Value?.ToString()))
            {
                e.Valid = false;
                e.ErrorText = this.NameValidationStr;
            }
        }

        /// <summary>
        /// Handles only the Delete button of the parameter editor, after a Yes/No confirmation. The
        /// focused detail view's SourceRowHandle is its master row, whose detail list loses the
        /// focused item; the master row is collapsed once that list is empty.
        /// </summary>
        private void Btn_Delete_Click(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind != ButtonPredefines.Delete)
                return;

            if (DialogResult.Yes !=
                XtraMessageBox.Show(this, this.DeleteText, this.DeleteCaption, MessageBoxButtons.YesNo)) return;

            var gridView = (GridView)this.grid_objects.FocusedView;
            var sourceRowHandle = gridView.SourceRowHandle;
            if (!(this.view_objects.GetDetailView(sourceRowHandle, 0) is GridView detailView))
                return;

            // The cast assumes the detail view is bound to an IList of ParameterViewModel and
            // throws otherwise.
            var viewModels = (IList<ParameterViewModel>)detailView.DataSource;
            var rowIndex = detailView.GetDataSourceRowIndex(detailView.FocusedRowHandle);
            viewModels.RemoveAt(rowIndex);

            if (!viewModels.Any())
                this.view_objects.SetMasterRowExpanded(gridView.SourceRowHandle, false);
        }

        /// <summary>
        /// Hides a lookup parameter when a row other than the focused one in the focused detail
        /// view already uses its name. Example: rows A, B and C with B focused show B in the popup
        /// and hide A and C.
        /// </summary>
        private void Parameters_CustomRowFilter(object sender, DevExpress.XtraGrid.Views.Base.RowFilterEventArgs e)
        {
            var focusedView = (GridView)this.grid_objects.FocusedView;
            var detailView = (GridView)this.view_objects.GetDetailView(focusedView.SourceRowHandle, 0);
            if (detailView == null)
                return;

            var lookUpParameter = this._lookUpParameters[e.ListSourceRow];
            var focusedRow = detailView.FocusedRowHandle;
            int gridIndx = 0;
            string nameParam;

            while (gridIndx < detailView.RowCount)
            {
                if (gridIndx != focusedRow)
                {
                    nameParam = (string)detailView.GetRowCellValue(gridIndx, this.gridColumnParameter);
                    if (lookUpParameter.Name == nameParam)
                    {
                        e.Visible = false;
                        break;
                    }
                }
                gridIndx++;
            }
            // Marks the row as handled so the view does not apply its own filter on top of this
            // result.
            e.Handled = true;
        }

        /// <summary>
        /// Required parameters become bold and designer parameters italic; a parameter that is both
        /// is bold italic, and one that is neither stays regular.
        /// </summary>
        private Font GetFontByLookUpParameterProperties(LookUpParameter param, Font regularFont)
        {
            FontStyle fontStyle = FontStyle.Regular;
            if (param.IsRequired)
                fontStyle |= FontStyle.Bold;

            if (param.IsByDesigner)
                fontStyle |= FontStyle.Italic;

            return new Font(regularFont, fontStyle);
        }

        /// <summary>
        /// For every column except the parameter column, chooses the editor from the row's
        /// parameter name: one fixed name gets the time-span editor, all others get the spin
        /// editor.
        /// </summary>
        private void Grid_objects_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            bool boolColumn = e.Column.FieldName == gridColumnParameter.FieldName;
            if (boolColumn)
                return;

            string text = ((GridView)sender).GetRowCellValue(e.RowHandle, gridColumnParameter) as string;
            e.RepositoryItem = text == global::ResourceStrings.Decrypt("", 58601) ? 
                repositoryItemField : 
                repositoryItemSpinEdit;
        }

        /// <summary>
        /// Formats a time span with the localized units: Days are labelled with the year unit,
        /// Hours with the month unit and Minutes with the day unit. Example: 2 days, 0 hours, 5
        /// minutes give the year part and the day part, with the zero month part left out; an
        /// all-zero value still shows 0 with the day unit. Each part ends with a space, and seconds
        /// are ignored.
        /// </summary>
        private void TimeSpan_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            TimeSpan timeSpan = (TimeSpan)e.Value;
            int minutes = timeSpan.Minutes;
            int hours = timeSpan.Hours;
            int days = timeSpan.Days;
            var localizationCollector = ZennoDor.Classes.GlobalSettings.CommonFields;

            var result = string.Empty;

            if (days > 0)
                result += string.Format("{0}{1} ", days, localizationCollector.str_Years);

            if (hours > 0)
                result += string.Format("{0}{1} ", hours, localizationCollector.str_Months);

            if (string.IsNullOrWhiteSpace(result) || minutes > 0)
                result += string.Format("{0}{1} ", minutes, localizationCollector.str_Days);

            e.DisplayText = result;
        }

        /// <summary>
        /// Cancelling a change to null keeps the previous value, so the cast in
        /// TimeSpan_CustomDisplayText always gets a value from here.
        /// </summary>
        private void RepositoryItemTimeSpanEdit1_Properties_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (e.NewValue == null)
                e.Cancel = true;
        }

        /// <summary>
        /// Same rule for the shared spin editor: a null value is refused and the previous value
        /// stays.
        /// </summary>
        private void RepositoryItemField_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (e.NewValue == null)
                e.Cancel = true;
        }
        #endregion
        /// <summary>
        /// Disposes the designer container, if one was created, before the base class disposes the
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }
    }

}
