/*
 * Edits a property's time-stamped entries in a grid dialog and writes them back to the property
 * table only when the dialog closes with OK. The constructor captures the device time zone and a
 * default start time of day from module settings; Load copies the non-empty entries into a binding
 * list that the grid is bound to and installs the repository that supplies per-type value editors.
 * The start and end columns are unbound, so CustomUnboundColumnData converts between stored UTC
 * and device-local time on every read and write. ValidateRow rejects rows with no value, a second
 * row without a start, reversed intervals and overlapping intervals. Shown focuses the entry
 * nearest to now and, for table-typed properties, opens the tare editor at once; binary values
 * come from a file picker, and image values get a scaled preview tooltip.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Modules.PropertiesRegistry;
using ZennoDor.UI.Classes;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTableForm : XtraForm
    {
        /// <summary>
        /// Working list the grid edits; the property table is only rewritten from it in FormClosed
        /// after OK.
        /// </summary>
        private readonly BindingList<PropertyTableItem> _bindingList = new BindingList<PropertyTableItem>();

        private readonly GarraTix.UI.IZennoDor _shellProvider;

        private readonly Guid _elementGuid;
        private readonly Guid _deviceGuid;
        private readonly PropertyTable _propertyTable;
        /// <summary>
        /// Fetched by the element guid in the constructor; used to show stored UTC times as
        /// device-local times and to convert edited times back to UTC.
        /// </summary>
        private readonly TimeZoneInfo _deviceTimeZone;
        /// <summary>
        /// Time of day put into an empty start cell when its editor opens; stays at midnight if
        /// reading the module settings fails.
        /// </summary>
        private TimeSpan _startTimeToday = new TimeSpan(0, 0, 0);
        private TimeSpan _endTimeToday = new TimeSpan(0, 0, 0);
        private readonly string _propertyName;
        
        private bool _firstPress = true;

        /// <summary>
        /// Fields marked Translatable hold the user-facing texts shown in cell errors and message
        /// boxes.
        /// </summary>
        [Translatable]
        public string str_StartDateTimeValueError = "Значение поля «{0}» должно быть больше значения поля «{1}»";
        [Translatable]
        public string StrFileTooLarge = "Максимальный размер файла - 10МБ";
        [Translatable]
        public string StrWarning = "Предупреждение";
        [Translatable]
        public string StrIncorrectTimeInterval = "Время конца метки не может быть раньше времени начала";
        [Translatable]
        public string StrIntersectTimeInterval = "Нельзя добавлять пересекающиеся метки";
        [Translatable]
        public string StrFieldRequired = "Поле обязательно для заполнения";

        /// <summary>
        /// Marked obsolete with error set to true, so any compiled call to it fails; it only builds
        /// the controls and leaves every field unset.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public PropertiesRegistryTableForm()
        {
            this.InitializeComponent();
        }

        public PropertiesRegistryTableForm(GarraTix.UI.IZennoDor shellProvider, Guid elementGuid, Guid deviceGuid, PropertyTable propertyTable, string propertyName)
        {
            this.InitializeComponent();

            _shellProvider = shellProvider;
            _elementGuid = elementGuid;
            _deviceGuid = deviceGuid;
            _propertyTable = propertyTable;
            _propertyName = propertyName;
            _deviceTimeZone = _shellProvider.GetDeviceTimeZone(elementGuid);

            // Only image properties get the tooltip controller, so hover previews appear for that
            // type alone.
            if(_propertyTable.type == PropType.Image)
                gridControl.ToolTipController = toolTipController;

            try
            {
                // Takes the first installed module whose module object is PropertiesRegistry and
                // expects its first common setting to be ModComSettings; if there is no such
                // module, the indexing throws and the catch keeps the midnight defaults.
                List<InstalledModule> settings = AppBootstrap.ModuleRegistry.GetModulesIncludesAutoAdded()
                    .Where(t => t.Module is PropertiesRegistry)
                    .ToList();
                _startTimeToday = ((ModComSettings)settings[0].CommonSettings[0]).defaultTimeStartProp;
                _endTimeToday = ((ModComSettings)settings[0].CommonSettings[0]).defaultTimeEndProp;
            }
            catch (Exception)
            {
            }
        }

        private void PropertiesRegistryTableForm_Load(object sender, EventArgs e)
        {
            // Per-row caption editors are taken from this repository in CustomRowCellEdit, so it
            // has to be installed here before rows are drawn.
            gridControl.ExternalRepository = new RegistryValuePersistentRepository(_shellProvider, gridControl.LookAndFeel, null, true, RegistryValue_ButtonPressed, false, true, true);

            if (_propertyTable.Entries != null)
            {
                foreach (var item in _propertyTable.Entries)
                {
                    // An entry is dropped only when its value and both dates are null; an entry
                    // with a null value but a date is kept, so validation marks it.
                    if (item.value == null)
                    {
                        if (item.endDT == null && item.startDT == null)
                        {
                            continue;
                        }
                    }

                    _bindingList.Add(item);
                }
            }

            bindingSourceGridValue.DataSource = _bindingList;

            GridCopyPasteHelper<PropertyTableItem>.InitializeCopyPaste(ZennoDor.Classes.GlobalSettings.CommonFields, gridView1, barManager, null, null, false, false);

            Text += @". " + _propertyName;

            // The end column shares its repository item with the start column, so the buffered
            // firing mode and this handler apply to edits in both date columns.
            colEndDT.ColumnEdit.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            colEndDT.ColumnEdit.EditValueChanged += ColumnEdit_EditValueChanged;
        }

        private void PropertiesRegistryTableForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing by Cancel or the title bar leaves the property table untouched.
            if (DialogResult != DialogResult.OK)
                return;

            // An empty list clears the table through removeAllEntries instead of passing an empty
            // collection to setEntries.
            if (_bindingList.Any())
            {
                _propertyTable.setEntries(_bindingList);
            }
            else
            {
                _propertyTable.removeAllEntries();
            }
        }

        private void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // While a column error is shown, Escape is marked handled so the grid does not
                // process it.
                case Keys.Escape:
                    if (gridView1.HasColumnErrors)
                        e.Handled = true;
                    break;
                // With the new-item row at the bottom, visible index DataRowCount is that row; for
                // example, with 3 data rows, index 3 focuses the new-item row.
                case Keys.Insert:
                    gridView1.ClearSelection();
                    gridView1.FocusedRowHandle = gridView1.GetVisibleRowHandle(gridView1.DataRowCount);
                    e.Handled = true;
                    break;
                case Keys.Delete:
                {
                    // BeginUpdate and EndUpdate wrap the deletions so the view is refreshed once.
                    gridView1.BeginUpdate();

                    int focusedRow = gridView1.GetVisibleIndex(gridView1.FocusedRowHandle);
                    int[] selectedRows = gridView1.GetSelectedRows();

                    if (selectedRows.Length != 0)
                    {
                        // Deletes from the last selected row backwards; each deleted row above the
                        // focused one moves the focus index up by one, so with focus at index 4
                        // and rows 1 and 2 selected, the focus ends at index 2.
                        for (int i = selectedRows.Length - 1; i >= 0; i--)
                        {
                            int row = selectedRows[i];

                            if (gridView1.GetVisibleIndex(row) < focusedRow)
                                focusedRow--;

                            gridView1.DeleteRow(row);
                        }

                        // Keeps focus on the last remaining row when the focused row was at the
                        // end; with no rows left this gives -1.
                        if (focusedRow >= gridView1.DataRowCount)
                            focusedRow = gridView1.DataRowCount - 1;

                        gridView1.FocusedRowHandle = gridView1.GetVisibleRowHandle(focusedRow);
                        gridView1.SelectRow(gridView1.FocusedRowHandle);
                    }

                    gridView1.EndUpdate();
                    e.Handled = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Replaces the item's value with the chosen file's bytes and bare file name; the dialog
        /// filter depends on the property type.
        /// </summary>
        private void buttonEditTareTable(PropertyTableItem tableItem)
        {
            RegistryPropertyBinaryData val;

            switch (_propertyTable.type)
            {
                case PropType.Image:
                    openFileDialog.Filter = global::ZennoDor.Properties.Resources.ImageFileFilter;
                    break;
                default:
                    openFileDialog.Filter = global::ZennoDor.Properties.Resources.AllFilesFileFilter;
                    break;
            }

            if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                return;

            try
            {
                using (var stream = openFileDialog.OpenFile())
                {
                    // Files over 10,000,000 bytes get a warning and leave the current value
                    // unchanged.
                    if (stream.Length > 10000000)
                    {
                        XtraMessageBox.Show(this, StrFileTooLarge, StrWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    var content = new byte[stream.Length];

                    val = new RegistryPropertyBinaryData();
                    val.name = Path.GetFileName(openFileDialog.FileName);

                    stream.Read(content, 0, content.Length);
                    val.content = content;
                }

                // Assigned only after the file was read, so a cancelled dialog, an oversized file
                // or an exception keeps the previous value.
                tableItem.value = val;
            }
            catch (Exception)
            {
            }
        }

        private void buttonEditTareTable(TareTable tableTare)
        {
            // Closes any open cell editor before the modal taring dialog takes focus.
            gridView1.HideEditor();

            GarraTix.IAutoGRAPHSettings[] settings = AppBootstrap.ModuleRegistry.propertiesRegistryModule.ShellProvider
                .GetMySettings(SettingsType.User, ElementType.User, Guid.Empty, InheritType.Single);
            // Falls back to new settings when nothing is returned or the first entry is not
            // ViewSettings.
            ViewSettings settingsView = (settings?.Length >= 1) ? settings[0] as ViewSettings : null;

            if (settingsView == null)
                settingsView = new ViewSettings();

            PropertiesRegistryTaringForm tForm = new PropertiesRegistryTaringForm(_shellProvider, _deviceGuid);
            tForm.ViewSettings = settingsView;
            tForm.RightToLeft = RightToLeft;

            _shellProvider.TranslateForm(tForm);

            tForm.tareTable = tableTare;
            tForm.ShowDialog(this);

            // When maximized, RestoreBounds gives the normal window size, so the stored size is
            // the one used the next time the window is restored.
            settingsView.taringFormSize = (tForm.WindowState == System.Windows.Forms.FormWindowState.Maximized) ? tForm.RestoreBounds.Size : tForm.Size;
            settingsView.TaringFormState = tForm.WindowState;
        }

        private void gridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Only the caption column gets a per-row editor, chosen by property type and the row's
            // current value.
            if (e.Column != colCaption)
                return;

            var propertyTableItem = ((GridView)sender).GetRow(e.RowHandle) as PropertyTableItem;

            if (propertyTableItem != null && _propertyTable.type == PropType.RegistryValueLogic)
            {
                // For logic properties a null value is set to false before the editor is chosen,
                // which also writes false into the row object.
                if (propertyTableItem.value == null)
                    propertyTableItem.value = false;
            }

            e.RepositoryItem = (gridControl.ExternalRepository as RegistryValuePersistentRepository).GetRepositoryItem(_propertyTable.type,
                (propertyTableItem == null) ? null : propertyTableItem.value);
        }

        private void gridView1_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            var index = gridView1.GetDataSourceRowIndex(e.RowHandle);
        }

        private void repositoryItemMemoEdit_QueryPopUp(object sender, CancelEventArgs e)
        {
            var memoEdit = (MemoExEdit)sender;
            // Sizes the memo popup to the width of the cell editor each time it opens.
            memoEdit.Properties.PopupFormWidth = memoEdit.Width;
        }

        private void buttonPerform_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void gridView1_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            var gridView = sender as GridView;
            var editingObject = (PropertyTableItem)e.Row;

            if (gridView == null)
                return;

            // Errors from an earlier pass are cleared first so a corrected row does not keep old
            // marks.
            gridView.ClearColumnErrors();

            if (editingObject == null)
                return;

            if (editingObject.value == null)
            {
                // Column 2 is the caption column, which edits the value; validation continues so
                // the date checks can still run.
                gridView.SetColumnError(gridView.Columns[2], StrFieldRequired);
                e.Valid = false;
            }

            if (editingObject.startDT == null)
            {
                // Only one row may lack a start time; a second such row is rejected.
                if (_bindingList.FirstOrDefault(t => t != editingObject && t.startDT == null) != null)
                {
                    gridView.SetColumnError(gridView.Columns[0], StrFieldRequired);
                    e.Valid = false;
                    return;
                }
            }

            // проверка на корректность интервала
            if (editingObject.startDT != null || editingObject.endDT != null)
            {
                // A missing start counts as DateTime.MinValue and a missing end as start plus one
                // second, so start 10:00 with no end occupies [10:00, 10:00:01).
                var _currStart = editingObject.startDT != null ? (DateTime)editingObject.startDT : DateTime.MinValue;
                var _currEnd = editingObject.endDT != null ? (DateTime)editingObject.endDT : ((DateTime)editingObject.startDT).AddSeconds(1);
              
                // Rejects reversed and zero-length intervals, for example start 12:00 with end
                // 11:00.
                if (_currStart >= _currEnd)
                {
                    e.Valid = false;
                    gridView.SetColumnError(gridView.Columns[0], StrIncorrectTimeInterval);
                    return;
                }

                // На одном интервале не может быть два ренда
                foreach (PropertyTableItem _item in _bindingList)
                {
                    // Rows with neither date take no part in the overlap check.
                    if (_item == editingObject
                        || (_item.startDT == null && _item.endDT == null)) continue;

                    var _start = _item.startDT != null ? (DateTime)_item.startDT : DateTime.MinValue;
                    var _end = _item.endDT != null ? (DateTime)_item.endDT : ((DateTime)_item.startDT).AddSeconds(1);

                    // Treats intervals as half-open: equal starts, the current start inside the
                    // other row, or the current end inside it. Other [10:00, 12:00) against
                    // current [11:00, 13:00) fails, while current [08:00, 10:00) only touches it
                    // and passes.
                    if (_start == _currStart
                        || (_start <= _currStart && _currStart < _end)
                        || (_start < _currEnd && _currEnd <= _end))
                    {
                        e.Valid = false;
                        gridView.SetColumnError(gridView.Columns[0], StrIntersectTimeInterval);
                        return;
                    }

                    // Catches a current interval that wholly contains another, such as [09:00,
                    // 13:00) around [10:00, 12:00), which the endpoint tests above miss.
                    if (_currStart <= _start && _end <= _currEnd)
                    {
                        e.Valid = false;
                        gridView.SetColumnError(gridView.Columns[0], StrIntersectTimeInterval);
                        return;
                    }
                }

            }
        }

        private void gridView1_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // Suppresses the grid's own error reaction; the cell error marks set in ValidateRow
            // show the reason instead.
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        private void gridView1_ShownEditor(object sender, EventArgs e)
        {
            var grid = sender as GridView;

            // When a start cell editor opens empty, it is prefilled with today's date from the
            // local clock and the default start time; a default of 08:00 gives today at 08:00,
            // then stored through the unbound setter as device-local time.
            if (grid.ActiveEditor != null && grid.FocusedColumn == colStartDT && grid.ActiveEditor.EditValue == null)
            {
                DateTime now = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, _startTimeToday.Hours, _startTimeToday.Minutes, _startTimeToday.Seconds);
                grid.ActiveEditor.EditValue = now;
            }
        }

        private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            try
            {
                var toolTipInfo = e.Info;
                // Leaves tooltips that another handler already supplied alone.
                if (toolTipInfo != null) return;

                var control = e.SelectedControl;
                if (control != gridControl)
                    return;

                GridHitInfo hit = gridView1.CalcHitInfo(e.ControlMousePosition);

                if (hit.Column != colCaption || !hit.InRow)
                    return;

                PropertyTableItem tableItem = (PropertyTableItem)gridView1.GetRow(hit.RowHandle);
                if (tableItem == null)
                    return;

                // Only binary values get a preview; their bytes are decoded as a bitmap.
                if (!(tableItem.value is RegistryPropertyBinaryData))
                    return;

                RegistryPropertyBinaryData val = tableItem.value as RegistryPropertyBinaryData;

                using (var sourceStream = new MemoryStream(val.content))
                {
                    var image = new Bitmap(sourceStream);
                    // Scales the longer side to 300 pixels and keeps the aspect ratio: 1200 by 600
                    // gives a ratio of 0.5 and a 300 by 150 preview.
                    var dMultiplicator = 0.0;
                    Size si;
                    if (image.Width > image.Height)
                    {
                        dMultiplicator = (double)image.Height / image.Width;
                        if (dMultiplicator == 0) dMultiplicator = 1;
                        si = new Size(300, (int)(300 * dMultiplicator));
                    }
                    else
                    {
                        dMultiplicator = (double)image.Width / image.Height;
                        if (dMultiplicator == 0) dMultiplicator = 1;
                        si = new Size((int)(300 * dMultiplicator), 300);
                    }
                    
                    image = new Bitmap(image, si);

                    e.Info = new ToolTipControlInfo(tableItem, string.Empty);

                    var superTip = new SuperToolTip();
                    var args = new SuperToolTipSetupArgs();

                    args.Contents.Image = image;

                    // The file name footer is added only when the stored name is not empty.
                    if(val.name != String.Empty)
                    {
                        args.ShowFooterSeparator = true;
                        args.Footer.Font = new Font("Ubuntu", 12);
                        args.Footer.Text = val.name;
                    }

                    superTip.Setup(args);
                    e.Info.SuperTip = superTip;
                }
            }
            catch (Exception exception)
            {
                // Any failure, such as bytes that are not an image, is logged and no tooltip is
                // shown.
                _shellProvider.Logger.LogError("Ошибка в табличном свойстве " + exception.Message);
            }
        }

        private void gridView1_HiddenEditor(object sender, EventArgs e)
        {
            if(gridView1.FocusedColumn == colEndDT)
                _firstPress = true;
        }

        private void repositoryItemDateEdit_QueryProcessKey(object sender, QueryProcessKeyEventArgs e)
        {
            // Marks the arrow keys as needed by the date editor, so they act inside the editor
            // instead of reaching the grid.
            if (e.KeyData == Keys.Up || e.KeyData == Keys.Down ||
                e.KeyData == Keys.Left || e.KeyData == Keys.Right)
                e.IsNeededKey = true;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void PropertiesRegistryTableForm_Shown(object sender, EventArgs e)
        {
            // Focuses the entry nearest the current UTC time; the index returned for the table's
            // entries is used directly as the grid's visible row index.
            int focusRow = _propertyTable.GetNearestEntryIndex(DateTime.UtcNow, PositionType.PreviousContaining);
            gridView1.ClearSelection();
            gridView1.FocusedRowHandle = gridView1.GetVisibleRowHandle(focusRow);
            gridView1.SelectRow(gridView1.FocusedRowHandle);

            if (_propertyTable.type != PropType.RegistryValueTable)
                return;

            PropertyTableItem item = _propertyTable.Entries.ElementAtOrDefault(focusRow);

            if (item == null)
                return;

            // For table properties a non-table value in the focused entry is replaced by a new,
            // empty TareTable.
            if (!(item.value is TareTable))
                item.value = new TareTable();

            // An entry skipped in Load has to be re-added here, or its new TareTable would not be
            // saved when OK is pressed.
            if (!_bindingList.Contains(item))
                _bindingList.Add(item);

            buttonEditTareTable((TareTable)item.value);
        }

        private void gridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Matched by the columns' FieldName strings, so renaming a FieldName in the designer
            // stops these conversions.
            if (e.Column.FieldName == "StartDT")
            {
                if (e.IsGetData)
                {
                    var item = e.Row as PropertyTableItem;
                    if (item != null && item.startDT != null)
                    {
                        // Stored times are UTC; the grid shows them in the device time zone.
                        e.Value = TimeZoneInfo.ConvertTimeFromUtc((DateTime)item.startDT, _deviceTimeZone);
                    }
                }
                else
                {
                    var item = e.Row as PropertyTableItem;
                    if (item != null)
                    {
                        if (e.Value is DateTime)
                        {
                            DateTime inParam = (DateTime)e.Value;
                            // The kind is forced to Unspecified because ConvertTimeToUtc rejects a
                            // Local-kind time paired with a different source zone; in a UTC+3
                            // zone, entering 10:00 stores 07:00 UTC.
                            item.startDT = TimeZoneInfo.ConvertTimeToUtc(new DateTime(inParam.Ticks, DateTimeKind.Unspecified), _deviceTimeZone);
                        }
                        else
                        {
                            // Clearing the cell stores null, which validation then treats as a
                            // missing start.
                            item.startDT = null;
                        }
                    }
                }
            }

            if (e.Column.FieldName == "EndDT")
            {
                if (e.IsGetData)
                {
                    var item = e.Row as PropertyTableItem;
                    if (item != null && item.endDT != null)
                    {
                        e.Value = TimeZoneInfo.ConvertTimeFromUtc((DateTime)item.endDT, _deviceTimeZone);
                    }
                }
                else
                {
                    var item = e.Row as PropertyTableItem;
                    if (item != null)
                    {
                        if (e.Value is DateTime)
                        {
                            DateTime inParam = (DateTime)e.Value;
                            item.endDT = TimeZoneInfo.ConvertTimeToUtc(new DateTime(inParam.Ticks, DateTimeKind.Unspecified), _deviceTimeZone);
                        }
                        else
                        {
                            item.endDT = null;
                        }
                    }
                }
            }
        }
    }
}
