/*
 * Edits one scheduled task in a modal dialog. The constructors load localized captions, fill the
 * month-day list and set Add or Edit mode. The _task setter copies a task's values into the
 * controls while the _manualBinding lock is held. After that, each control's change handler writes
 * its value straight back into the shared _meTask, where RepeatRate holds a day interval, a
 * weekday bit mask or a month-day bit mask depending on the chosen schedule type. Reports are
 * edited through AddSheduledReportForm on the same task, and Apply checks the task, creates the
 * export folder, stores the task in the list, computes its next run and closes.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using AutoGraphReports.Properties;
using GarraTix.UI;
using GarraTix;
using DevExpress.XtraEditors;
using System.Collections.Generic;

namespace AutoGraphReports.UI
{
    public partial class AddSheduledTaskForm : XtraForm
    {
        /// <summary>
        /// Setting the mode also relabels the Apply button and the window title, so it can only run
        /// after InitializeComponent has created buttonApply.
        /// </summary>
        private FormType _formType
        {
            set
            {
                _meFormType = value;
                buttonApply.Text = _meFormType == FormType.Add ? str_Add : str_Edit;
                this.Text = _meFormType == FormType.Add ? str_AddNewTask : str_EditTask;
            }

            get
            {
                return _meFormType;
            }
        }

        /// <summary>
        /// Assigning a task immediately pushes its values into the controls through
        /// Value_from_Task; a null task runs UnSheduled and then stops before any field is filled.
        /// </summary>
        private SheduleTask _task
        {
            set
            {
                _meTask = value;
                Value_from_Task(_meTask);
            }

            get
            {
                return _meTask;
            }
        }

        /// <summary>
        /// Used to translate child dialogs and passed to them and to the task copy; only the full
        /// constructors set it, so it is null after the designer constructor.
        /// </summary>
        internal GarraTix.UI.IZennoDor ShellProvider;
        /// <summary>
        /// Task collection that Apply either appends to (Add mode) or overwrites at _listID (Edit
        /// mode).
        /// </summary>
        private readonly SheduledTasksList _tasksList;               // Ссылка на список заданий
        private FormType _meFormType;                               // Тип этой формы
        private SheduleTask _meTask;                                // Указатель на задачу
        /// <summary>
        /// True while Value_from_Task fills the controls, so handlers that would write back into
        /// _meTask return early instead of rewriting the task mid-load.
        /// </summary>
        private bool _manualBinding;                                // Для предотвращения AutoBinding'a
        /// <summary>
        /// Weekday check boxes in bit order: element i maps to bit i of RepeatRate in weekly mode.
        /// </summary>
        private readonly CheckEdit[] checkTimeArray;
        /// <summary>
        /// Apply replaces a list entry only in Edit mode and only when this is zero or more; -1
        /// means there is no slot.
        /// </summary>
        private int _listID = -1;                                   // Индекс редактируемого задания в списке

        /// <summary>
        /// Last report the mouse hovered over, kept so the tooltip is refreshed only when the
        /// pointer reaches a different row.
        /// </summary>
        private SheduledReport focusedObject;

        /// <summary>
        /// Russian defaults for the captions; the full constructor overwrites every one of them
        /// from the resource strings.
        /// </summary>
        [Translatable]
        public string str_Add = "Добавить";

        [Translatable]
        public string str_Edit = "Изменить";

        [Translatable]
        public string str_AddNewTask = "Добавление нового задания";

        [Translatable]
        public string str_EditTask = "Редактирование задачи";

        [Translatable]
        public string str_TaskIncorrect = "Задание сформировано не верно.\n";

        [Translatable]
        public string str_Error = "Ошибка";

        [Translatable]
        public string str_CantCreateExportDir = "Не могу создать папку для обработанных отчётов. Указанная папка будет отключена.";

        [Translatable]
        public string str_Confirmation = "Подтверждение";    

        [Translatable]
        public string str_AreYouSure = "Вы уверены, что хотите удалить отчёт?";

        /// <summary>
        /// Конструктор для режима дизайна
        /// </summary>
        public AddSheduledTaskForm()
        {
            // Вызов метода необходимый для дизайнера
            InitializeComponent();
        }

        /// <summary>
        /// Конструктор нулевого типа
        /// </summary>
        /// <param name="_sheduledTasksList">Ссылка на базу заданий</param>
        /// <param name="_baseShellProvider">Ссылка на провайдера AG</param>
        public AddSheduledTaskForm(SheduledTasksList _sheduledTasksList, GarraTix.UI.IZennoDor _baseShellProvider)
        {
            // Translation
            str_Add = AutoGraphReports.Properties.Resources.AddSheduledTaskForm_str_Add;
            str_Edit = AutoGraphReports.Properties.Resources.AddSheduledTaskForm_str_Edit;
            str_AddNewTask = AutoGraphReports.Properties.Resources.AddSheduledTaskForm_str_AddNewTask;
            str_EditTask = AutoGraphReports.Properties.Resources.AddSheduledTaskForm_str_EditTask;
            str_TaskIncorrect = AutoGraphReports.Properties.Resources.AddSheduledTaskForm_str_TaskIncorrect;
            str_Error = AutoGraphReports.Properties.Resources.AddSheduledTaskForm_str_Error;
            str_CantCreateExportDir = AutoGraphReports.Properties.Resources.AddSheduledTaskForm_str_CantCreateExportDir;
            str_Confirmation = AutoGraphReports.Properties.Resources.AddSheduledTaskForm_str_Confirmation;
            str_AreYouSure = AutoGraphReports.Properties.Resources.AddSheduledTaskForm_str_AreYouSure;

            // Устанавливаем дефолтное значение для листа
            _listID = -1;

            // Вызов метода необходимый для дизайнера
            InitializeComponent();

            // Проверка на работу в режиме дизайна
            if (DesignMode) return;

            // Запомнили ссылку на AG
            ShellProvider = _baseShellProvider;

            _tasksList = _sheduledTasksList;

            // Add is the starting mode; the Edit constructor switches it after this constructor
            // returns.
            _formType = FormType.Add;

            // Заполнение списка дней недели и дней месяца
            checkTimeArray = new[] { checkWeekDay0, checkWeekDay1, checkWeekDay2, checkWeekDay3, checkWeekDay4, checkWeekDay5, checkWeekDay6 };

            // Items 1 to 31 use their own number as value, but they sit at list positions 0 to 30,
            // and those positions become bits 0 to 30 of RepeatRate.
            for (int i = 1; i < 32; i++)
            {
                listTimes.Items.Add(i, i.ToString());
            }
            // The 32nd item, captioned with SheduleTask.str_Last, sits at position 31 and so maps
            // to bit 31, the sign bit of the int mask.
            listTimes.Items.Add(32, SheduleTask.str_Last);
        }

        /// <summary>
        /// Конструктор первого - редактирующего типа
        /// </summary>
        /// <param name="_sheduledTasksList">Ссылка на базу заданий</param>
        /// <param name="_currTask">Ссылка на задание</param>
        /// <param name="_listID">Id листа</param>
        /// <param name="_baseShellProvider">Ссылка на провайдера AG</param>
        public AddSheduledTaskForm(SheduledTasksList _sheduledTasksList, SheduleTask _currTask, int _listID, GarraTix.UI.IZennoDor _baseShellProvider)
            : this(_sheduledTasksList, _baseShellProvider)
        {
            // Проверка на работу в режиме дизайна
            if (DesignMode) return;

            _tasksList = _sheduledTasksList;

            // Runs after the chained constructor has set Add, so the caption and title end up in
            // their Edit form.
            _formType = FormType.Edit;

            // The this. prefix is needed because the parameter has the same name as the field.
            this._listID = _listID;

            // The form works on a new SheduleTask built from the given one, so the list slot keeps
            // its old object until Apply writes this one at _listID.
            _task = new SheduleTask(ShellProvider, _currTask);
        }

        /// <summary>
        /// Переносит значения из выбранного задния в поля формы
        /// </summary>
        /// <param name="_task">Объект выбранного задания</param>
        private void Value_from_Task(SheduleTask _task)
        {
            // Lock the write-back handlers before any control is touched; the lock is released at
            // the end of the method, but the null return below leaves it set.
            _manualBinding = true;

            UnSheduled();

            if (_task is null)
                return;

            // Задание
            textTaskName.Text = _task.TaskName;

            // Times is the task's time list as text; the Validating handler parses edits back into
            // the task.
            textSheduleTimes.Text = _task.Times;

            // Checking a radio still raises checkSheduleByTime_CheckedChanged during loading,
            // which sets SheduleDTType and the enabled inputs but, because of the lock, does not
            // copy the spin value.
            var timeType = _task.SheduleDTType;
            switch (timeType)
            {
                case SheduleDTTypes.SheduleByDays:
                    radioSheduleByDays.Checked = true;
                    // For daily schedules RepeatRate is the interval in days, which the spin edit
                    // limits to 1 to 500.
                    checkEveryDecimal.Value = _task.RepeatRate;
                    break;
                case SheduleDTTypes.SheduleByWeek:
                    radioSheduleByWeeks.Checked = true;
                    for (int i = 0; i < 7; i++)
                    {
                        // Bit i of RepeatRate checks weekday box i; for example, a mask of 5
                        // (binary 101) checks boxes 0 and 2.
                        checkTimeArray[i].Checked = ((_task.RepeatRate >> i) & 0x00000001) == 1;
                    }
                    break;
                case SheduleDTTypes.SheduleByDate:
                    radioSheduleByMonths.Checked = true;
                    // All 32 bits are read, so bit 31 goes to the last-day item added in the
                    // constructor.
                    for (int i = 0; i < 32; i++)
                        listTimes.Items[i].CheckState = ((_task.RepeatRate >> i) & 0x00000001) == 1 ? CheckState.Checked : CheckState.Unchecked;
                    popupMonthDays.Text = _task.GetRepeatedRateStr();
                    break;
                default:
                    break;
            }

            // Папка для обработанных отчётов
            textBoxProcessedDir.Text = _task.ExportDirectory;

            // Addresses are joined with the same ';' separator that the edit handler splits on; a
            // null list shows an empty box.
            textBoxEmailAddresses.Text = _task.EmailList is not null ? string.Join(";", _task.EmailList) : "";

            checkBoxArchive.Checked = _task.needZip;

            // Связываем грид
            gridSReports.DataSource = _task.SReportsListUI;

            // И снимаем лок
            _manualBinding = false;
        }

        /// <summary>
        /// Событие - Чек-бокс был отмечен или откреплён
        /// </summary>
        private void listTimes_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // Проверим блокировку связывания
            if (_manualBinding) return;

            // Делаем сброс битовой маски
            _meTask.RepeatRate = 0;

            // The whole mask is rebuilt from every item on each check; for example, positions 0
            // and 2 checked (days 1 and 3) give 1 | 4 = 5.
            for (int bit = 0; bit < listTimes.Items.Count; bit++)
            {
                // Если стоит галка
                if (listTimes.Items[bit].CheckState == CheckState.Checked)
                    // Запоним этот день месяца в битовое поле
                    _meTask.RepeatRate = _meTask.RepeatRate | (1 << bit);
            }

            // Заполним соответствующие данные
            popupMonthDays.Text = _meTask.GetRepeatedRateStr();
        }

        /// <summary>
        /// Событие - Переключен тип расписания
        /// </summary>
        private void checkSheduleByTime_CheckedChanged(object sender, EventArgs e)
        {
            // With no task loaded, only the enabled states below are updated.
            if (_meTask is not null)
            {
                if (radioSheduleByDays.Checked)
                {
                    _meTask.SheduleDTType = SheduleDTTypes.SheduleByDays;
                    // During loading the spin edit still holds its previous value, because
                    // Value_from_Task checks the radio before setting the spin, so copying it here
                    // would overwrite the task's interval.
                    if (!_manualBinding)
                        _meTask.RepeatRate = (int)checkEveryDecimal.Value;
                }

                // Switching to weeks or months keeps the current RepeatRate, which is read as a
                // weekday or month-day mask until a box is toggled.
                if (radioSheduleByWeeks.Checked)
                    _meTask.SheduleDTType = SheduleDTTypes.SheduleByWeek;

                if (radioSheduleByMonths.Checked)
                    _meTask.SheduleDTType = SheduleDTTypes.SheduleByDate;
            }

            // Запрещаем / Разрешаем редактирование соответствующих полей
            checkEveryDecimal.Enabled = radioSheduleByDays.Checked;

            // Only the inputs belonging to the checked radio stay enabled, so RepeatRate can be
            // edited in one way at a time.
            for (int i = 0; i < checkTimeArray.Length; ++i)
                checkTimeArray[i].Enabled = radioSheduleByWeeks.Checked;

            popupMonthDays.Enabled = radioSheduleByMonths.Checked;
        }

        /// <summary>
        /// Событие - Нажата кнопка сохранения
        /// </summary>       
        private void buttonApply_Click(object sender, EventArgs e)
        {
            // Проверяем задание на правильность
            if (!_meTask.IsCorrect(out string incorrectText))
            {
                // incorrectText comes from IsCorrect and follows the localized heading; nothing is
                // stored and the form stays open.
                XtraMessageBox.Show(str_TaskIncorrect + "\n" + incorrectText, str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Проверяем и устанавливаем правильность пути
            if (string.IsNullOrEmpty(textBoxProcessedDir.Text))
                _meTask.ExportDirectory = string.Empty;
            else
            {
                // Directory.CreateDirectory also succeeds when the folder already exists and
                // creates any missing parent folders; any failure clears the path and aborts Apply
                // without storing the task.
                try
                {
                    Directory.CreateDirectory(textBoxProcessedDir.Text);
                    _meTask.ExportDirectory = textBoxProcessedDir.Text;
                }
                catch (Exception)
                {
                    textBoxProcessedDir.Text = "";
                    _meTask.ExportDirectory = string.Empty;
                    XtraMessageBox.Show(str_CantCreateExportDir, str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // Если тип формы "Добавление", то добавим его в список
            if (_formType == FormType.Add)
                _tasksList.TasksList.Add(_meTask);

            // Если же мы редактируем, то проверим id на валидность и запишем по нему
            if (_formType == FormType.Edit && _listID > -1)
                _tasksList.TasksList[_listID] = _meTask;

            // Runs after the task is placed in the list, on that same object, so the list entry
            // carries the recalculated time.
            _meTask.CalculateNextSheduledTime();

            this.Close();
        }

        /// <summary>
        /// Событие - Нажата кнопка отмены
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel and makes it the form's
            // CancelButton, so pressing Esc ends here too.
            this.Close();
        }

        /// <summary>
        /// Событие - Изменён текст в поле "Название задания"
        /// </summary>
        private void textBoxTaskName_EditValueChanged(object sender, EventArgs e)
        {
            // Проверим блокировку связывания
            if (_manualBinding)
                return;

            // Each edit writes the name into the task immediately, not only on Apply.
            _meTask.TaskName = textTaskName.Text;
        }

        /// <summary>
        /// Событие - Галочка была отмечена/снята - дни недели
        /// </summary>
        private void checkShedulByTimeAddWeek_CheckedChanged(object sender, EventArgs e)
        {
            // Проверим блокировку связывания
            if (_manualBinding)
                return;

            // The mask is rebuilt from all seven boxes on each toggle; for example, boxes 1 and 6
            // checked give 2 | 64 = 66.
            _meTask.RepeatRate = 0;

            for (int bit = 0; bit < 7; bit++)
            {
                if (checkTimeArray[bit].Checked)
                    _meTask.RepeatRate |= 1 << bit;
            }
        }

        /// <summary>
        /// Событие - текст в поле "Раз в" был изменён
        /// </summary>
        private void textSheduleTimesDec_EditValueChanged(object sender, EventArgs e)
        {
            // Проверим блокировку связывания
            if (_manualBinding)
                return;

            // The decimal value is truncated to int; the spin range of 1 to 500 keeps it positive.
            _meTask.RepeatRate = (int)checkEveryDecimal.Value;
        }

        /// <summary>
        /// Событие - текст в поле "email для отчётов" был изменён
        /// </summary>
        private void textEmailTo_EditValueChanged(object sender, EventArgs e)
        {
            // Проверим блокировку связывания
            if (_manualBinding) return;

            // Empty text stores null rather than an empty array; other text is split on ';'
            // without trimming, so "a; b" keeps the space before b.
            _meTask.EmailList = string.IsNullOrEmpty(textBoxEmailAddresses.Text)
                ? null
                : textBoxEmailAddresses.Text.Split(';');
        }

        /// <summary>
        /// Событие - По кнопке "Настроить почту"
        /// </summary>
        private void emailSettingsButton_Click(object sender, EventArgs e)
        {
            // The dialog starts from the task's current mail settings, and all six values are
            // copied back once it closes, whichever way it was closed.
            var emailSettingsForm = new MailSettingsForm(_meTask.MailOwnSettings,
                _meTask.SMTPServer,
                _meTask.ConnectionType,
                _meTask.MailPort,
                _meTask.MailAddress,
                _meTask.MailPassword);

            ShellProvider.TranslateForm(emailSettingsForm);
            emailSettingsForm.ShowDialog();

            _meTask.MailOwnSettings = emailSettingsForm.MailOwnSettings;
            _meTask.SMTPServer = emailSettingsForm.SMTPServer;
            _meTask.ConnectionType = emailSettingsForm.ConnectionType;
            _meTask.MailPort = emailSettingsForm.MailPort;
            _meTask.MailAddress = emailSettingsForm.MailAddress;
            _meTask.MailPassword = emailSettingsForm.MailPassword;
        }

        /// <summary>
        /// Событие - по нажатию кнопки "Добавить отчёт"
        /// </summary>
        private void sheduleAddReport_Click(object sender, EventArgs e)
        {
            // The report dialog receives _meTask itself; afterwards the grid re-reads its bound
            // SReportsListUI so any change the dialog made becomes visible.
            var sheduledReportAddForm = new AddSheduledReportForm(_meTask, ShellProvider);

            ShellProvider.TranslateForm(sheduledReportAddForm);

            sheduledReportAddForm.ShowDialog();

            gridSReports.RefreshDataSource();
        }

        /// <summary>
        /// Событие - по нажатию кнопки "Изменить отчёт"
        /// </summary>
        private void sheduleEditReport_Click(object sender, EventArgs e)
        {
            // An empty grid has nothing to edit; otherwise the focused report and its index in
            // SReportsListUI are passed to the dialog.
            int menuCount = gridViewSReports.RowCount;
            if (menuCount <= 0)
                return;

            var currentSReport = (SheduledReport)gridViewSReports.GetFocusedRow();

            var sheduledReportEditForm = new AddSheduledReportForm(_meTask, currentSReport,
                _meTask.SReportsListUI.IndexOf(currentSReport), ShellProvider);

            ShellProvider.TranslateForm(sheduledReportEditForm);

            sheduledReportEditForm.ShowDialog();

            gridSReports.RefreshDataSource();
        }

        /// <summary>
        /// Событие - двойной щелчок по отчёту в таблице
        /// </summary>
        private void gridViewSReports_DoubleClick(object sender, EventArgs e)
        {
            // Same path as the edit button, started by double-clicking the grid view.
            int menuCount = gridViewSReports.RowCount;
            if (menuCount <= 0)
                return;

            var report = (SheduledReport)gridViewSReports.GetFocusedRow();

            var sheduledReportEditForm = new AddSheduledReportForm(_meTask, report,
                _meTask.SReportsListUI.IndexOf(report), ShellProvider);

            ShellProvider.TranslateForm(sheduledReportEditForm);

            sheduledReportEditForm.ShowDialog();

            gridSReports.RefreshDataSource();
        }

        /// <summary>
        /// Событие - по нажатию кнопки "Удалить отчёт"
        /// </summary>
        private void deleteSmth_Click(object sender, EventArgs e)
        {
            int menuCount = gridViewSReports.RowCount;
            if (menuCount <= 0)
                return;

            // Answering No leaves the list unchanged; Yes removes the focused report from
            // SReportsListUI.
            if (XtraMessageBox.Show(str_AreYouSure, str_Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                return;

            SheduledReport report =
                (SheduledReport)gridViewSReports.GetFocusedRow();

            _meTask.SReportsListUI.Remove(report);

            gridSReports.RefreshDataSource();
        }

        /// <summary>
        /// Событие - обработка отображения подсказки содержимого таблицы отметок
        /// </summary>
        private void gridViewSReports_MouseMove(object sender, MouseEventArgs e)
        {
            // The pointer position comes from Control.MousePosition, converted to grid client
            // coordinates for the hit test.
            Point mousePosition = gridSReports.PointToClient(Control.MousePosition);
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo =
                gridViewSReports.CalcHitInfo(mousePosition);

            if (!hitInfo.InRow) return;

            var report = (SheduledReport)gridViewSReports.GetRow(hitInfo.RowHandle);

            // On the same row as before, the current hint is kept rather than hidden and shown
            // again on every mouse move.
            if (report == null || report == focusedObject)
                return;

            focusedObject = report;

            errorTooltip.HideHint();

            // Rows without an error only hide the previous hint; rows with one show their
            // ErrorMessage.
            if (report.IsAnyError)
                errorTooltip.ShowHint(report.ErrorMessage);
        }

        /// <summary>
        /// Parses the typed times into SheduledTimes; if none result, cancelling the event keeps
        /// focus in the box until valid times are entered.
        /// </summary>
        private void textSheduleTimes_Validating(object sender, CancelEventArgs e)
        {
            _meTask.ParseSheduledTimes(textSheduleTimes.Text);

            if (_meTask.SheduledTimes.Count != 0)
                e.Cancel = false;
            else
                e.Cancel = true;
        }

        /// <summary>
        /// Shows the task's Times text in place of what was typed; Validating is detached around
        /// the assignment and attached again afterwards, so the handler stays subscribed exactly
        /// once.
        /// </summary>
        private void textSheduleTimes_Validated(object sender, EventArgs e)
        {
            textSheduleTimes.Validating -= textSheduleTimes_Validating;

            textSheduleTimes.Text = _meTask.Times;
            textSheduleTimes.Validating += textSheduleTimes_Validating;
        }

        private void checkBoxArchive_CheckedChanged(object sender, EventArgs e)
        {
            // Проверим блокировку связывания
            if (_manualBinding)
                return;

            // Like the other write-back handlers, this is skipped while Value_from_Task holds the
            // lock.
            _meTask.needZip = checkBoxArchive.Checked;
        }
    }   
}
