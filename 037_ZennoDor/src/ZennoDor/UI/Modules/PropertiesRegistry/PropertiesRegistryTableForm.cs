/*
 * A modal dialog that edits a property's table of time-bounded values in a grid. Load copies the
 * table's non-empty items into a BindingList that the grid binds to. Closing with OK writes that
 * list back to the table, or clears the table if the list is empty. Start and end times are stored
 * in UTC and shown in the device's time zone through unbound-column handlers. ValidateRow rejects
 * rows with a missing value, a reversed interval, or an interval that overlaps another row. Value
 * cells get editors per type from an external repository, and its button clicks go to one handler
 * that picks files, opens the taring dialog, toggles booleans or removes rows.
 */
using GarraTix;
using ZennoDor.Modules.PropertiesRegistry;
using ZennoDor.UI.Classes;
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
using GarraTix.UI;
using DevExpress.Data;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTableForm : XtraForm
    {
        GarraTix.UI.IZennoDor shell;
        Guid elementGuid;
        Guid deviceGuid;
        /// <summary>
        /// The grid's working rows. Load adds the same item objects that propTable.Entries holds,
        /// so edits to an item's fields change those objects directly. Adding and removing rows
        /// reaches the table only through FormClosed.
        /// </summary>
        BindingList<PropertyTableItem> listEntries = new BindingList<PropertyTableItem>();
        PropertyTable propTable;
        /// <summary>
        /// Resolved once in the constructor. The unbound date columns use it to convert between the
        /// stored UTC times and the times shown in the grid.
        /// </summary>
        TimeZoneInfo deviceTimeZone;
        bool FirstLoad = true;
        /// <summary>
        /// Time of day from the module's common settings. If the constructor's lookup throws, it
        /// stays TimeSpan.Zero, so ShownEditor then proposes midnight.
        /// </summary>
        TimeSpan defaultTimeStart;
        TimeSpan defaultTimeEnd;
        string propertyName;

        /// <summary>
        /// These public message fields supply the texts for the validation errors and the file-size
        /// warning below.
        /// </summary>
        [Translatable]
        public string str_StartDateTimeValueError = "Начало даты не может быть позже конца";
        [Translatable]
        public string StrFileTooLarge = "Выбранный файл слишком большой";
        [Translatable]
        public string StrWarning = "Внимание";
        [Translatable]
        public string StrIncorrectTimeInterval = "В одной строке дата начала не может быть больше либо равна дату конца.";
        [Translatable]
        public string StrIntersectTimeInterval = "Временные интервалы не должны пересекаться.";
        [Translatable]
        public string StrFieldRequired = "Заполните поле";

        /// <summary>
        /// The error-level Obsolete attribute turns any call to this constructor into a compile
        /// error. It only runs InitializeComponent and leaves propTable and shell null, which Load
        /// and Shown both use.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public PropertiesRegistryTableForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the shell, ids and table, and reads the default start and end times. The device
        /// time zone is resolved from elementGuid, not deviceGuid.
        /// </summary>
        public PropertiesRegistryTableForm(GarraTix.UI.IZennoDor shellProvider, Guid elementGuid, Guid deviceGuid, PropertyTable propertyTable, string propertyName)
        {
            InitializeComponent();
            try
            {
                // Takes the first module entry whose Module is PropertiesRegistry and casts its
                // first common settings object. An empty list, an empty settings array or a failed
                // cast throws, and the empty catch keeps the zero defaults.
                var plugins = AppBootstrap.Settings.GetModulesIncludesAutoAdded().Where(z => z.Module is PropertiesRegistry).ToList();
                defaultTimeStart = ((ModComSettings)plugins[0].CommonSettings[0]).defaultTimeStartProp;
                defaultTimeEnd = ((ModComSettings)plugins[0].CommonSettings[0]).defaultTimeEndProp;
            }
            catch (Exception) { }
            shell = shellProvider;
            this.propertyName = propertyName;
            this.elementGuid = elementGuid;
            this.deviceGuid = deviceGuid;
            propTable = propertyTable;
            deviceTimeZone = shellProvider.GetDeviceTimeZone(elementGuid);
            // Only image tables attach the tooltip controller, so the hover preview in
            // tooltip_GetActiveObjectInfo exists only for them.
            if (propTable.type == PropType.image)
            {
                propertiesRegistryGridControl.ToolTipController = tooltip;
            }
        }

        private void PropertiesRegistryTableForm_Load(object sender, EventArgs e)
        {

            // The repository's button events go to PropertiesRegistryRepositoryButtonClick, which
            // is how file, taring, boolean and remove buttons in value cells reach this form.
            propertiesRegistryGridControl.ExternalRepository = new RegistryValuePersistentRepository(shell, propertiesRegistryGridControl.LookAndFeel, null, true, PropertiesRegistryRepositoryButtonClick, false, true, true);
            if (propTable.Entries != null)
            {
                foreach (var entry in propTable.Entries)
                {
                    var startDT = entry.startDT;
                    var value = entry.value;
                    var endDT = entry.endDT;
                    // Items whose value, start and end are all null are left out of the grid. They
                    // are dropped from the table if OK is pressed, because setEntries receives
                    // only listEntries.
                    if ((value == null && startDT == null && endDT == null))
                    {
                        continue;
                    }
                    listEntries.Add(entry);
                }
            }
            propertyTableItemBindingSource.DataSource = listEntries;



            // columnstartDT and columnendDT share repositoryItemDateEdit. This Buffered mode and
            // the handler on the next lines therefore apply to both date columns.
            columnendDT.ColumnEdit.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            this.Text += ": " + propertyName;
            columnendDT.ColumnEdit.EditValueChanged += ColumncolorEdit_EditValueChanged;

            // Adds grid copy and paste for PropertyTableItem rows, using barManager1 for its
            // commands.
            GridCopyPasteHelper<PropertyTableItem>.InitializeCopyPaste(ZennoDor.Classes.GlobalSettings.CommonFields, gridView1, barManager1, null, null, false, false);
        }

        /// <summary>
        /// Commits only on OK. Cancel, or closing the window from a modal dialog, leaves the
        /// table's item list as it was.
        /// </summary>
        private void PropertiesRegistryTableForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                return;
            }
            // An empty list clears the table through removeAllEntries instead of passing an empty
            // list to setEntries.
            if (listEntries.Any())
            {
                propTable.setEntries(listEntries);
            }
            else
            {
                propTable.removeAllEntries();
            }
        }

        private void PropertiesRegistryTableForm_Shown(object sender, EventArgs e)
        {
            // Finds the table entry nearest before the current UTC time, then focuses and selects
            // the grid row at that visible index.
            int nearestIndex = propTable.GetNearestEntryIndex(DateTime.UtcNow, PositionType.before);
            gridView1.ClearSelection();
            gridView1.FocusedRowHandle = gridView1.GetVisibleRowHandle(nearestIndex);
            gridView1.SelectRow(gridView1.FocusedRowHandle);
            // Taring tables open their editor straight away for that entry. Other types stop after
            // the row is focused.
            if (propTable.type != PropType.taringTable)
            {
                return;
            }
            var entry = propTable.Entries[nearestIndex];
            if (entry == null)
            {
                return;
            }
            // The value is replaced with an empty TareTable when it is null or of another type, so
            // the taring dialog always gets a table to edit.
            if (!(entry.value is TareTable))
            {
                entry.value = new TareTable();
            }
            // The entry may have been skipped by Load as fully empty, so it is added here to be
            // kept on OK.
            if (!listEntries.Contains(entry))
            {
                listEntries.Add(entry);
            }
            selectFilePath((TareTable)entry.value);
        }

        private void propertiesRegistryGridControl_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Moves focus to the visible position just past the last data row, which is where
                // the bottom new-item row sits, and clears the multi-selection.
                case Keys.Insert:
                    gridView1.ClearSelection();
                    gridView1.FocusedRowHandle = gridView1.GetVisibleRowHandle(gridView1.DataRowCount);
                    e.Handled = true;
                    break;
                case Keys.Delete:
                    // BeginUpdate and EndUpdate batch the deletions into one repaint.
                    gridView1.BeginUpdate();
                    int visibleSelected = gridView1.GetVisibleIndex(gridView1.FocusedRowHandle);
                    int[] selected = gridView1.GetSelectedRows();
                    if (selected.Length != 0)
                    {
                        // Deleting from the end of the selection array keeps the handles that have
                        // not been deleted yet pointing at the same rows.
                        for (int i = selected.Length - 1; i >= 0; i--)
                        {
                            var index = selected[i];
                            if (gridView1.GetVisibleIndex(index) < visibleSelected)
                            {
                                //Только для того случая когда мы удаляем элемент перед фокусом. Чтобы фокус передвигался вместе с ячейкой. Если это не сделать то будет перескакивать на 2 строки выше
                                visibleSelected--;
                            }

                            gridView1.DeleteRow(index);
                        }

                        // Clamps focus when the last rows were removed. For example, with 3 rows,
                        // focus on visible index 2, and that row deleted, DataRowCount is 2 and
                        // focus moves to index 1.
                        if (visibleSelected >= gridView1.DataRowCount)
                        {
                            visibleSelected = gridView1.DataRowCount - 1;
                        }
                        gridView1.FocusedRowHandle = gridView1.GetVisibleRowHandle(visibleSelected);
                        gridView1.SelectRow(gridView1.FocusedRowHandle);
                    }
                    gridView1.EndUpdate();
                    e.Handled = true;
                    break;
                case Keys.Escape:
                    // While the focused row shows column errors, Escape is marked handled so the
                    // grid does not act on it.
                    if (gridView1.HasColumnErrors)
                    {
                        e.Handled = true;
                        return;
                    }
                    break;
            }
        }

        /// <summary>
        /// Acts on the focused row, whatever cell's button was pressed. Close opens the taring
        /// editor, Glyph toggles a boolean, Up picks a file or image, and Right removes the row.
        /// </summary>
        private void PropertiesRegistryRepositoryButtonClick(object sender, ButtonPressedEventArgs e)
        {
            PropertyTableItem entry = (PropertyTableItem)gridView1.GetFocusedRow();
            switch (e.Button.Kind)
            {
                case ButtonPredefines.Close:
                    bool newItem = false;
                    // With no focused row, a new item is added to the list first, so the taring
                    // table edited next already belongs to a row.
                    if (entry == null)
                    {
                        entry = new PropertyTableItem();
                        listEntries.Add(entry);
                        newItem = true;
                    }
                    if (!(entry.value is TareTable))
                    {
                        entry.value = new TareTable();
                    }
                    selectFilePath((TareTable)entry.value);
                    if (!newItem)
                    {
                        break;
                    }
                    // A new item is shown and focused by its list index used as the row handle.
                    // The refresh makes the grid see the item added outside its own editing.
                    propertiesRegistryGridControl.RefreshDataSource();
                    gridView1.ClearSelection();
                    gridView1.FocusedRowHandle = listEntries.Count - 1;
                    gridView1.SelectRow(gridView1.FocusedRowHandle);
                    break;
                case ButtonPredefines.Glyph:
                    if (entry == null)
                    {
                        break;
                    }
                    // Convert.ToBoolean(null) returns false, so a value that was never set becomes
                    // true after the toggle.
                    bool toClear = Convert.ToBoolean(entry.value);
                    // The editor is closed before the toggled value is assigned, so the value
                    // written last is the toggled one that the refreshed cell shows.
                    gridView1.CloseEditor();
                    toClear = !toClear;
                    entry.value = toClear;

                    gridView1.RefreshRowCell(gridView1.FocusedRowHandle, colvalue);
                    break;
                case ButtonPredefines.Up:
                    if (entry == null)
                    {
                        break;
                    }
                    if ((propTable.type == PropType.file) || (propTable.type == PropType.image))
                    {
                        gridView1.HideEditor();
                        BinaryFileSelect(entry);
                    }
                    break;
                case ButtonPredefines.Right:
                    if (entry == null)
                    {
                        break;
                    }
                    // Clears the value and removes the item from the working list. The table loses
                    // it only when OK is pressed.
                    entry.value = null;
                    listEntries.Remove(entry);
                    break;
            }
        }

        #region Edit Binary

        /// <summary>
        /// Replaces the entry's value with the chosen file's name and bytes. Cancelling the dialog,
        /// a file over the limit, or any exception leaves the value unchanged.
        /// </summary>
        private void BinaryFileSelect(PropertyTableItem entry)
        {
            if (propTable.type == PropType.image)
            {
                // An empty filter shows the dialog without a file-type list for images. Other file
                // tables offer a single all-files pattern.
                _fileDialog.Filter = "";
            }
            else
            {
                _fileDialog.Filter = @"Все файлы (*.*)|*.*";
            }
            if (_fileDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            try
            {
                using (var file = _fileDialog.OpenFile())
                {
                    // The limit is 10,000,000 bytes, about 9.5 MiB, and is checked before any
                    // buffer is allocated.
                    if (file.Length > 10000000)
                    {
                        XtraMessageBox.Show(this,StrFileTooLarge, StrWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    byte[] array = new byte[file.Length];
                    file.Read(array, 0, array.Length);
                    var dataEntry = new RegistryPropertyBinaryData();
                    // Only the file name is stored, without its folder. The image tooltip shows it
                    // as the footer.
                    dataEntry.name = Path.GetFileName(_fileDialog.FileName);
                    dataEntry.content = array;
                    entry.value = dataEntry;
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        #endregion // Edit Binary

        #region Edit Table

        /// <summary>
        /// Opens the taring dialog modally on the given TareTable, which the dialog edits in place
        /// through its taringTable property. Its window size and state are then saved into the view
        /// settings.
        /// </summary>
        private void selectFilePath(TareTable tareTable)
        {
            // Closes any open cell editor before the modal dialog takes focus.
            gridView1.HideEditor();
            var plugins = AppBootstrap.Settings.propertiesRegistryModule.ShellProvider.GetMySettings(SettingsType.format, ElementType.plugin, new Guid(), InheritType.local);
            // The settings lookup returns an array. A null or empty array, or a first element that
            // is not ViewSettings, leads to a new ViewSettings.
            var viewSettings = plugins != null && plugins.Length >= 1 ? plugins[0] as ViewSettings : default;
            if (viewSettings == null)
            {
                viewSettings = new ViewSettings();
            }
            var taringForm = new PropertiesRegistryTaringForm(shell, deviceGuid);
            taringForm.ViewSettings = viewSettings;
            shell.TranslateForm(taringForm);
            taringForm.RightToLeft = RightToLeft;

            taringForm.taringTable = tareTable;
            taringForm.ShowDialog(this);


            // When maximized, RestoreBounds gives the normal window size, so the saved size is not
            // the full-screen one.
            viewSettings.taringFormSize = taringForm.WindowState != FormWindowState.Maximized ? taringForm.Size : taringForm.RestoreBounds.Size;
            viewSettings.TaringFormState = taringForm.WindowState;
        }

        #endregion // Edit Table

        private void gridView1_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            var view = sender as GridView;
            var index = view.GetDataSourceRowIndex(e.RowHandle);
        }

        /// <summary>
        /// Sizes the comment popup to the width of the cell editor that opens it.
        /// </summary>
        private void memoEdit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var me = sender as MemoExEdit;
            me.Properties.PopupFormWidth = me.Width;
        }

        /// <summary>
        /// Sets OK before closing so FormClosed writes the list back to the table.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Row rules: a value is required, at most one row may have an empty start, and intervals
        /// must be well ordered and must not overlap. Columns[0] and Columns[2] are the start and
        /// value columns, in designer order.
        /// </summary>
        private void gridView1_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            GridView view = sender as GridView;
            view.ClearColumnErrors();

            var entry = (PropertyTableItem)e.Row;
            if (entry == null)
            {
                return;
            }

            // There is no return after this error, so a row can carry both a missing-value error
            // and a date error.
            if (entry.value == null)
            {
                view.SetColumnError(view.Columns[2], StrFieldRequired);
                e.Valid = false;
            }

            if (entry.startDT == null)
            {
                // Only one row may leave the start empty. A second such row is rejected before the
                // interval checks run.
                if (listEntries.FirstOrDefault(s => s != entry && s.startDT == null) != null)
                {
                    view.SetColumnError(view.Columns[0], StrFieldRequired);
                    e.Valid = false;
                    return;
                }
            }

            // A row with neither start nor end skips the interval checks.
            if (entry.startDT == null && entry.endDT == null)
            {
                return;
            }
            // A missing start means from the earliest time, and a missing end means one second
            // after the start. For example, a start of 10:00 with no end becomes [10:00,
            // 10:00:01). The start is non-null when its Value is read, because the both-null case
            // returned above.
            var startDate = entry.startDT ?? DateTime.MinValue;
            var endDate = entry.endDT ?? entry.startDT.Value.AddSeconds(1);
            if (startDate >= endDate)
            {
                e.Valid = false;
                view.SetColumnError(view.Columns[0], StrIncorrectTimeInterval);
                return;
            }
            foreach (var tabularEntry in listEntries)
            {
                if (tabularEntry == entry)
                {
                    continue;
                }
                if (tabularEntry.startDT == null && tabularEntry.endDT == null)
                {
                    continue;
                }
                var otherStartDT = tabularEntry.startDT ?? DateTime.MinValue;
                var otherEndDT = tabularEntry.endDT ?? tabularEntry.startDT.Value.AddSeconds(1);
                var curStartDT = entry.startDT ?? DateTime.MinValue;
                var curEndDT = entry.endDT ?? entry.startDT.Value.AddSeconds(1);
                // Equal starts are rejected outright, even where the tests below would allow them.
                if (otherStartDT == curStartDT)
                {
                    e.Valid = false;
                    view.SetColumnError(view.Columns[0], StrIntersectTimeInterval);
                    return;
                }

                // Intervals are treated as half-open. A = [08:00, 12:00) and B = [12:00, 14:00)
                // pass. B = [11:00, 14:00) fails the first test, because 08:00 <= 11:00 < 12:00. A
                // row that fully covers the other fails the third test.
                if ((otherStartDT <= curStartDT && curStartDT < otherEndDT) ||
                    (otherStartDT < curEndDT && curEndDT <= otherEndDT) ||
                    (curStartDT <= otherStartDT && otherEndDT <= curEndDT))
                {
                    e.Valid = false;
                    view.SetColumnError(view.Columns[0], StrIntersectTimeInterval);
                    return;
                }
            }
        }

        private void gridView1_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // No message box is shown for an invalid row. The column errors set in ValidateRow are
            // the only feedback.
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        private void gridView1_ShownEditor(object sender, EventArgs e)
        {
            var view = sender as GridView;
            var editor = view.ActiveEditor;
            // An empty start cell is prefilled with today's date, taken from the local clock, at
            // the default start time. With a default of 09:30, it shows today at 09:30:00. The
            // unbound setter then converts this value to UTC in the device zone.
            if (editor != null && view.FocusedColumn == columnstartDT && view.ActiveEditor.EditValue == null)
            {
                var time = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, defaultTimeStart.Hours, defaultTimeStart.Minutes, defaultTimeStart.Seconds);
                view.ActiveEditor.EditValue = time;
            }
        }

        private void tooltip_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            try
            {
                if (e.Info == null)
                {
                    Control view = e.SelectedControl;
                    if (view != propertiesRegistryGridControl)
                    {
                        return;
                    }
                    GridHitInfo info = gridView1.CalcHitInfo(e.ControlMousePosition);
                    // Only cells in the value column whose item holds binary data get a preview.
                    if (info.Column != colvalue || info.InRow == false)
                    {
                        return;
                    }

                    var value = (PropertyTableItem)this.gridView1.GetRow(info.RowHandle);
                    if (value == null)
                    {
                        return;
                    }
                    if (!(value.value is RegistryPropertyBinaryData))
                    {
                        return;
                    }
                    var binaryData = value.value as RegistryPropertyBinaryData;

                    SuperToolTip superTip = new SuperToolTip();
                    SuperToolTipSetupArgs args = new SuperToolTipSetupArgs();
                    using (MemoryStream stream = new MemoryStream(binaryData.content))
                    {
                        // Decoding bytes that are not an image throws here. The catch below logs
                        // it and no tooltip is shown.
                        var image = new Bitmap(stream);
                        // Scales the longer side to 300 px and keeps the aspect ratio. A 1200x600
                        // image gives k = 0.5 and becomes 300x150. A 400x800 image becomes
                        // 150x300.
                        if (image.Width > image.Height)
                        {
                            double k = (double)image.Height / image.Width;
                            if (k == 0)
                            {
                                k = 1;
                            }
                            image = new Bitmap(image, new Size(300, (int)(300 * k)));
                        }
                        else
                        {
                            double proportion = (double)image.Width / image.Height;
                            if (proportion == 0)
                            {
                                proportion = 1;
                            }
                            image = new Bitmap(image, new Size((int)(300 * proportion), 300));
                        }
                        args.Contents.Image = image;
                    }
                    if (binaryData.name != string.Empty)
                    {
                        args.ShowFooterSeparator = true;
                        args.Footer.Font = new Font("Segoe UI", 12);
                        args.Footer.Text = binaryData.name;
                    }

                    superTip.Setup(args);
                    // The row item is passed as the tooltip's object, so the tooltip is tied to
                    // the hovered row.
                    e.Info = new ToolTipControlInfo(value, string.Empty);
                    e.Info.SuperTip = superTip;
                }
            }
            catch (Exception ex)
            {
                shell.Logger.LogError($"disk not found: {ex.Message}");
            }
        }

        private void gridView1_HiddenEditor(object sender, EventArgs e)
        {
            if (gridView1.FocusedColumn == columnendDT)
            {
                FirstLoad = true;
            }
        }

        /// <summary>
        /// Marks the arrow keys as needed by the date editor, so they act inside the editor instead
        /// of moving focus between grid cells.
        /// </summary>
        private void propertiesRegistryGridControl_QueryProcessKey(object sender, QueryProcessKeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Up:
                    e.IsNeededKey = true;
                    break;
                case Keys.Right:
                    e.IsNeededKey = true;
                    break;
                case Keys.Left:
                    e.IsNeededKey = true;
                    break;
                case Keys.Down:
                    e.IsNeededKey = true;
                    break;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Both date columns are unbound DateTime columns. Reads show the UTC values converted to
        /// the device zone. Writes convert back to UTC, and any non-DateTime value, such as a
        /// cleared cell, sets the bound to null.
        /// </summary>
        private void gridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            var isDateTime = e.Column.FieldName == "startDT";
            if (isDateTime)
            {
                if (e.IsGetData)
                {
                    var entry = e.Row as PropertyTableItem;
                    if (entry == null)
                    {
                        return;
                    }
                    if (entry.startDT != null)
                    {
                        e.Value = TimeZoneInfo.ConvertTimeFromUtc(entry.startDT.Value, deviceTimeZone);
                    }
                }
                else
                {
                    var entry = e.Row as PropertyTableItem;
                    if (entry == null)
                    {
                        return;
                    }

                    var value = e.Value;

                    if (!(value is DateTime))
                    {
                        entry.startDT = null;
                        return;
                    }

                    var date = (DateTime)value;

                    // The value is given Unspecified kind first, because
                    // TimeZoneInfo.ConvertTimeToUtc throws when a Local-kind time is paired with a
                    // different zone. For example, 12:00 entered for a UTC+3 device is stored as
                    // 09:00 UTC.
                    entry.startDT = TimeZoneInfo.ConvertTimeToUtc(new DateTime(date.Ticks, DateTimeKind.Unspecified), deviceTimeZone);
                }
            }
            if (e.Column.FieldName == "endDT")
            {
                if (e.IsGetData)
                {
                    var entry = e.Row as PropertyTableItem;
                    if (entry == null)
                    {
                        return;
                    }
                    if (entry.endDT != null)
                    {
                        e.Value = TimeZoneInfo.ConvertTimeFromUtc(entry.endDT.Value, deviceTimeZone);
                    }
                }
                else
                {
                    var entry = e.Row as PropertyTableItem;
                    if (entry == null)
                    {
                        return;
                    }

                    var value = e.Value;

                    if (!(value is DateTime))
                    {
                        entry.endDT = null;
                        return;
                    }
                    var date = (DateTime)value;
                    entry.endDT = TimeZoneInfo.ConvertTimeToUtc(new DateTime(date.Ticks, DateTimeKind.Unspecified), deviceTimeZone);
                }
            }
        }

        /// <summary>
        /// Each value cell gets its editor from the repository, chosen by the table's type and the
        /// row's current value. For example, a file value gets a different item than an empty one.
        /// </summary>
        private void gridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column != colvalue)
            {
                return;
            }
            var view = sender as GridView;
            var value = view.GetRow(e.RowHandle) as PropertyTableItem;
            // Boolean rows that have no value are set to false here, before the editor is chosen,
            // so the repository receives a bool.
            if (value != null && propTable.type == PropType.boolean && value.value == null)
            {
                value.value = false;
            }
            e.RepositoryItem = ((RegistryValuePersistentRepository)propertiesRegistryGridControl.ExternalRepository).GetRepositoryItem(propTable.type, value == null ? null : value.value);
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. The grid is sorted ascending by start, allows adding and deleting rows,
        /// keeps the new-item row at the bottom, and allows multi-select. Both date columns share
        /// one editor limited to 2000-01-01 through 2099-12-31 23:59.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.propertiesRegistryGridControl = new DevExpress.XtraGrid.GridControl();
            this.propertyTableItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.columnstartDT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.columnendDT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colvalue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colcomment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoExEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.repositoryItemPopupContainerEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this._fileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tooltip = new DevExpress.Utils.ToolTipController(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.propertiesRegistryGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertyTableItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // propertiesRegistryGridControl
            // 
            this.propertiesRegistryGridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.propertiesRegistryGridControl.DataSource = this.propertyTableItemBindingSource;
            this.propertiesRegistryGridControl.Location = new System.Drawing.Point(9, 9);
            this.propertiesRegistryGridControl.MainView = this.gridView1;
            this.propertiesRegistryGridControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.propertiesRegistryGridControl.Name = "propertiesRegistryGridControl";
            this.propertiesRegistryGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit,
            this.repositoryItemPopupContainerEdit,
            this.repositoryItemMemoExEdit});
            this.propertiesRegistryGridControl.Size = new System.Drawing.Size(649, 204);
            this.propertiesRegistryGridControl.TabIndex = 0;
            this.propertiesRegistryGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnstartDT,
            this.columnendDT,
            this.colvalue,
            this.colcomment});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView1.GridControl = this.propertiesRegistryGridControl;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridView1.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridView1.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridView1.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridView1.OptionsNavigation.UseTabKey = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.columnstartDT, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView1.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridView1_CustomRowCellEdit);
            this.gridView1.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridView1_InitNewRow);
            this.gridView1.HiddenEditor += new System.EventHandler(this.gridView1_HiddenEditor);
            this.gridView1.ShownEditor += new System.EventHandler(this.gridView1_ShownEditor);
            this.gridView1.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.gridView1_InvalidRowException);
            this.gridView1.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridView1_ValidateRow);
            this.gridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridView1_CustomUnboundColumnData);
            this.gridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.propertiesRegistryGridControl_KeyDown);
            // 
            // columnstartDT
            // 
            this.columnstartDT.AppearanceCell.Options.UseTextOptions = true;
            this.columnstartDT.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.columnstartDT.AppearanceHeader.Options.UseTextOptions = true;
            this.columnstartDT.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnstartDT.Caption = "";
            this.columnstartDT.ColumnEdit = this.repositoryItemDateEdit;
            this.columnstartDT.FieldName = "startDT";
            this.columnstartDT.Name = "columnstartDT";
            this.columnstartDT.OptionsColumn.AllowSize = false;
            this.columnstartDT.OptionsColumn.FixedWidth = true;
            this.columnstartDT.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.columnstartDT.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            this.columnstartDT.Visible = true;
            this.columnstartDT.VisibleIndex = 0;
            this.columnstartDT.Width = 140;
            // 
            // repositoryItemDateEdit
            // 
            this.repositoryItemDateEdit.AutoHeight = false;
            this.repositoryItemDateEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemDateEdit.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit.Mask.EditMask = "";
            this.repositoryItemDateEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.repositoryItemDateEdit.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemDateEdit.MaxValue = new System.DateTime(2099, 12, 31, 23, 59, 0, 0);
            this.repositoryItemDateEdit.MinValue = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.repositoryItemDateEdit.Name = "repositoryItemDateEdit";
            this.repositoryItemDateEdit.QueryProcessKey += new DevExpress.XtraEditors.Controls.QueryProcessKeyEventHandler(this.propertiesRegistryGridControl_QueryProcessKey);
            // 
            // columnendDT
            // 
            this.columnendDT.AppearanceCell.Options.UseTextOptions = true;
            this.columnendDT.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.columnendDT.AppearanceHeader.Options.UseTextOptions = true;
            this.columnendDT.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnendDT.Caption = "";
            this.columnendDT.ColumnEdit = this.repositoryItemDateEdit;
            this.columnendDT.FieldName = "endDT";
            this.columnendDT.Name = "columnendDT";
            this.columnendDT.OptionsColumn.AllowSize = false;
            this.columnendDT.OptionsColumn.FixedWidth = true;
            this.columnendDT.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            this.columnendDT.Visible = true;
            this.columnendDT.VisibleIndex = 1;
            this.columnendDT.Width = 140;
            // 
            // colvalue
            // 
            this.colvalue.AppearanceHeader.Options.UseTextOptions = true;
            this.colvalue.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colvalue.Caption = "";
            this.colvalue.FieldName = "value";
            this.colvalue.Name = "colvalue";
            this.colvalue.OptionsColumn.AllowSize = false;
            this.colvalue.Visible = true;
            this.colvalue.VisibleIndex = 2;
            this.colvalue.Width = 163;
            // 
            // colcomment
            // 
            this.colcomment.AppearanceHeader.Options.UseTextOptions = true;
            this.colcomment.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colcomment.Caption = "";
            this.colcomment.ColumnEdit = this.repositoryItemMemoExEdit;
            this.colcomment.FieldName = "";
            this.colcomment.Name = "colcomment";
            this.colcomment.OptionsColumn.AllowSize = false;
            this.colcomment.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colcomment.Visible = true;
            this.colcomment.VisibleIndex = 3;
            this.colcomment.Width = 188;
            // 
            // repositoryItemMemoExEdit
            // 
            this.repositoryItemMemoExEdit.AutoHeight = false;
            this.repositoryItemMemoExEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemMemoExEdit.Name = "repositoryItemMemoExEdit";
            this.repositoryItemMemoExEdit.PopupFormMinSize = new System.Drawing.Size(10, 10);
            this.repositoryItemMemoExEdit.ShowIcon = false;
            this.repositoryItemMemoExEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.memoEdit_QueryPopUp);
            // 
            // repositoryItemPopupContainerEdit
            // 
            this.repositoryItemPopupContainerEdit.AutoHeight = false;
            this.repositoryItemPopupContainerEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemPopupContainerEdit.Name = "repositoryItemPopupContainerEdit";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(578, 222);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(494, 222);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(80, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // tooltip
            // 
            this.tooltip.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.tooltip.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.tooltip_GetActiveObjectInfo);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(667, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 254);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(667, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 254);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(667, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 254);
            // 
            // PropertiesRegistryTableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(667, 254);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.propertiesRegistryGridControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(420, 240);
            this.Name = "PropertiesRegistryTableForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PropertiesRegistryTableForm_FormClosed);
            this.Load += new System.EventHandler(this.PropertiesRegistryTableForm_Load);
            this.Shown += new System.EventHandler(this.PropertiesRegistryTableForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.propertiesRegistryGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertyTableItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraGrid.GridControl propertiesRegistryGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn columnendDT;
        private DevExpress.XtraGrid.Columns.GridColumn columnstartDT;
        private DevExpress.XtraGrid.Columns.GridColumn colvalue;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.SimpleButton buttonOk;
        private System.Windows.Forms.BindingSource propertyTableItemBindingSource;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colcomment;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit;
        /// <summary>
        /// A single dialog is reused for every file pick. BinaryFileSelect resets its filter on
        /// each use.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog _fileDialog;
        private DevExpress.Utils.ToolTipController tooltip;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
    }
}
