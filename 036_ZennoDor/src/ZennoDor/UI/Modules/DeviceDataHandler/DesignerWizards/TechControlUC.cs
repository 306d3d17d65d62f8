/*
 * Hosts a two-level grid editor for inspected objects: each master row is an object with a name
 * and description, and its detail rows hold parameters with interval, reminder and alert values.
 * RestoreSettings fills the shared _inspectedObjects list, Load binds it to the grid, and
 * GetSettings turns it back into settings while dropping unnamed objects. On load, the list of
 * selectable parameters is built on a background task from the device's module settings and added
 * on the UI thread. That list feeds the parameter lookup, caps how many parameters one object may
 * hold, and sets cell fonts. Detail views are set up each time a master row expands, and all of
 * them share one minimum width for the parameter column.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraGrid.Columns;
using ZennoDor.Classes;
using System.Threading.Tasks;
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    // Техконтроль

    public partial class TechControlUC : BasicUC
    {
        private const System.String format = "DateTime";

        /// <summary>
        /// Texts shown to the user as message-box texts, column captions, button tooltips and
        /// validation errors; they are set again in the full constructor and read in Load,
        /// MasterRowExpanded and the delete handlers.
        /// </summary>
        [Translatable]
        public    System.String DeleteCaption        = "Удаление";
        [Translatable]
        public    System.String DeleteText           = "Вы действительно хотите удалить выделенный объект?";
        [Translatable]
        public    System.String ParameterStr         = "Параметр";
        [Translatable]
        public    System.String IntervalStr          = "Интервал";
        [Translatable]
        public    System.String ReminderStr          = "Напоминание за...";
        [Translatable]
        public    System.String AlertStr             = "Заболачивать за...";
        [Translatable]
        public    System.String ObjectListStr        = "Список объектов";
        [Translatable]
        public    System.String AddParameterStr      = "Добавить параметр";
        [Translatable]
        public    System.String DeleteStr            = "Удалить";
        [Translatable]
        public    System.String ParameterListStr     = "Список параметров";
        [Translatable]
        public    System.String NameValidationStr    = "Имя объекта не должно быть пустым";
        [Translatable]
        public    System.String NewObjectStr         = "Новый объект";

        private readonly DeviceDataHandlerSynchronizer      _synchronizer;
        /// <summary>
        /// Data source of the master grid; every master row's Parameters list is the data of its
        /// embedded detail view.
        /// </summary>
        private readonly BindingList<InspectedObjectViewModel>      _inspectedObjects = new BindingList<InspectedObjectViewModel>();
        /// <summary>
        /// Entries for the object-name lookup, filled the first time the popup opens while this
        /// list is empty.
        /// </summary>
        private readonly BindingList<InspectedObjectData>   _objectsData = new BindingList<InspectedObjectData>();
        private readonly GarraTix.IZennoDor         _baseShellProvider;
        private readonly System.Guid                        _currGuid;
        /// <summary>
        /// Largest best-fit width of the parameter column seen so far in any detail view, kept so
        /// that every expanded detail view gets the same minimum width.
        /// </summary>
        private          System.Int32                       _maxParameterNameWidth;
        /// <summary>
        /// Parameters a detail row can pick; filled once after Load, and its count is the upper
        /// limit on parameters per object.
        /// </summary>
        private readonly BindingList<LookUpParameter>       _parameters = new BindingList<LookUpParameter>();
        /// <summary>
        /// Copy of the name editor made in Load with its Plus button disabled, used for objects
        /// that already hold every available parameter.
        /// </summary>
        private readonly RepositoryItemLookUpEdit           _readOnlyComboBox = new RepositoryItemLookUpEdit();

        private System.ComponentModel.IContainer components;
        private RepositoryItemLookUpEdit _repositoryItemLookUpEdit1;
        private RepositoryItemLookUpEdit _repositoryItemLookUpEdit2;
        private GridView _gridView1;
        private GridControl _grid;
        private GridView _parametersView;
        private GridColumn _gridColumnParameter;
        private RepositoryItemGridLookUpEdit _repositoryItemGridLookUpEdit;
        private GridView _repositoryItemGridLookUpEditView;
        private GridColumn _columnInterval;
        private RepositoryItemSpinEdit _repositoryItemSpinEdit;
        private GridColumn _columnReminder;
        private GridColumn _columnAlert;
        private GridView _gridView;
        private GridColumn _columnObjectName;
        private RepositoryItemLookUpEdit _repositoryItemComboBox;
        private GridColumn _columnDescription;
        private RepositoryItemMemoExEdit _repositoryItemMemoExEdit;
        private DevExpress.XtraLayout.LayoutControl _layoutControl;
        private SimpleButton _addObjectButton;
        private DevExpress.XtraLayout.LayoutControlGroup _layoutControlGroupRoot;
        private DevExpress.XtraLayout.LayoutControlItem _layoutItemAddButton;
        private DevExpress.XtraLayout.LayoutControlItem _layoutItemGrid;
        private DevExpress.XtraLayout.EmptySpaceItem _emptySpaceItem;
        private GridView _gridView2;
        private RepositoryItemTimeSpanEdit _timeSpanEdit;

        /// <summary>
        /// Builds only the controls, so _baseShellProvider stays null; the background fetch in Load
        /// then faults, LoadParameters is skipped and the parameter list stays empty.
        /// </summary>
        public TechControlUC()
        {
            InitializeComponent();
        }

        public TechControlUC(GarraTix.UI.IZennoDor _baseShellProvider, System.Guid currGuid, List<DesignerParam> paramsList, DesignerParamExpression _currParam, DeviceDataHandlerSynchronizer _synchronizer)
            : base(_baseShellProvider, currGuid, paramsList, _currParam)
        {
            var common = GlobalSettings.CommonFields;

            DeleteCaption = "Удаление";
            DeleteText = "Вы действительно хотите удалить выделенный объект?";
            ParameterStr = "Параметр";
            IntervalStr = "Интервал";
            ReminderStr = "Напоминание за...";
            AlertStr = "Заболачивать за...";
            ObjectListStr = "Список объектов";
            AddParameterStr = "Добавить параметр";
            DeleteStr = "Удалить";
            ParameterListStr = "Список параметров";
            NameValidationStr = "Имя объекта не должно быть пустым";
            NewObjectStr = "Новый объект";

            // Must run before _timeSpanEdit is used below, because the editor is created in
            // InitializeComponent.
            InitializeComponent();
            this._synchronizer = _synchronizer;
            this._baseShellProvider = _baseShellProvider;
            this._currGuid = currGuid;

            // The mask has three fields, each "00 " followed by the localized unit text of years,
            // months or days, and each element of that text is preceded by a resource string; the
            // result replaces the mask set by the designer.
            var mask = string.Empty;
            mask += "00 " + common.str_Years.Aggregate(string.Empty, (current, t) => current + global::ResourceStrings.DecryptString("", 63167) + t) + " ";
            mask += "00 " + common.str_Months.Aggregate(string.Empty, (current, t) => current + global::ResourceStrings.DecryptString("", 60367) + t) + " ";
            mask += "00 " + common.str_Days.Aggregate(string.Empty, (current, t) => current + global::ResourceStrings.DecryptString("", 61943) + t);

            _timeSpanEdit.EditMask = mask;
        }

        public override BasicSettings GetSettings()
        {
            var result = new TechControlSettings();
            // Rows whose name is null, empty or whitespace are left out of the saved settings.
            result.InspectedObjects = _inspectedObjects.Where(item => !string.IsNullOrWhiteSpace(item.Name)).Select(item => item.ToInspectedObject()).ToArray();

            return result;
        }

        public override void RestoreSettings(BasicSettings settings)
        {
            // Settings of any other type are ignored and the grid keeps its rows.
            if (!(settings is TechControlSettings restoringSettings))
            {
                return;
            }

            // Restored objects are added after any rows already present; a null array adds
            // nothing.
            foreach (var inspectedObject in restoringSettings.InspectedObjects ?? new InspectedObject[0])
            {
                _inspectedObjects.Add(new InspectedObjectViewModel(inspectedObject));
            }
        }

        private void TechControl_Load(object sender, EventArgs e)
        {
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);

            // Bindings are set before the tooltips and before Assign, so the copy made by Assign
            // takes the tooltips too, and only the copy then gets its Plus button disabled.
            _grid.DataSource = _inspectedObjects;
            _repositoryItemComboBox.DataSource = _objectsData;
            _repositoryItemGridLookUpEdit.DataSource = _parameters;
            _repositoryItemComboBox.Buttons[0].ToolTip = ObjectListStr;
            _repositoryItemComboBox.Buttons[1].ToolTip = AddParameterStr;
            _repositoryItemComboBox.Buttons[2].ToolTip = DeleteStr;
            _readOnlyComboBox.Assign(_repositoryItemComboBox);
            _readOnlyComboBox.Buttons[1].Enabled = false;
            _repositoryItemGridLookUpEdit.Buttons[0].ToolTip = ParameterListStr;
            _repositoryItemGridLookUpEdit.Buttons[1].ToolTip = DeleteStr;
            // The popup view has no designed columns, so a column for the display member is added
            // as its first visible column.
            _repositoryItemGridLookUpEdit.View.Columns.AddField(_repositoryItemGridLookUpEdit.DisplayMember).VisibleIndex = 0;

            // the list is read off the UI thread, and filled on it, as it is bound to the editor
            Task.Factory.StartNew(() => GetParameters().ToList())
                .ContinueWith(task =>
                {
                    // A faulted or canceled fetch leaves _parameters empty, but ExpandAllRows
                    // still runs so restored objects show their parameter rows.
                    if (task.Status == TaskStatus.RanToCompletion)
                        LoadParameters(task.Result);
                    ExpandAllRows(_gridView);
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        public void ExpandAllRows(GridView view)
        {
            // BeginUpdate holds back redraws while every row expands, and the finally block makes
            // sure EndUpdate runs even if an expansion throws.
            view.BeginUpdate();

            try
            {
                var dataRowCount = view.DataRowCount;

                for (var rowHandle = 0; rowHandle < dataRowCount; rowHandle++)
                {
                    view.SetMasterRowExpanded(rowHandle, true);
                }
            }
            finally
            {
                view.EndUpdate();
            }
        }

        /// <summary>
        /// Returns NewObjectStr if no row has that name, otherwise NewObjectStr followed by 2, 3
        /// and so on; for example, with NewObjectStr and NewObjectStr2 already present it returns
        /// NewObjectStr3.
        /// </summary>
        private string GetNewObjectName()
        {
            var index = 1;

            while (true)
            {
                var name = NewObjectStr;

                if (index > 1)
                {
                    name += index.ToString();
                }

                // The comparison ignores case, so a row whose name differs only by letter case
                // also counts as taken.
                if (_inspectedObjects.All(item => string.Compare(name, item.Name, StringComparison.OrdinalIgnoreCase) != 0))
                {
                    return name;
                }

                index++;
            }
        }

        private void _gridView_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
            // Runs on every expansion, so each new detail view gets the parameter editor, the
            // captions and the event handlers.
            if (!(((GridView)sender).GetDetailView(e.RowHandle, e.RelationIndex) is GridView detailView))
            {
                return;
            }

            detailView.CustomRowCellEdit += _detailView_CustomRowCellEdit;

            var parameterColumn = detailView.Columns[_gridColumnParameter.FieldName];
            parameterColumn.ColumnEdit = _repositoryItemGridLookUpEdit;
            parameterColumn.Caption = ParameterStr;

            // For example, if the stored width is 120 and this view needs 150, then 150 becomes
            // the shared width and is pushed to the other detail views; if it needs 100, this view
            // just takes 120.
            var width = parameterColumn.GetBestWidth();

            if (_maxParameterNameWidth >= width)
            {
                parameterColumn.MinWidth = _maxParameterNameWidth;
            }
            else
            {
                _maxParameterNameWidth = width;

                // The walk stops at the first master row that has no visible GridView detail, so
                // only the views before it are widened.
                for (var rowHandle = 0; rowHandle < _gridView.RowCount; rowHandle++)
                {
                    if (!(_gridView.GetVisibleDetailView(rowHandle) is GridView visibleDetailView))
                    {
                        break;
                    }

                    visibleDetailView.Columns[_gridColumnParameter.FieldName].MinWidth = _maxParameterNameWidth;
                }
            }

            detailView.Columns[_columnInterval.FieldName].Caption = IntervalStr;
            detailView.Columns[_columnReminder.FieldName].Caption = ReminderStr;
            detailView.Columns[_columnAlert.FieldName].Caption = AlertStr;

            // Removing the handler before adding it keeps one RowCellStyle subscription per view,
            // however often the row expands.
            detailView.RowCellStyle -= _detailView_RowCellStyle;
            detailView.RowCellStyle += _detailView_RowCellStyle;
        }

        /// <summary>
        /// Parameter cells get the same bold or italic font as their entry in the lookup popup;
        /// names not found in _parameters keep the default font.
        /// </summary>
        private void _detailView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName != _gridColumnParameter.FieldName)
            {
                return;
            }

            var parameterName = (string)e.CellValue;
            var parameter = _parameters.FirstOrDefault(item => item.Name == parameterName);

            if (parameter != null)
            {
                e.Appearance.Font = GetFont(parameter, e.Appearance.Font);
            }
        }

        private void _repositoryItemComboBox_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            var rowHandle = _gridView.FocusedRowHandle;
            var index = _gridView.ViewRowHandleToDataSourceIndex(rowHandle);

            // The focused row must map to an item in _inspectedObjects; otherwise, for example
            // when no row is focused, the button does nothing.
            if (index < 0 || index > _inspectedObjects.Count - 1)
            {
                return;
            }

            switch (e.Button.Kind)
            {
                case ButtonPredefines.Delete:
                    if (XtraMessageBox.Show(this, DeleteText, DeleteCaption, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        _inspectedObjects.RemoveAt(index);
                    }
                    break;

                case ButtonPredefines.Plus:
                    var inspectedObject = _inspectedObjects[index];

                    // For example, with 5 parameters loaded, an object that already has 5 gets no
                    // new row.
                    if (inspectedObject == null || inspectedObject.Parameters.Count >= _parameters.Count)
                    {
                        return;
                    }

                    inspectedObject.Parameters.Add(new ParameterViewModel());
                    // Expanding the row shows the new blank parameter and, through
                    // MasterRowExpanded, sets up its detail view.
                    _gridView.SetMasterRowExpanded(rowHandle, true);
                    break;
            }
        }

        private void _repositoryItemComboBox_QueryPopUp(object sender, CancelEventArgs e)
        {
            // The data is fetched only while the list is empty, so if the fetch returns nothing it
            // is tried again on the next popup.
            if (_objectsData.Count == 0)
            {
                foreach (var objectData in GetInspectedObjectsData())
                {
                    _objectsData.Add(objectData);
                }
            }

            AdjustPopupSize((LookUpEdit)sender);
        }

        private InspectedObjectData[] GetInspectedObjectsData()
        {
            // Uses the first module that implements ITechControl and asks it, through the
            // provider, for its object data; a null result or one that is not an
            // InspectedObjectData array gives an empty array.
            var moduleGuid = _baseShellProvider.GetModulesGuidArray(module => module is ITechControl).FirstOrDefault();

            return _baseShellProvider.ExecuteByAnotherProvider(shell => (shell.module as ITechControl).GetInspectedObjectData(), moduleGuid) as InspectedObjectData[]
                   ?? new InspectedObjectData[0];
        }

        /// <summary>
        /// Runs on a background task from Load; it reads the device's module settings with
        /// inheritance and derives the lookup parameters from the calculation settings.
        /// </summary>
        private IEnumerable<LookUpParameter> GetParameters()
        {
            var result = new List<LookUpParameter>();
            var settings = _baseShellProvider.GetMySettings(SettingsType.Module, ElementType.Device, _currGuid, InheritType.Inherit);

            var calcPrmsSettings = ZennoDor.Extenders.GlobalSettingsExtenders.CloneObject(settings.OfType<CalcPrmsSettings>().FirstOrDefault());
            var corrByPrmsSettings = settings.OfType<CorrByPrmsSettings>().FirstOrDefault();
            // The synchronizer gets the cloned calculation settings and the correction settings
            // before the parameters are derived.
            _synchronizer.setSettings(calcPrmsSettings, corrByPrmsSettings);

            var techControlPrms = global::ZennoDor.Modules.DeviceDataHandler.DeviceDataHandler.getTechControlPrms(calcPrmsSettings, Localization.str_Months, Localization.str_Hours);
            result.AddRange(techControlPrms.Select(prm => new LookUpParameter(prm)));

            return result;
        }

        private void _repositoryItemComboBox_EditValueChanged(object sender, EventArgs e)
        {
            // Text typed into the editor that matches no lookup entry leaves the description as it
            // is.
            if (!(((LookUpEdit)sender).GetSelectedDataRow() is InspectedObjectData objectData))
            {
                return;
            }

            var index = _gridView.GetDataSourceRowIndex(_gridView.FocusedRowHandle);

            _inspectedObjects[index].Description = objectData.Description;
            // PostEditor saves the active editor's value to the row, so the new description and
            // the chosen name are stored together.
            _gridView.PostEditor();
        }

        private static void AdjustPopupSize(LookUpEdit lookUpEdit)
        {
            lookUpEdit.Properties.PopupFormWidth = lookUpEdit.Width;

            if (lookUpEdit.Properties.DataSource is IList list)
            {
                // The popup shows at most 7 rows: a list of 3 shows 3 rows, and a list of 12 shows
                // 7 rows with scrolling.
                lookUpEdit.Properties.DropDownRows = list.Count > 7 ? 7 : list.Count;
            }
        }

        private void _repositoryItemMemoExEdit_QueryPopUp(object sender, CancelEventArgs e)
        {
            var memoEdit = (MemoExEdit)sender;
            // The memo popup is made as wide as its cell editor.
            memoEdit.Properties.PopupFormWidth = memoEdit.Width;
        }

        private void _gridView_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            if (((GridView)sender).FocusedColumn != _columnObjectName)
            {
                return;
            }

            // Only the object-name column is checked; a null, empty or whitespace name keeps the
            // editor open and shows NameValidationStr.
            if (string.IsNullOrWhiteSpace(e.Value?.ToString()))
            {
                e.Valid = false;
                e.ErrorText = NameValidationStr;
            }
        }

        private void _repositoryItemGridLookUpEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind != ButtonPredefines.Delete)
            {
                return;
            }

            if (XtraMessageBox.Show(this, DeleteText, DeleteCaption, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // The focused view is the detail view that holds the editor, and its SourceRowHandle
            // is the handle of its master row in _gridView.
            var focusedView = (GridView)_grid.FocusedView;

            if (!(_gridView.GetDetailView(focusedView.SourceRowHandle, 0) is GridView detailView))
            {
                return;
            }

            var parameters = (IList<ParameterViewModel>)detailView.DataSource;
            var index = detailView.GetDataSourceRowIndex(detailView.FocusedRowHandle);

            // The detail data source is the object's parameter list, so removing from it removes
            // the parameter from the object itself.
            parameters.RemoveAt(index);

            // Once the last parameter is removed, the master row collapses instead of showing an
            // empty detail view.
            if (!parameters.Any())
            {
                _gridView.SetMasterRowExpanded(focusedView.SourceRowHandle, false);
            }
        }

        private void _repositoryItemGridLookUpEditView_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            var focusedView = (GridView)_grid.FocusedView;
            var detailView = (GridView)_gridView.GetDetailView(focusedView.SourceRowHandle, 0);

            if (detailView == null)
            {
                return;
            }

            // The popup's source is _parameters, so ListSourceRow indexes straight into it.
            var parameter = _parameters[e.ListSourceRow];
            var focusedRowHandle = detailView.FocusedRowHandle;

            // A parameter already chosen in another row of the same detail view is hidden; the
            // focused row's own choice stays visible. For example, with rows A and B and B
            // focused, every parameter except A is listed.
            for (var rowHandle = 0; rowHandle < detailView.RowCount; rowHandle++)
            {
                if (rowHandle == focusedRowHandle)
                {
                    continue;
                }

                var parameterName = (string)detailView.GetRowCellValue(rowHandle, _gridColumnParameter);

                if (parameter.Name == parameterName)
                {
                    e.Visible = false;
                    break;
                }
            }

            // Marking the row handled makes the grid use only this Visible decision.
            e.Handled = true;
        }

        private void _gridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column != _columnObjectName)
            {
                return;
            }

            var detailView = ((GridView)sender).GetDetailView(e.RowHandle, 0);

            if (detailView == null)
            {
                return;
            }

            // The full editor with its Plus button is used while the object has fewer parameters
            // than exist; after that, the copy with Plus disabled is used. Rows that have no
            // detail view yet keep the column's editor.
            e.RepositoryItem = detailView.RowCount < _parameters.Count ? _repositoryItemComboBox : _readOnlyComboBox;
        }

        private void _repositoryItemGridLookUpEditView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var parameter = (LookUpParameter)((GridView)sender).GetRow(e.RowHandle);
            e.Appearance.Font = GetFont(parameter, e.Appearance.Font);
        }

        /// <summary>
        /// Required parameters get bold, designer parameters get italic, and a parameter that is
        /// both gets bold italic.
        /// </summary>
        private static Font GetFont(LookUpParameter parameter, Font defaultFont)
        {
            var style = FontStyle.Regular;

            if (parameter.IsRequired)
            {
                style |= FontStyle.Bold;
            }

            if (parameter.IsByDesigner)
            {
                style |= FontStyle.Italic;
            }

            return new Font(defaultFont, style);
        }

        private void _detailView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName == _gridColumnParameter.FieldName)
            {
                return;
            }

            // Interval, reminder and alert cells of a row whose parameter is named "DateTime" use
            // the time-span editor; all other rows use the spin editor.
            var parameterName = ((GridView)sender).GetRowCellValue(e.RowHandle, _gridColumnParameter) as string;

            e.RepositoryItem = parameterName == "DateTime" ? _timeSpanEdit : _repositoryItemSpinEdit;
        }

        private void _repositoryTimeSpanParameter_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // The span's parts are read as calendar units: Days as years, Hours as months and
            // Minutes as days.
            var timeSpan = (TimeSpan)e.Value;

            var years = timeSpan.Days;
            var months = timeSpan.Hours;
            var days = timeSpan.Minutes;

            var result = string.Empty;

            if (years > 0)
            {
                result += $"{years} {GlobalSettings.CommonFields.str_Years} ";
            }

            if (months > 0)
            {
                result += $"{months} {GlobalSettings.CommonFields.str_Months} ";
            }

            // Days are shown whenever years or months were shown, even at zero; for example, 0
            // years, 2 months and 0 days gives "2 months 0 days" in the localized unit texts,
            // while an all-zero span gives an empty text.
            if (!string.IsNullOrWhiteSpace(result) || days > 0)
            {
                result += $"{days} {GlobalSettings.CommonFields.str_Days}";
            }

            e.DisplayText = result;
        }

        private void _repositoryItemTimeSpanEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Cancelling a null value keeps the previous one, so a cleared editor does not store
            // null.
            if (e.NewValue == null)
            {
                e.Cancel = true;
            }
        }

        private void _repositoryItemSpinEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Cancelling a null value keeps the previous number in the cell.
            if (e.NewValue == null)
            {
                e.Cancel = true;
            }
        }

        private void LoadParameters(IEnumerable<LookUpParameter> parameters)
        {
            // Items are added one at a time to the bound list, so the lookup editor sees each one
            // as it arrives.
            foreach (var parameter in parameters)
            {
                _parameters.Add(parameter);
            }
        }

        protected override void Dispose(Boolean disposing)
        {
            // Disposes the container that InitializeComponent's components are registered with,
            // then lets the base class dispose the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout of an add button above the grid. The grid's main view shows object
        /// name and description, and the level template _parametersView shows parameter, interval,
        /// reminder and alert as the embedded detail. The editors and the event handlers used above
        /// are also wired here.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions3 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject11 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions4 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject13 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject14 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject15 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject16 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions5 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject17 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject18 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject19 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject20 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions6 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject21 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject22 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject23 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject24 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions7 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject25 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject26 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject27 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject28 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions8 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject29 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject30 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject31 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject32 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions9 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject33 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject34 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject35 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject36 = new DevExpress.Utils.SerializableAppearanceObject();
            this._parametersView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._gridColumnParameter = new DevExpress.XtraGrid.Columns.GridColumn();
            this._repositoryItemGridLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this._repositoryItemGridLookUpEditView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._columnInterval = new DevExpress.XtraGrid.Columns.GridColumn();
            this._repositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this._columnReminder = new DevExpress.XtraGrid.Columns.GridColumn();
            this._columnAlert = new DevExpress.XtraGrid.Columns.GridColumn();
            this._grid = new DevExpress.XtraGrid.GridControl();
            this._gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._columnObjectName = new DevExpress.XtraGrid.Columns.GridColumn();
            this._repositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this._columnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this._repositoryItemMemoExEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this._timeSpanEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTimeSpanEdit();
            this._gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this._repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this._layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this._addObjectButton = new DevExpress.XtraEditors.SimpleButton();
            this._layoutControlGroupRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this._layoutItemAddButton = new DevExpress.XtraLayout.LayoutControlItem();
            this._layoutItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this._emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this._parametersView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._repositoryItemGridLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._repositoryItemGridLookUpEditView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._repositoryItemSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._repositoryItemComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._repositoryItemMemoExEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._timeSpanEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._repositoryItemLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControl)).BeginInit();
            this._layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlGroupRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutItemAddButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutItemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem)).BeginInit();
            this.SuspendLayout();
            // 
            // _parametersView
            // 
            this._parametersView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._gridColumnParameter,
            this._columnInterval,
            this._columnReminder,
            this._columnAlert});
            this._parametersView.GridControl = this._grid;
            this._parametersView.Name = global::ResourceStrings.DecryptString("", 59521);
            this._parametersView.OptionsView.ShowGroupPanel = false;
            this._parametersView.OptionsView.ShowIndicator = false;
            this._parametersView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this._detailView_CustomRowCellEdit);
            // 
            // _gridColumnParameter
            // 
            this._gridColumnParameter.Caption = global::ResourceStrings.DecryptString("", 63068);
            this._gridColumnParameter.ColumnEdit = this._repositoryItemGridLookUpEdit;
            this._gridColumnParameter.FieldName = global::ResourceStrings.DecryptString("", 57513);
            this._gridColumnParameter.Name = global::ResourceStrings.DecryptString("", 57485);
            this._gridColumnParameter.Visible = true;
            this._gridColumnParameter.VisibleIndex = 0;
            // 
            // _repositoryItemGridLookUpEdit
            // 
            this._repositoryItemGridLookUpEdit.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.False;
            this._repositoryItemGridLookUpEdit.AutoHeight = false;
            this._repositoryItemGridLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this._repositoryItemGridLookUpEdit.DisplayMember = global::ResourceStrings.DecryptString("", 58388);
            this._repositoryItemGridLookUpEdit.Name = global::ResourceStrings.DecryptString("", 61474);
            this._repositoryItemGridLookUpEdit.NullText = "";
            this._repositoryItemGridLookUpEdit.PopupFormMinSize = new System.Drawing.Size(10, 10);
            this._repositoryItemGridLookUpEdit.PopupSizeable = false;
            this._repositoryItemGridLookUpEdit.PopupView = this._repositoryItemGridLookUpEditView;
            this._repositoryItemGridLookUpEdit.ShowFooter = false;
            this._repositoryItemGridLookUpEdit.ValueMember = global::ResourceStrings.DecryptString("", 57513);
            this._repositoryItemGridLookUpEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this._repositoryItemGridLookUpEdit_QueryPopUp);
            this._repositoryItemGridLookUpEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this._repositoryItemGridLookUpEdit_ButtonPressed);
            this._repositoryItemGridLookUpEdit.EditValueChanged += new System.EventHandler(this._repositoryItemGridLookUpEdit_EditValueChanged);
            // 
            // _repositoryItemGridLookUpEditView
            // 
            this._repositoryItemGridLookUpEditView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this._repositoryItemGridLookUpEditView.Name = global::ResourceStrings.DecryptString("", 59342);
            this._repositoryItemGridLookUpEditView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._repositoryItemGridLookUpEditView.OptionsView.ShowColumnHeaders = false;
            this._repositoryItemGridLookUpEditView.OptionsView.ShowGroupPanel = false;
            this._repositoryItemGridLookUpEditView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this._repositoryItemGridLookUpEditView.OptionsView.ShowIndicator = false;
            this._repositoryItemGridLookUpEditView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this._repositoryItemGridLookUpEditView_RowCellStyle);
            this._repositoryItemGridLookUpEditView.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this._repositoryItemGridLookUpEditView_CustomRowFilter);
            // 
            // _columnInterval
            // 
            this._columnInterval.Caption = global::ResourceStrings.DecryptString("", 60336);
            this._columnInterval.ColumnEdit = this._repositoryItemSpinEdit;
            this._columnInterval.FieldName = global::ResourceStrings.DecryptString("", 60336);
            this._columnInterval.Name = global::ResourceStrings.DecryptString("", 61489);
            this._columnInterval.OptionsEditForm.StartNewRow = true;
            this._columnInterval.Visible = true;
            this._columnInterval.VisibleIndex = 1;
            // 
            // _repositoryItemSpinEdit
            // 
            this._repositoryItemSpinEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this._repositoryItemSpinEdit.AutoHeight = false;
            this._repositoryItemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._repositoryItemSpinEdit.Mask.UseMaskAsDisplayFormat = true;
            this._repositoryItemSpinEdit.Name = global::ResourceStrings.DecryptString("", 60836);
            this._repositoryItemSpinEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this._repositoryItemSpinEdit_EditValueChanging);
            // 
            // _columnReminder
            // 
            this._columnReminder.Caption = global::ResourceStrings.DecryptString("", 61161);
            this._columnReminder.ColumnEdit = this._repositoryItemSpinEdit;
            this._columnReminder.FieldName = global::ResourceStrings.DecryptString("", 61161);
            this._columnReminder.Name = global::ResourceStrings.DecryptString("", 57853);
            this._columnReminder.Visible = true;
            this._columnReminder.VisibleIndex = 2;
            // 
            // _columnAlert
            // 
            this._columnAlert.Caption = global::ResourceStrings.DecryptString("", 61982);
            this._columnAlert.ColumnEdit = this._repositoryItemSpinEdit;
            this._columnAlert.FieldName = global::ResourceStrings.DecryptString("", 61982);
            this._columnAlert.Name = global::ResourceStrings.DecryptString("", 61690);
            this._columnAlert.Visible = true;
            this._columnAlert.VisibleIndex = 3;
            // 
            // _grid
            // 
            this._grid.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.LevelTemplate = this._parametersView;
            gridLevelNode1.RelationName = global::ResourceStrings.DecryptString("", 58146);
            this._grid.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this._grid.Location = new System.Drawing.Point(2, 28);
            this._grid.MainView = this._gridView;
            this._grid.Margin = new System.Windows.Forms.Padding(0);
            this._grid.Name = global::ResourceStrings.DecryptString("", 61582);
            this._grid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this._repositoryItemSpinEdit,
            this._repositoryItemComboBox,
            this._repositoryItemMemoExEdit,
            this._repositoryItemGridLookUpEdit,
            this._timeSpanEdit});
            this._grid.Size = new System.Drawing.Size(570, 464);
            this._grid.TabIndex = 8;
            this._grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gridView,
            this._gridView1,
            this._gridView2,
            this._parametersView});
            // 
            // _gridView
            // 
            this._gridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this._gridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._columnObjectName,
            this._columnDescription});
            this._gridView.GridControl = this._grid;
            this._gridView.Name = global::ResourceStrings.DecryptString("", 63140);
            this._gridView.OptionsCustomization.AllowColumnMoving = false;
            this._gridView.OptionsCustomization.AllowFilter = false;
            this._gridView.OptionsDetail.DetailMode = DevExpress.XtraGrid.Views.Grid.DetailMode.Embedded;
            this._gridView.OptionsDetail.ShowDetailTabs = false;
            this._gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._gridView.OptionsSelection.UseIndicatorForSelection = false;
            this._gridView.OptionsView.ShowGroupPanel = false;
            this._gridView.OptionsView.ShowIndicator = false;
            this._gridView.MasterRowExpanded += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(this._gridView_MasterRowExpanded);
            this._gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this._gridView_CustomRowCellEdit);
            this._gridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this._gridView_ValidatingEditor);
            // 
            // _columnObjectName
            // 
            this._columnObjectName.Caption = global::ResourceStrings.DecryptString("", 57513);
            this._columnObjectName.ColumnEdit = this._repositoryItemComboBox;
            this._columnObjectName.FieldName = global::ResourceStrings.DecryptString("", 57513);
            this._columnObjectName.Name = global::ResourceStrings.DecryptString("", 63270);
            this._columnObjectName.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this._columnObjectName.Visible = true;
            this._columnObjectName.VisibleIndex = 0;
            // 
            // _repositoryItemComboBox
            // 
            this._repositoryItemComboBox.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.True;
            this._repositoryItemComboBox.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this._repositoryItemComboBox.AutoHeight = false;
            this._repositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, global::ResourceStrings.DecryptString("", 58379), null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, global::ResourceStrings.DecryptString("", 60770), null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, editorButtonImageOptions3, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, global::ResourceStrings.DecryptString("", 62086), null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this._repositoryItemComboBox.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(global::ResourceStrings.DecryptString("", 57513), global::ResourceStrings.DecryptString("", 57513))});
            this._repositoryItemComboBox.DisplayMember = global::ResourceStrings.DecryptString("", 57513);
            this._repositoryItemComboBox.Name = global::ResourceStrings.DecryptString("", 57501);
            this._repositoryItemComboBox.NullText = "";
            this._repositoryItemComboBox.PopupFormMinSize = new System.Drawing.Size(10, 10);
            this._repositoryItemComboBox.PopupSizeable = false;
            this._repositoryItemComboBox.ShowFooter = false;
            this._repositoryItemComboBox.ShowHeader = false;
            this._repositoryItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this._repositoryItemComboBox.ValueMember = global::ResourceStrings.DecryptString("", 57513);
            this._repositoryItemComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(this._repositoryItemComboBox_QueryPopUp);
            this._repositoryItemComboBox.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this._repositoryItemComboBox_ButtonPressed);
            this._repositoryItemComboBox.EditValueChanged += new System.EventHandler(this._repositoryItemComboBox_EditValueChanged);
            // 
            // _columnDescription
            // 
            this._columnDescription.Caption = global::ResourceStrings.DecryptString("", 62527);
            this._columnDescription.ColumnEdit = this._repositoryItemMemoExEdit;
            this._columnDescription.FieldName = global::ResourceStrings.DecryptString("", 62527);
            this._columnDescription.Name = global::ResourceStrings.DecryptString("", 58998);
            this._columnDescription.Visible = true;
            this._columnDescription.VisibleIndex = 1;
            // 
            // _repositoryItemMemoExEdit
            // 
            this._repositoryItemMemoExEdit.AutoHeight = false;
            this._repositoryItemMemoExEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._repositoryItemMemoExEdit.Name = global::ResourceStrings.DecryptString("", 62820);
            this._repositoryItemMemoExEdit.PopupFormMinSize = new System.Drawing.Size(10, 10);
            this._repositoryItemMemoExEdit.PopupFormSize = new System.Drawing.Size(0, 100);
            this._repositoryItemMemoExEdit.PopupSizeable = false;
            this._repositoryItemMemoExEdit.ShowIcon = false;
            this._repositoryItemMemoExEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this._repositoryItemMemoExEdit_QueryPopUp);
            // 
            // _timeSpanEdit
            // 
            this._timeSpanEdit.AllowEditSeconds = false;
            this._timeSpanEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this._timeSpanEdit.AutoHeight = false;
            this._timeSpanEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._timeSpanEdit.Mask.EditMask = global::ResourceStrings.DecryptString("", 57900);
            this._timeSpanEdit.MaxDays = 10;
            this._timeSpanEdit.MaxHours = 12;
            this._timeSpanEdit.MaxMinutes = 31;
            this._timeSpanEdit.Name = global::ResourceStrings.DecryptString("", 59963);
            this._timeSpanEdit.TimeEditStyle = DevExpress.XtraEditors.Repository.TimeEditStyle.SpinButtons;
            this._timeSpanEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this._repositoryItemTimeSpanEdit_EditValueChanging);
            this._timeSpanEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this._repositoryTimeSpanParameter_CustomDisplayText);
            // 
            // _gridView1
            // 
            this._gridView1.GridControl = this._grid;
            this._gridView1.Name = global::ResourceStrings.DecryptString("", 62378);
            // 
            // _gridView2
            // 
            this._gridView2.GridControl = this._grid;
            this._gridView2.Name = global::ResourceStrings.DecryptString("", 59710);
            // 
            // _repositoryItemLookUpEdit1
            // 
            this._repositoryItemLookUpEdit1.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.True;
            this._repositoryItemLookUpEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this._repositoryItemLookUpEdit1.AutoHeight = false;
            this._repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, editorButtonImageOptions4, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject13, serializableAppearanceObject14, serializableAppearanceObject15, serializableAppearanceObject16, global::ResourceStrings.DecryptString("", 58379), null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, true, false, editorButtonImageOptions5, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject17, serializableAppearanceObject18, serializableAppearanceObject19, serializableAppearanceObject20, global::ResourceStrings.DecryptString("", 60770), null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, editorButtonImageOptions6, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject21, serializableAppearanceObject22, serializableAppearanceObject23, serializableAppearanceObject24, global::ResourceStrings.DecryptString("", 62086), null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this._repositoryItemLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(global::ResourceStrings.DecryptString("", 57513), global::ResourceStrings.DecryptString("", 57513))});
            this._repositoryItemLookUpEdit1.DisplayMember = global::ResourceStrings.DecryptString("", 57513);
            this._repositoryItemLookUpEdit1.Name = global::ResourceStrings.DecryptString("", 58040);
            this._repositoryItemLookUpEdit1.NullText = "";
            this._repositoryItemLookUpEdit1.PopupFormMinSize = new System.Drawing.Size(10, 10);
            this._repositoryItemLookUpEdit1.PopupSizeable = false;
            this._repositoryItemLookUpEdit1.ShowFooter = false;
            this._repositoryItemLookUpEdit1.ShowHeader = false;
            this._repositoryItemLookUpEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this._repositoryItemLookUpEdit1.ValueMember = global::ResourceStrings.DecryptString("", 57513);
            // 
            // _repositoryItemLookUpEdit2
            // 
            this._repositoryItemLookUpEdit2.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.True;
            this._repositoryItemLookUpEdit2.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this._repositoryItemLookUpEdit2.AutoHeight = false;
            this._repositoryItemLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, editorButtonImageOptions7, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject25, serializableAppearanceObject26, serializableAppearanceObject27, serializableAppearanceObject28, global::ResourceStrings.DecryptString("", 58379), null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, true, false, editorButtonImageOptions8, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject29, serializableAppearanceObject30, serializableAppearanceObject31, serializableAppearanceObject32, global::ResourceStrings.DecryptString("", 60770), null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, editorButtonImageOptions9, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject33, serializableAppearanceObject34, serializableAppearanceObject35, serializableAppearanceObject36, global::ResourceStrings.DecryptString("", 62086), null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this._repositoryItemLookUpEdit2.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(global::ResourceStrings.DecryptString("", 57513), global::ResourceStrings.DecryptString("", 57513))});
            this._repositoryItemLookUpEdit2.DisplayMember = global::ResourceStrings.DecryptString("", 57513);
            this._repositoryItemLookUpEdit2.Name = global::ResourceStrings.DecryptString("", 63140);
            this._repositoryItemLookUpEdit2.NullText = "";
            this._repositoryItemLookUpEdit2.PopupFormMinSize = new System.Drawing.Size(10, 10);
            this._repositoryItemLookUpEdit2.PopupSizeable = false;
            this._repositoryItemLookUpEdit2.ShowFooter = false;
            this._repositoryItemLookUpEdit2.ShowHeader = false;
            this._repositoryItemLookUpEdit2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this._repositoryItemLookUpEdit2.ValueMember = global::ResourceStrings.DecryptString("", 57513);
            // 
            // _layoutControl
            // 
            this._layoutControl.AllowCustomization = false;
            this._layoutControl.Controls.Add(this._grid);
            this._layoutControl.Controls.Add(this._addObjectButton);
            this._layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._layoutControl.Location = new System.Drawing.Point(0, 0);
            this._layoutControl.Name = global::ResourceStrings.DecryptString("", 58608);
            this._layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(665, 106, 250, 350);
            this._layoutControl.Root = this._layoutControlGroupRoot;
            this._layoutControl.Size = new System.Drawing.Size(574, 494);
            this._layoutControl.TabIndex = 9;
            // 
            // _addObjectButton
            // 
            this._addObjectButton.Location = new System.Drawing.Point(2, 2);
            this._addObjectButton.Margin = new System.Windows.Forms.Padding(0);
            this._addObjectButton.Name = global::ResourceStrings.DecryptString("", 61739);
            this._addObjectButton.Size = new System.Drawing.Size(120, 22);
            this._addObjectButton.StyleController = this._layoutControl;
            this._addObjectButton.TabIndex = 0;
            this._addObjectButton.Text = global::ResourceStrings.DecryptString("", 62856);
            this._addObjectButton.Click += new System.EventHandler(this._addObjectButton_Click);
            // 
            // _layoutControlGroupRoot
            // 
            this._layoutControlGroupRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this._layoutControlGroupRoot.GroupBordersVisible = false;
            this._layoutControlGroupRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this._layoutItemAddButton,
            this._layoutItemGrid,
            this._emptySpaceItem});
            this._layoutControlGroupRoot.Name = global::ResourceStrings.DecryptString("", 59315);
            this._layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this._layoutControlGroupRoot.Size = new System.Drawing.Size(574, 494);
            this._layoutControlGroupRoot.TextVisible = false;
            // 
            // _layoutItemAddButton
            // 
            this._layoutItemAddButton.Control = this._addObjectButton;
            this._layoutItemAddButton.Location = new System.Drawing.Point(0, 0);
            this._layoutItemAddButton.Name = global::ResourceStrings.DecryptString("", 59755);
            this._layoutItemAddButton.Size = new System.Drawing.Size(124, 26);
            this._layoutItemAddButton.TextSize = new System.Drawing.Size(0, 0);
            this._layoutItemAddButton.TextVisible = false;
            // 
            // _layoutItemGrid
            // 
            this._layoutItemGrid.Control = this._grid;
            this._layoutItemGrid.Location = new System.Drawing.Point(0, 26);
            this._layoutItemGrid.Name = global::ResourceStrings.DecryptString("", 63680);
            this._layoutItemGrid.Size = new System.Drawing.Size(574, 468);
            this._layoutItemGrid.TextSize = new System.Drawing.Size(0, 0);
            this._layoutItemGrid.TextVisible = false;
            // 
            // _emptySpaceItem
            // 
            this._emptySpaceItem.AllowHotTrack = false;
            this._emptySpaceItem.Location = new System.Drawing.Point(124, 0);
            this._emptySpaceItem.Name = global::ResourceStrings.DecryptString("", 60192);
            this._emptySpaceItem.Size = new System.Drawing.Size(450, 26);
            this._emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // TechControlUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._layoutControl);
            this.Name = global::ResourceStrings.DecryptString("", 59867);
            this.Size = new System.Drawing.Size(628, 515);
            this.Load += new System.EventHandler(this.TechControl_Load);
            this.Controls.SetChildIndex(this._layoutControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this._parametersView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._repositoryItemGridLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._repositoryItemGridLookUpEditView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._repositoryItemSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._repositoryItemComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._repositoryItemMemoExEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._timeSpanEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._repositoryItemLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControl)).EndInit();
            this._layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlGroupRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutItemAddButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutItemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
