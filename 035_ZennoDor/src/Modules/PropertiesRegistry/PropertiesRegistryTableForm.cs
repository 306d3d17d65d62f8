/*
 * A dialog for editing the time-ranged values of one registry property in a grid, writing them
 * back to the PropertyTable only when the user confirms. The constructor reads the default start
 * and end times of day from module settings and looks up the device time zone. Load copies the
 * table's items into tableViewCollection, which the binding source displays, and Shown focuses the
 * item that is current at the present UTC time. While the user edits, the value editor for each
 * row is chosen by property type, and new rows and empty date cells get defaults. ValidateRow
 * rejects missing values, reversed intervals and overlapping intervals. Buttons in the value
 * editors open a calibration dialog, toggle a boolean or load a file, and FormClosed commits the
 * collection only when DialogResult is OK.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using GarraTix;
using GarraTix.Classes;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using System.ComponentModel;

namespace ZennoDor.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTableForm : DevExpress.XtraEditors.XtraForm
    {
        #region Constants

        /// <summary>
        /// Максимальный размер файла, в байтах
        /// </summary>
        private const int MaxFileSize = 10000000;

        #endregion

        #region Fields

        /// <summary>
        /// Shell access. It is passed to the value repository and the taring form, and is used to
        /// apply user properties and find the main form for error messages.
        /// </summary>
        private readonly IZennoDor shellProvider;

        /// <summary>
        /// Element whose time zone is looked up in the constructor and which is passed to the value
        /// repository in Load.
        /// </summary>
        private readonly Guid elementGuid;

        /// <summary>
        /// Device passed on to the calibration (taring) form.
        /// </summary>
        private readonly Guid deviceGuid;

        /// <summary>
        /// Property being edited. Its PropertyType selects editors, file filters and tooltip
        /// behaviour, and its items are replaced on OK.
        /// </summary>
        private readonly PropertyTable propertyTable;

        /// <summary>
        /// Device time zone that SetDate is given for every loaded or newly added row.
        /// </summary>
        private readonly TimeZoneInfo timeZoneInfo;

        /// <summary>
        /// Time of day from module settings. TableGridView_ShownEditor places it on today's date
        /// when an empty start cell is opened; it is zero if the settings could not be read.
        /// </summary>
        private TimeSpan startDate;

        /// <summary>
        /// Time of day from module settings. HandlerEndDateEditValueChanged applies it to a freshly
        /// picked end date; it is zero if the settings could not be read.
        /// </summary>
        private TimeSpan endDate;

        /// <summary>
        /// Appended to the window caption in Load.
        /// </summary>
        private readonly string propertyName;

        /// <summary>
        /// Коллеция, состоящая из записей в таблице (для форматированного отображения записей в таблице)
        /// </summary>
        private readonly List<PropertyTableItem> tableViewCollection = new List<PropertyTableItem>();

        /// <summary>
        /// True while the end-date editor may still substitute the default end time. It is cleared
        /// after one substitution and set again when an end-date editor closes.
        /// </summary>
        private bool newtime = true;

        /// <summary>
        /// User-facing message texts, kept as public fields so they can be replaced by
        /// translations.
        /// </summary>
        [Translatable]
        public string str_StartDateTimeValueError = "Стартовая дата должна быть больше или равна предыдущей записи";

        [Translatable]
        public string StrFileTooLarge = "Размер выбранного файла превышает максимально допустимый";

        [Translatable]
        public string StrWarning = "Внимание!";

        [Translatable]
        public string StrIncorrectTimeInterval = "Неверный временной интервал";

        [Translatable]
        public string StrIntersectTimeInterval = "Пересекаются временные интервалы";

        [Translatable]
        public string StrFieldRequired = "Данное поле является обязательным для заполнения";

        #endregion

        #region  Initializators

        /// <summary>
        /// Конструктор
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public PropertiesRegistryTableForm()
        {
            // Builds only the controls. Because Obsolete is marked as an error, calling this from
            // code does not compile; use the constructor with parameters.
            InitializeComponent();
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="shellProvider">AutoGRAPH</param>
        /// <param name="elementGuid">Guid элемента</param>
        /// <param name="deviceGuid"></param>
        /// <param name="propertyTable">Таблица свойства</param>
        /// <param name="propertyName"></param>
        public PropertiesRegistryTableForm(IZennoDor shellProvider, Guid elementGuid, Guid deviceGuid,
            PropertyTable propertyTable, string propertyName)
        {
            // The controls must exist first, because the ToolTipController assignment below
            // targets tableGridControl.
            InitializeComponent();
            // The first PropertiesRegistry module and its first common settings are cast to
            // ModComSettings. Any failure here is swallowed, so startDate and endDate stay
            // TimeSpan.Zero and the default times become 00:00:00.
            try
            {
                var settings = Global.Shell.InstalledModules.Where(p => p.Module is PropertiesRegistry)
                    .ToList();
                this.startDate = ((ModComSettings)settings[0].CommonSettings[0]).StartTime;
                this.endDate = ((ModComSettings)settings[0].CommonSettings[0]).EndTime;
            }
            
            catch (Exception)
            {
            }

            this.shellProvider = shellProvider;
            this.elementGuid = elementGuid;
            this.deviceGuid = deviceGuid;
            this.propertyTable = propertyTable;
            this.timeZoneInfo = ElementStatesStorage.GetDeviceTimeZone(shellProvider, elementGuid);
            this.propertyName = propertyName;
            // Image previews in tooltips are wired only for binary data properties, because
            // ToolTipController_GetActiveObjectInfo expects the row value to be image data.
            if (this.propertyTable.PropertyType == PropType.DataMemory)
            {
                this.tableGridControl.ToolTipController = this.toolTipController;
            }
        }


        #endregion

        #region Events

        /// <summary>
        /// Загрузка формы
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void FormTable_Load(object sender, EventArgs e)
        {
            // The external repository must be in place before rows are bound, because
            // GridView1CustomRowCellEdit casts ExternalRepository to
            // RegistryValuePersistentRepository. Editor buttons are routed to
            // RepositoryItem_ButtonPressed.
            this.tableGridControl.ExternalRepository = new RegistryValuePersistentRepository(this.shellProvider,
                this.tableGridControl.Container, null, this.elementGuid,
                new Action<object, ButtonPressedEventArgs>(this.RepositoryItem_ButtonPressed), false, false, true);

            // A table without items leaves the collection empty, and the grid starts with only the
            // new-item row.
            if (propertyTable.TableItems != null)
            {
                foreach (var i in propertyTable.TableItems)
                {
                    // Each item gets the device time zone before display, so its dates are shown
                    // for that zone.
                    i.SetDate(timeZoneInfo);
                    tableViewCollection.Add(i);
                }
            }

            this.tableBindingSource.DataSource = this.tableViewCollection;

            // Per the designer, the start column uses the same repository item, so this handler
            // also fires for start-date edits. The handler filters those out by checking the
            // focused column.
            this.endDateTimeColumn.ColumnEdit.EditValueChanged += HandlerEndDateEditValueChanged;
            // In Buffered mode the change event is raised after a short pause rather than on every
            // keystroke in the masked date text.
            this.endDateTimeColumn.ColumnEdit.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;

            this.Text = string.Concat(this.Text, @" - ", this.propertyName);
        }

        /// <summary>
        /// Показ формы: выбор текущей записи
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void FormTable_Shown(object sender, EventArgs e)
        {
            // Index of the item that covers the current UTC moment. It is used as a data index,
            // both for the grid handle and for TableItems below.
            int index = propertyTable.GetItemIndex(DateTime.UtcNow, PositionType.Current);
            tableGridView.RefreshData();
            tableGridView.FocusedRowHandle = tableGridView.GetRowHandle(index);
            tableGridView.SelectRow(tableGridView.FocusedRowHandle);
            // Only Tare properties open the calibration editor automatically when the form is
            // shown.
            if (propertyTable.PropertyType != PropType.Tare)
            {
                return;
            }

            // A negative index, meaning no matching item, or an index outside the table skips the
            // automatic editor.
            if (propertyTable.TableItems == null || index < 0 || index >= propertyTable.TableItems.Count())
            {
                return;
            }

            PropertyTableItem item = propertyTable.TableItems[index];
            if (item == null)
            {
                return;
            }

            // A value that is not a TareTable is replaced with an empty table so that the
            // calibration form always gets a usable object.
            if (!(item.RegistryValue is TareTable))
                item.RegistryValue = new TareTable();
            EditCalibrationTable((TareTable)item.RegistryValue);
        }

        /// <summary>
        /// Обработка события закрытия формы
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void FormTable_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Cancel or closing the window by other means discards all edits, and propertyTable is
            // left untouched.
            if (DialogResult != DialogResult.OK)
            {
                return;
            }

            // An empty grid clears the property's items instead of setting an empty list.
            if (tableViewCollection.Any())
            {
                propertyTable.SetItems(tableViewCollection);
            }
            else
            {
                propertyTable.ClearItems();
            }
        }

        /// <summary>
        /// Обработка нажатия клавиш в таблице
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void TableGridView_KeyDown(Object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            switch (key)
            {
                // Moves focus to the position after the last data row. With
                // NewItemRowPosition.Bottom set in the designer, that is where the new-item row
                // sits. Marking the key handled stops the grid's own Insert processing.
                case Keys.Insert:
                    tableGridView.RefreshData();
                    tableGridView.FocusedRowHandle =
                        tableGridView.GetRowHandle(tableGridView.DataRowCount);
                    e.Handled = true;
                    break;
                case Keys.Delete:
                    // BeginUpdate/EndUpdate wrap the multi-row delete so that the grid redraws
                    // once.
                    tableGridView.BeginUpdate();
                    // Data-source index of the focused row, adjusted below so that focus stays on
                    // the same record after deletions.
                    int focusedRowHandle = tableGridView.GetDataSourceRowIndex(tableGridView.FocusedRowHandle);
                    int[] selectedRows = tableGridView.GetSelectedRows();
                    if (selectedRows.Length > 0)
                    {
                        // The selected rows are processed from the last array element to the
                        // first. Each deleted row that lies before the focus shifts the focus
                        // index down by one. Example: focus at data index 5 with rows 2 and 5
                        // selected: row 5 leaves the index unchanged, row 2 lowers it to 4.
                        for (int i = selectedRows.Length - 1; i >= 0; i--)
                        {
                            int selectedRow = selectedRows[i];
                            if (tableGridView.GetDataSourceRowIndex(selectedRow) < focusedRowHandle)
                            {
                                focusedRowHandle--;
                            }
                            tableGridView.DeleteRow(selectedRow);
                        }

                        // If the focus index now points past the end, it is clamped to the last
                        // remaining row. With no rows left this yields -1.
                        if (focusedRowHandle >= tableGridView.DataRowCount)
                        {
                            focusedRowHandle = tableGridView.DataRowCount - 1;
                        }
                        tableGridView.FocusedRowHandle = tableGridView.GetRowHandle(focusedRowHandle);
                        tableGridView.SelectRow(tableGridView.FocusedRowHandle);
                    }

                    tableGridView.EndUpdate();
                    e.Handled = true;
                    break;
                case Keys.Escape:
                    // While a column error is shown, Escape is swallowed so that the grid does not
                    // cancel or leave the row in its own way.
                    if (tableGridView.HasColumnErrors)
                    {
                        e.Handled = true;
                    }

                    break;
            }
        }

        private void TableGridView_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
        }

        /// <summary>
        /// Нажатие кнопки в редакторе значения
        /// </summary>
        private void RepositoryItem_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // The focused row may be null, for example when the button is pressed in the new-item
            // row before a record exists.
            var row = (PropertyTableItem)tableGridView.GetFocusedRow();
            var key = e.Button.Kind;
            switch (key)
            {
                // Ellipsis opens the calibration table. Without a focused record, a new item is
                // created and added directly to the collection, and after the dialog the grid is
                // refreshed and the last position is focused.
                case ButtonPredefines.Ellipsis:
                    bool needselectRow = false;
                    if (row == null)
                    {
                        row = new PropertyTableItem();
                        tableViewCollection.Add(row);
                        needselectRow = true;
                    }

                    if (!(row.RegistryValue is TareTable))
                        row.RegistryValue = new TareTable();
                    EditCalibrationTable((TareTable)row.RegistryValue);
                    if (needselectRow == true)
                    {
                        tableGridControl.RefreshDataSource();
                        tableGridView.RefreshData();
                        tableGridView.FocusedRowHandle = tableViewCollection.Count - 1;
                        tableGridView.SelectRow(tableGridView.FocusedRowHandle);
                    }

                    break;
                // Glyph toggles a boolean value. Convert.ToBoolean turns null into false, so an
                // unset value becomes true on its first press.
                case ButtonPredefines.Glyph:
                    if (row != null)
                    {
                        bool switchOff = Convert.ToBoolean(row.RegistryValue);
                        switchOff = !switchOff;
                        tableGridView.ClearSelection();
                        row.RegistryValue = switchOff;
                        // The cell is redrawn explicitly because the value was changed on the
                        // object rather than through the editor.
                        tableGridView.RefreshRowCell(tableGridView.FocusedRowHandle, valueColumn);
                    }

                    break;
                // Plus loads a file, but only for text or binary data properties. The editor is
                // closed first so that its pending value does not overwrite the loaded one.
                case ButtonPredefines.Plus:
                    if (row != null)
                    {
                        if (propertyTable.PropertyType == PropType.TextMemory ||
                            propertyTable.PropertyType == PropType.DataMemory)
                        {
                            tableGridView.CloseEditor();
                            OpenFile(row);
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Обработка события формат записи
        /// </summary>
        private void GridView1CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Only the value column gets a per-row editor. The date and tare columns keep the
            // editors assigned in the designer.
            if (e.Column != this.valueColumn)
            {
                return;
            }

            var item = ((GridView)sender).GetRow(e.RowHandle) as PropertyTableItem;
            // For boolean properties an unset value is turned into false before the editor is
            // chosen, so the editor never receives null.
            if (item != null && propertyTable.PropertyType == PropType.Boolean)
            {
                if (item.RegistryValue == null)
                {
                    item.RegistryValue = false;
                }
            }

            // The editor is picked from the shared repository by property type and the row's
            // current value. The new-item row passes a null value.
            e.RepositoryItem =
                TableViewHelper.GetPropertyEditor((RegistryValuePersistentRepository)this.tableGridControl.ExternalRepository,
                    this.propertyTable.PropertyType, item == null ? null : item.RegistryValue);
        }

        /// <summary>
        /// Изменение конечного времени
        /// </summary>
        private void HandlerEndDateEditValueChanged(object sender, EventArgs e)
        {

            // The row is read before the focused-column check. When the start column is being
            // edited, the handler returns without using it.
            var gridView = this.tableGridView;
            var row = (PropertyTableItem)gridView.GetFocusedRow();

            if (gridView.FocusedColumn != this.endDateTimeColumn)
            {
                return;
            }

            // The sender is the live DateEdit editor that the shared repository item created.
            var item = (DateEdit)sender;
            if (item.EditValue is DateTime)
            {
                // The default time is applied only when the row has no stored end date yet and no
                // substitution has happened in this editing session. Example: picking 15 March
                // with endDate 18:30:00 gives 15 March 18:30:00.
                DateTime? prevTime = row.GetUtcEndDate();
                if (!prevTime.HasValue && newtime == true)
                {
                    DateTime timeUtc = ((DateTime)item.EditValue);
                    item.EditValue = new DateTime(timeUtc.Year, timeUtc.Month, timeUtc.Day, endDate.Hours,
                        endDate.Minutes, endDate.Seconds);
                    // Setting EditValue raises this event again. The cleared flag keeps that
                    // second run from changing the time again.
                    newtime = false;
                }
            }
        }

        /// <summary>
        /// Показ редактора ячейки: подстановка стартового времени по умолчанию
        /// </summary>
        private void TableGridView_ShownEditor(object sender, EventArgs e)
        {
            GridView view = sender as GridView;
            // Only an empty start cell is filled: today's local date combined with startDate. For
            // example, with startDate 08:00:00 the cell shows today at 08:00.
            if (view.ActiveEditor != null && view.FocusedColumn == this.startDateTimeColumn &&
                view.ActiveEditor.EditValue == null)
            {
                DateTime now = DateTime.Now;
                view.ActiveEditor.EditValue = new DateTime(now.Year, now.Month, now.Day, startDate.Hours,
                    startDate.Minutes, startDate.Seconds);
            }
        }

        /// <summary>
        /// Скрытие редактора ячейки
        /// </summary>
        private void TableGridView_HiddenEditor(object sender, EventArgs e)
        {
            // Closing an end-date editor re-arms the default end-time substitution for the next
            // edit.
            if (tableGridView.FocusedColumn == this.endDateTimeColumn)
            {
                newtime = true;
            }
        }

        /// <summary>
        /// Инициализация новой строки
        /// </summary>
        private void TableGridView_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            // The row handle is converted to a data-source index because sorting by start date
            // makes handles differ from list positions.
            int newRow = ((GridView)sender).GetDataSourceRowIndex(e.RowHandle);
            PropertyTableItem item = this.tableViewCollection[newRow];
            item.SetDate(timeZoneInfo);
        }

        /// <summary>
        /// Задание размера всплывающего окна редактора
        /// </summary>
        private void RepositoryItemMemoEdit_QueryPopUp(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The designer sets a 10x10 popup size, so the minimum is raised to the cell editor's
            // own size and the popup is at least as large as the cell.
            var memoEdit = (MemoExEdit)sender;
            memoEdit.Properties.PopupFormMinSize = memoEdit.Size;
        }

        /// <summary>
        /// Обработка нажатий клавиш в ячейке
        /// </summary>
        private void FormatType_QueryProcessKey(Object sender, QueryProcessKeyEventArgs e)
        {
            // Arrow keys are claimed by the date editor so they move within the masked date and
            // time text instead of navigating grid cells.
            if (e.KeyData == Keys.Up || e.KeyData == Keys.Down || e.KeyData == Keys.Left || e.KeyData == Keys.Right)
            {
                e.IsNeededKey = true;
            }
        }

        #endregion

        #region Методы

        /// <summary>
        /// Закрытие окна с результатом OK
        /// </summary>
        private void OkSimpleButton_Click(Object sender, EventArgs e)
        {
            // Setting DialogResult before Close lets FormTable_FormClosed commit the edits.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Закрытие окна с результатом Cancel
        /// </summary>
        private void CancelSimpleButton_Click(Object sender, EventArgs e)
        {
            // A non-OK result makes FormTable_FormClosed skip the commit.
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Проверка введенной даты записи
        /// </summary>
        private void TableGridView_ValidateRow(Object sender, ValidateRowEventArgs e)
        {
            var item = (PropertyTableItem)e.Row;
            GridView view = sender as GridView;
            // Errors from an earlier validation are cleared, so only the problems found in this
            // pass are shown.
            view.ClearColumnErrors();

            if (item == null)
            {
                return;
            }

            // A missing value marks the value column, but the date checks below still run so that
            // all errors appear together.
            if (item.RegistryValue == null)
            {
                view.SetColumnError(valueColumn, StrFieldRequired);
                e.Valid = false;
            }

            // Another row with exactly the same UTC start date makes this row invalid. The overlap
            // test is skipped in that case.
            if (item.GetUtcStartDate() != null &&
                tableViewCollection.FirstOrDefault(x => x != item && x.GetUtcStartDate() == item.GetUtcStartDate()) != null)
            {
                view.SetColumnError(startDateTimeColumn, StrFieldRequired);
                e.Valid = false;
            }
            else if (item.GetUtcStartDate() != null || item.GetUtcEndDate() != null)
            {
                // A missing start is treated as open since DateTime.MinValue. A missing end is
                // treated as one day after the start.
                DateTime start = item.GetUtcStartDate() != null
                    ? item.GetUtcStartDate().GetValueOrDefault()
                    : DateTime.MinValue;
                DateTime end = item.GetUtcEndDate() != null
                    ? item.GetUtcEndDate().GetValueOrDefault()
                    : item.GetUtcStartDate().GetValueOrDefault().AddDays(1);
                var equalez = DateTime.Compare(start, end);
                // A start later than the end is rejected. Equal start and end pass this check.
                if (equalez > 0)
                {
                    e.Valid = false;
                    view.SetColumnError(startDateTimeColumn, StrIncorrectTimeInterval);
                }
                else
                {
                    // Each other row that has a date is turned into an interval in the same way.
                    // The first conflict stops the loop, and rows with no dates at all are
                    // ignored.
                    foreach (var itemka in tableViewCollection)
                    {
                        if (itemka != item && (itemka.GetUtcStartDate() != null || itemka.GetUtcEndDate() != null))
                        {
                            var startItemka = itemka.GetUtcStartDate() != null
                                ? itemka.GetUtcStartDate().GetValueOrDefault()
                                : DateTime.MinValue;
                            var endItemka = itemka.GetUtcEndDate() != null
                                ? itemka.GetUtcEndDate().GetValueOrDefault()
                                : itemka.GetUtcStartDate().GetValueOrDefault().AddDays(1);
                            // The intervals conflict when the starts are equal, this start lies
                            // inside the other interval, this end lies inside it (exclusive of its
                            // start, inclusive of its end), or this interval contains the other.
                            // Example: this row starts at 10:00 with no end, so it ends at 10:00
                            // the next day; a row starting at 20:00 the same day matches the third
                            // test.
                            if (startItemka == start ||
                                (startItemka <= start) && (start < endItemka) ||
                                (startItemka < end) && (end <= endItemka) ||
                                (start <= startItemka && endItemka <= end))
                            {
                                e.Valid = false;
                                view.SetColumnError(startDateTimeColumn, StrIntersectTimeInterval);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Обработка ошибки проверки строки
        /// </summary>
        private void TableGridView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // The grid's own error dialog is suppressed. The row stays invalid, and the column
            // errors set in ValidateRow are the feedback.
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        #endregion

        #region Helpers
        /// <summary>
        /// Выбор файла
        /// </summary>
        /// <param name="item">Выбранная строка</param>
        private void OpenFile(PropertyTableItem item)
        {
            // The file filter follows the property type: binary data expects .bin files, and text
            // memory expects .txt files.
            if (propertyTable.PropertyType == PropType.DataMemory)
            {
                openFileDialog.Filter = @"Bin Files|*.bin";
            }
            else
            {
                openFileDialog.Filter = @"Text Files|*.txt";
            }

            if (openFileDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            try
            {
                using (Stream stream = openFileDialog.OpenFile())
                {
                    // Files larger than MaxFileSize (10,000,000 bytes) are refused with a warning,
                    // and the value is left unchanged.
                    if (stream.Length > (long)PropertiesRegistryTableForm.MaxFileSize)
                    {
                        MessageBox.Show(this, StrFileTooLarge, StrWarning, MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        // The whole file is read into a buffer of its exact length and stored
                        // together with its file name without the directory.
                        byte[] bytes = new byte[stream.Length];
                        RegistryPropertyBinaryData registry = new RegistryPropertyBinaryData();
                        int length = stream.Read(bytes, 0, bytes.Length);
                        registry.SetBinaryData(bytes);
                        registry.FileName = Path.GetFileName(openFileDialog.FileName);
                        // The value is assigned last, so any exception while opening or reading
                        // leaves the item's previous value in place.
                        item.RegistryValue = registry;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Открытие формы с таблицей калибровок
        /// </summary>
        private void EditCalibrationTable(TareTable tables)
        {
            // Any open cell editor is closed first so that its pending edit is applied before the
            // modal form takes over.
            tableGridView.CloseEditor();
            var models = Global.Shell.propertiesRegistryModule.ShellProvider.GetSettings(
                SettingsType.Tare, ElementType.All, Guid.Empty, InheritType.Inheritable);
            // The first inheritable Tare view settings are used when available; otherwise new
            // defaults are created.
            var v = models != null && models.Length >= 1 ? models[0] as ViewSettings : null;
            if (v == null)
            {
                v = new ViewSettings();
            }
            

            PropertiesRegistryTaringForm form = new PropertiesRegistryTaringForm(this.shellProvider, this.deviceGuid);
            form.SetSettings(v);
            form.Icon = this.Icon;

            shellProvider.SetUserProperties(form);
            // The calibration form receives the TareTable object held by the row.
            form.propertyItems = tables;

            form.ShowDialog(this);

            // The size is saved afterwards: the restore bounds when the window was maximized, so
            // that a later normal-state open does not get the full-screen size.
            v.SetSize(form.WindowState != FormWindowState.Maximized
                ? form.Size
                : form.RestoreBounds.Size);
            v.SetWindowState(form.WindowState);
        }

        /// <summary>
        /// Обработка события при всплывании подсказки
        /// </summary>
        private void ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            try
            {
                GridHitInfo gridHitInfo;
                // Info that is already set means a tooltip was supplied elsewhere, and it is kept.
                if (e.Info != null)
                {
                    return;
                }

                if (e.SelectedControl != this.tableGridControl)
                {
                    return;
                }

                // Only cells of the value column in data rows get a preview.
                gridHitInfo = this.tableGridView.CalcHitInfo(e.ControlMousePosition);
                if (gridHitInfo.Column != this.valueColumn)
                {
                    return;
                }

                if (!gridHitInfo.InRowCell)
                {
                    return;
                }

                var row = (PropertyTableItem)tableGridView.GetRow(gridHitInfo.RowHandle);
                if (row != null)
                {
                    if (row.RegistryValue is RegistryPropertyBinaryData)
                    {
                        var registry = row.RegistryValue as RegistryPropertyBinaryData;
                        // The stored bytes are decoded as an image. Data that is not an image
                        // throws and is reported by the catch block below.
                        using (var picStream = new MemoryStream(registry.GetBinaryData()))
                        {
                            var pic = new Bitmap(picStream);
                            Size newPicSize = new Size();
                            // The longer side is scaled to 300 pixels and the aspect ratio is
                            // kept. Example: 600x200 gives a ratio of 0.333 and a size of 300x100,
                            // and 100x400 gives 0.25 and 75x300.
                            if (pic.Width > pic.Height)
                            {
                                var proportion = (double)pic.Height / (double)pic.Width;
                                if (proportion == 0) proportion = 1;
                                newPicSize = new Size(300, (int)(300 * proportion));
                            }
                            else
                            {
                                var proportion = (double)pic.Width / (double)pic.Height;
                                if (proportion == 0) proportion = 1;
                                newPicSize = new Size((int)(300 * proportion), 300);
                            }
                            pic = new Bitmap(pic, newPicSize);
                            e.Info = new ToolTipControlInfo(row, string.Empty);
                            SuperToolTip superTip = new SuperToolTip();
                            SuperToolTipSetupArgs superArgs = new SuperToolTipSetupArgs();
                            superArgs.Contents.Image = pic;
                            // A title with the file name and a footer separator is added only when
                            // a file name is stored.
                            if (registry.FileName != string.Empty)
                            {
                                superArgs.ShowFooterSeparator = true;
                                superArgs.Title.Font = new Font(@"Arial", 12);
                                superArgs.Title.Text = registry.FileName;
                            }
                            superTip.Setup(superArgs);
                            e.Info.SuperTip = superTip;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are shown in an error box centred on the main form instead of being
                // thrown from the tooltip event.
                ZennoDor.TraceErrorMessageBoxOwnerCenter(Global.GetMainForm(this.shellProvider),
                    LocalizationHelper.FailedToLoadImage + ex.ToStringEx());
            }
        }
        #endregion
    }
}
