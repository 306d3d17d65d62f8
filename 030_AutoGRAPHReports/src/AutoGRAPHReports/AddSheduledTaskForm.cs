/*
 * Creates or edits one scheduled task: its name, run times, a daily, weekly or monthly recurrence,
 * export folder, archiving flag, e-mail list, mail settings and the list of reports it runs. The
 * constructor picks the mode. In add mode the form starts with no task and Form_Shown creates a
 * default one. In edit mode the task is built from an existing entry and the form remembers that
 * entry's list position. ShowTask pushes a task into the controls while isFilling is set, and each
 * control handler writes its change straight back to CurrentTask, so the task rather than the
 * controls holds the state. One integer, RepeatRate, carries the recurrence detail and is read as
 * a day interval or as a bit mask of weekdays or month days, depending on the schedule type; OK
 * validates the task, creates the export folder and only then adds or replaces the entry in the
 * shared task list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AutoGraphReports
{
    using System.IO;
    using GarraTix;
    using DevExpress.XtraEditors;

    public class AddSheduledTaskForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Passed into each SheduleTask this form constructs and to TranslateForm before each child
        /// dialog opens.
        /// </summary>
        internal IZennoDor shellProvider;

        /// <summary>
        /// These captions and messages are public fields read at the moment of use, so a value
        /// assigned before a caption is applied or a message is shown takes effect; the
        /// CurrentFormType setter applies the window and OK button captions.
        /// </summary>
        [Translatable]
        public string str_Add                   = "Add";

        [Translatable]
        public string str_Edit                  = "Edit";

        [Translatable]
        public string str_AddNewTask            = "Add a New Task";

        [Translatable]
        public string str_EditTask              = "Edit the Task";

        [Translatable]
        public string str_TaskIncorrect         = "The task is incorrect!";

        [Translatable]
        public string str_Error                 = "Error";

        [Translatable]
        public string str_CantCreateExportDir   = "Can't create an export directory";

        [Translatable]
        public string str_Confirmation          = "Confirmation";

        [Translatable]
        public string str_AreYouSure            = "Are you sure?";

        readonly SheduledTasksList  sheduledTasksList;  // Список задач, общий для всех задач
        /// <summary>
        /// Read and written through CurrentFormType, whose setter also picks the OK button and
        /// window captions.
        /// </summary>
        FormType                    formType;
        /// <summary>
        /// The task every handler reads and writes; most handlers dereference CurrentTask without a
        /// null check, so it has to be set before the user touches a control, which the edit
        /// constructor or Form_Shown does.
        /// </summary>
        SheduleTask                 sheduleTask;
        bool                        isFilling;          // true во время заполнения формы из SheduleTask, чтобы установка
                                                        // свойств формы не отразилась обратно в свойствах SheduleTask
        readonly CheckEdit[]        weekDayChecks;      // Массив для упрощения работы с checkBox'ами недели
        SheduledReport              hintedReport;       // Для показа ошибок Export


        /// <summary>
        /// Builds the controls only: weekDayChecks stays null and the month-day list gets no items.
        /// </summary>
        public AddSheduledTaskForm()
        {
            InitializeComponent();
        }

        public AddSheduledTaskForm(SheduledTasksList _sheduledTasksList, IZennoDor _baseShellProvider)
        {
            InitializeComponent();
            // In the designer none of the runtime setup below runs, so the constructor stops once
            // the controls exist.
            if (DesignMode)
                return;

            shellProvider       = _baseShellProvider;
            sheduledTasksList   = _sheduledTasksList;
            
            CurrentFormType     = FormType.ft_AddTask;

            // The array order fixes the weekday bit numbering in RepeatRate: Monday is bit 0, and
            // so on through Sunday at bit 6.
            weekDayChecks       = new CheckEdit[7] { ce_Monday, ce_Tuesday, ce_Wednesday, ce_Thursday, ce_Friday, ce_Saturday, ce_Sunday };

            // Создаем список для выбора дня месяца
            for (int i = 1; i < 32; i++)
                ccl_DayOfMonth.Items.Add(i, i.ToString());
            // Items 0 to 30 stand for days 1 to 31 and item 31 is the last-day entry, so item i
            // maps to bit i of the monthly RepeatRate; ResetControls, ShowTask and
            // ccl_DayOfMonth_ItemCheck all index these 32 items.
            int index = ccl_DayOfMonth.Items.Add(32, SheduleTask.str_Last);
        }

        /// <summary>
        /// In edit mode the chained constructor runs first, so the day list and weekDayChecks exist
        /// before the CurrentTask setter calls ShowTask.
        /// </summary>
        public AddSheduledTaskForm(SheduledTasksList _sheduledTasksList, SheduleTask _currTask, int _listID,
            IZennoDor _baseShellProvider)
            : this(_sheduledTasksList, _baseShellProvider)
        {
            if (DesignMode)
                return;
            
            sheduledTasksList       = _sheduledTasksList;
            CurrentFormType         = FormType.ft_EditTask;
            // Kept so sb_Ok_Click can store the edited task back at the same position in
            // sheduledTasksList.TasksList.
            listID                  = _listID;
            
            // The form edits the object built here from _currTask, and the list entry is replaced
            // with it only when OK succeeds.
            CurrentTask             = new SheduleTask(shellProvider, _currTask);
        }

        FormType CurrentFormType
        {
            get
            {
                return formType;
            }
            set
            {
                formType            = value;

                sb_Ok.Text          = formType == FormType.ft_AddTask ? str_Add : str_Edit;
                Text                = formType == FormType.ft_AddTask ? str_AddNewTask : str_EditTask;
            }
        }

        /// <summary>
        /// Stays -1 in add mode; sb_Ok_Click replaces a list entry only when this is above -1.
        /// </summary>
        readonly int listID = -1;

        /// <summary>
        /// Assigning a task at once redraws the controls from it through ShowTask.
        /// </summary>
        SheduleTask CurrentTask
        {
            get
            {
                return sheduleTask;
            }
            set
            {
                sheduleTask         = value;

                ShowTask(sheduleTask);
            }
        }


        // Начальные установки формы
        void Form_Shown(object sender, EventArgs e)
        {
            // Sizes the month-day popup to the width of its drop-down editor before it is first
            // opened.
            pc_DayOfMonth.Width = pce_DayOfMonth.Width;
            pc_DayOfMonth.Height = 120;
            // Called with null arguments only to match the enabled inputs to the checked radio; in
            // add mode CurrentTask is still null here, so no task field is written.
            re_CheckedChanged(null, null);

            // Add mode arrives here with no task, so a default one is created and shown, which
            // also resets the recurrence controls.
            if (CurrentTask == null)
                CurrentTask = new SheduleTask(shellProvider);
            // Assigning the same mode again reruns the setter, so the OK and window captions are
            // reapplied from the current str_ values.
            CurrentFormType = formType;
        }

        // Показ объекта sh в форме
        void ShowTask(SheduleTask sh)
        {
            // Set before ResetControls so the change handlers fired by these assignments skip
            // writing back into the task; re_CheckedChanged still writes SheduleDTType, so the
            // radio states set in the switch below must match sh.SheduleDTType.
            isFilling = true;
            ResetControls();

            if (sh == null)
                return;

            te_TaskName.Text = sh.TaskName;
            te_Time.Text = sh.Times;

            switch (sh.SheduleDTType)
            {
                case SheduleDTTypes.SDT_Daily:
                    re_Daily.Checked    = true;
                    re_Weekly.Checked   = false;
                    re_Monthly.Checked  = false;
                    // For a daily task RepeatRate is the day interval, which the spin editor
                    // limits to 1 through 500.
                    se_TimeRepeat.Value = sh.RepeatRate;
                    break;
                case SheduleDTTypes.SDT_Weekly:
                    re_Daily.Checked    = false;
                    re_Weekly.Checked   = true;
                    re_Monthly.Checked  = false;
                    // Bit i selects weekDayChecks[i]; for example RepeatRate 17 (binary 10001)
                    // checks Monday and Friday.
                    for (int i = 0; i < 7; i++)
                        weekDayChecks[i].Checked = ((sh.RepeatRate >> i) & 0x1) == 1;
                    break;
                case SheduleDTTypes.SDT_Monthly:
                    re_Daily.Checked    = false;
                    re_Weekly.Checked   = false;
                    re_Monthly.Checked  = true;
                    // The same mask idea covers the 32 items. The last-day item uses bit 31, the
                    // sign bit, so such a mask is negative, and the arithmetic shift by 31 still
                    // leaves 1 after the & 0x1.
                    for (int i = 0; i < 32; i++)
                        ccl_DayOfMonth.Items[i].CheckState = ((sh.RepeatRate >> i) & 0x1) == 1 ? CheckState.Checked : CheckState.Unchecked;
                    pce_DayOfMonth.Text = CurrentTask.GetRepeatedRateStr();
                    break;
            }

            be_Arch.Text        = sh.ExportDirectory;
            // Addresses are joined with semicolons, the same separator te_Email_EditValueChanged
            // splits on; two entries A and B show as A;B.
            te_Email.Text       = sh.EmailList == null ? "" :
                                      sh.EmailList.Aggregate((a,b) => a + ";" + b);
            ce_Arch.Checked     = sh.needZip;

            // The grid is bound directly to the task's report list, and delete removes from that
            // list in place, so each report action ends with RefreshDataSource instead of
            // rebinding.
            gc_Sheets.DataSource = sh.SReportsList;

            isFilling           = false;
        }

        // Начальные установки всех компонентов формы
        void ResetControls()
        {
            // Only the time, recurrence and day controls are cleared here; when a task is shown,
            // ShowTask overwrites the name, folder, e-mail and archive fields after this call.
            te_Time.Text            = "";

            re_Daily.Checked        = true;
            re_Weekly.Checked       = false;
            re_Monthly.Checked      = false;
            se_TimeRepeat.Value     = 1;

            ce_Monday.Checked       = false;
            ce_Tuesday.Checked      = false;
            ce_Wednesday.Checked    = false;
            ce_Thursday.Checked     = false;
            ce_Friday.Checked       = false;
            ce_Saturday.Checked     = false;
            ce_Sunday.Checked       = false;

            // Assumes the constructor has already added the 32 month-day items.
            for (int i = 0; i < 32; i++)
                ccl_DayOfMonth.Items[i].CheckState = CheckState.Unchecked;
        }

        // Выбор дня месяца
        void ccl_DayOfMonth_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            if (isFilling) return;

            // The mask is rebuilt from all 32 items rather than toggled for e.Index; checking days
            // 1 and 15 sets bits 0 and 14, giving RepeatRate 16385.
            CurrentTask.RepeatRate = 0;
            for (int i = 0; i < 32; i++)
            {
                if (ccl_DayOfMonth.Items[i].CheckState == CheckState.Checked)
                    CurrentTask.RepeatRate |= (1 << i);
            }
            
            // The editor text is refreshed from the task so the closed drop-down lists the chosen
            // days.
            pce_DayOfMonth.Text        = CurrentTask.GetRepeatedRateStr();
        }

        // Выбор типа расписания
        void re_CheckedChanged(object sender, EventArgs e)
        {
            // The radio being unchecked and the one being checked both raise this event, so it
            // runs twice per switch; because it reads the Checked states rather than sender,
            // either call leaves the same result.
            if (CurrentTask != null)
            {
                if (re_Daily.Checked)
                {
                    CurrentTask.SheduleDTType = SheduleDTTypes.SDT_Daily;
                    // Only the daily interval is written here; the weekly and monthly masks are
                    // rebuilt by their own checkbox handlers.
                    if (!isFilling)
                        CurrentTask.RepeatRate = (int)se_TimeRepeat.Value;
                }
                if (re_Weekly.Checked)
                {
                    CurrentTask.SheduleDTType = SheduleDTTypes.SDT_Weekly;
                }
                if (re_Monthly.Checked)
                {
                    CurrentTask.SheduleDTType = SheduleDTTypes.SDT_Monthly;
                }
            }

            // Only the inputs of the chosen recurrence stay editable.
            se_TimeRepeat.Enabled   = re_Daily.Checked;

            // Для выбора дней недели
            foreach (var checkBox in weekDayChecks)
                checkBox.Enabled    = re_Weekly.Checked;

            pce_DayOfMonth.Enabled  = re_Monthly.Checked;
        }

        // Cохранить настройки
        void sb_Ok_Click(object sender, EventArgs e)
        {
            string errorMSG;
            // Validation comes first so an invalid task never reaches the list; the message
            // appends the text IsCorrect returned.
            if (!CurrentTask.IsCorrect(out errorMSG))
            {
                var dr = XtraMessageBox.Show(str_TaskIncorrect + ":\r\n" + errorMSG, str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (string.IsNullOrEmpty(be_Arch.Text))
                CurrentTask.ExportDirectory = string.Empty;
            else
            {
                try
                {
                    // CreateDirectory also creates missing parent folders and does nothing if the
                    // folder already exists; any failure clears the path and keeps the form open
                    // without saving.
                    var dirInfo = System.IO.Directory.CreateDirectory((be_Arch.Text));
                    CurrentTask.ExportDirectory = be_Arch.Text;
                }
                catch (System.Exception )
                {
                    be_Arch.Text = "";
                    CurrentTask.ExportDirectory = string.Empty;

                    var dr = XtraMessageBox.Show(str_CantCreateExportDir, str_Error,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // Сохраняем если это_не Edit
            if (CurrentFormType == FormType.ft_AddTask)
            {
                // In add mode the task is appended to the shared list.
                sheduledTasksList.TasksList.Add(CurrentTask);
            }

            if (CurrentFormType == FormType.ft_EditTask && listID > -1)
            {
                // In edit mode the stored entry is replaced by the form's task object.
                sheduledTasksList.TasksList[listID] = CurrentTask;
            }

            // Called on the task just stored, whether it was added or replaced, before the form
            // closes.
            var shr = CurrentTask.CalculateNextSheduledTime();

            Close();
        }

        // Закрыть без сохранения
        void sb_Cancel_Click(object sender, EventArgs e)
        {
            // Closes without writing to sheduledTasksList; sb_Cancel is also the form's
            // CancelButton, so Escape takes the same path.
            Close();
        }

        // Ввод TaskName
        void te_TaskName_EditValueChanged(object sender, EventArgs e)
        {
            if (isFilling) return;

            CurrentTask.TaskName        = te_TaskName.Text;
        }

        // Выбор дней недели
        void ce_WeekDay_CheckedChanged(object sender, EventArgs e)
        {
            if (isFilling) return;
            
            // The mask is rebuilt from all seven boxes on each change, so one handler serves every
            // weekday; checking Tuesday and Sunday sets bits 1 and 6, giving RepeatRate 66.
            CurrentTask.RepeatRate      = 0;
            for (int i = 0; i < 7; i++)
                if (weekDayChecks[i].Checked)
                    CurrentTask.RepeatRate      |= (1 << i);
        }

        // Ввод RepeatRate - кол-во дней в сложном ежедневном task'e
        void se_TimeRepeat_EditValueChanged(object sender, EventArgs e)
        {
            if (isFilling) return;

            // The decimal spin value is cast to int; the editor's 1 to 500 range bounds it.
            CurrentTask.RepeatRate     = (int)se_TimeRepeat.Value;
        }

        // Кнопка выбора папки export
        void be_Arch_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Opens the folder dialog at the task's current export folder.
            folderBrowserDialog.SelectedPath    = CurrentTask.ExportDirectory;
            
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK )
            { 
                // A trailing separator is appended, so choosing C:\Out stores C:\Out\ in both the
                // editor and the task.
                be_Arch.Text                    = folderBrowserDialog.SelectedPath + Path.DirectorySeparatorChar;
                CurrentTask.ExportDirectory     = be_Arch.Text;
            }
        }

        // Список e-mail'ов
        void te_Email_EditValueChanged(object sender, EventArgs e)
        {
            if (isFilling) return;

            // Empty text sets the list to null; otherwise every semicolon splits, so A;;B yields
            // three entries with an empty one in the middle.
            CurrentTask.EmailList       = string.IsNullOrEmpty(te_Email.Text) ?
                null : te_Email.Text.Split(';');
        }

        // Кнопка добавления
        void sb_Add_Click(object sender, EventArgs e)
        {
            // The report dialog receives the task itself, and the grid is refreshed after the
            // dialog closes so any change to SReportsList shows.
            var frm = new AddSheduledReportForm(CurrentTask, shellProvider);
            var form = shellProvider.TranslateForm(frm);

            frm.ShowDialog();
            gc_Sheets.RefreshDataSource();
        }

        // Кнопка изменения
        void sb_Edit_Click(object sender, EventArgs e)
        {
            // With no rows there is no focused report to edit.
            if (gw_Tasks.RowCount == 0)       return;

            var sReport = (SheduledReport)gw_Tasks.GetFocusedRow();
            var frm = new AddSheduledReportForm(CurrentTask, sReport,
                CurrentTask.SReportsList.IndexOf(sReport), shellProvider);
            var form = shellProvider.TranslateForm(frm);

            var dr = frm.ShowDialog();
            gc_Sheets.RefreshDataSource();
        }

        // Двойной клик на таблице
        void gw_Tasks_DoubleClick(object sender, EventArgs e)
        {
            if (gw_Tasks.RowCount == 0)       return;

            // Same path as the Edit button: the focused report and its index in SReportsList go to
            // the dialog.
            var sReport = (SheduledReport)gw_Tasks.GetFocusedRow();
            var frm = new AddSheduledReportForm(CurrentTask, sReport,
                CurrentTask.SReportsList.IndexOf(sReport), shellProvider);
            var form = shellProvider.TranslateForm(frm);

            var dr = frm.ShowDialog();
            gc_Sheets.RefreshDataSource();
        }

        // Кнопка удаления
        void sb_Delete_Click(object sender, EventArgs e)
        {
            if (gw_Tasks.RowCount == 0)
                return;

            // The report is removed only after the user answers Yes.
            if (XtraMessageBox.Show(str_AreYouSure, str_Confirmation,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                return;
            var sReport             = (SheduledReport)gw_Tasks.GetFocusedRow();            
            CurrentTask.SReportsList.Remove(sReport);
            gc_Sheets.RefreshDataSource();
        }

        // Показ ошибки экспорта
        void gc_Sheets_MouseMove(object sender, MouseEventArgs e)
        {
            // The cursor position is mapped into grid coordinates to find the row under the
            // pointer.
            var mousePoint = gc_Sheets.PointToClient(Cursor.Position);
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = gw_Tasks.CalcHitInfo(mousePoint);
            if (!info.InRow)
                return;

            var sReport         = (SheduledReport)gw_Tasks.GetRow(info.RowHandle);
            // hintedReport remembers the last row handled, so the hint is hidden and reshown only
            // when the pointer reaches a different report, not on every mouse move.
            if (sReport == null || (object)sReport == (object)hintedReport)
                return;
            hintedReport        = sReport;

            toolTipController.HideHint();
            if (sReport.IsAnyError)
            {
                // A hint appears only for reports flagged with an error and shows their
                // ErrorMessage.
                toolTipController.ShowHint(sReport.ErrorMessage);
            }
        }

        // Время при потере фокуса
        void te_Time_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // ParseSheduledTimes fills SheduledTimes from the text; if nothing parses, Cancel
            // keeps focus in the field until times such as 08:30, 17:00 are entered.
            CurrentTask.ParseSheduledTimes(te_Time.Text);

            if (CurrentTask.SheduledTimes.Count == 0)
            {
                e.Cancel            = true;
                return;
            }

            e.Cancel                = false;
        }

        // Показ разобранного времени после проверки
        void te_Time_Validated(object sender, EventArgs e)
        {
            // Validating is detached while the text is replaced with the task's Times string, so
            // the rewrite does not trigger another parse, and it is attached again afterwards.
            te_Time.Validating      -= te_Time_Validating;

            te_Time.Text            = CurrentTask.Times;

            te_Time.Validating      += te_Time_Validating;
        }

        // Установка флага - выполнять ли архивацию
        void ce_Arch_CheckedChanged(object sender, EventArgs e)
        {
            if (isFilling) return;

            CurrentTask.needZip         = ce_Arch.Checked;
        }

        // Настройки почты
        private void sb_Email_Click(object sender, EventArgs e)
        {
            // The task's six mail settings go into the dialog and are read back after it closes,
            // without checking the ShowDialog result.
            var frm = new MailSettingsForm(CurrentTask.MailOwnSettings, CurrentTask.SMTPServer, CurrentTask.ConnectionType, CurrentTask.MailPort, CurrentTask.MailAddress, CurrentTask.MailPassword);
            var form = shellProvider.TranslateForm(frm);

            frm.ShowDialog();
            CurrentTask.MailOwnSettings = frm.MailOwnSettings;
            CurrentTask.SMTPServer = frm.SMTPServer;
            CurrentTask.ConnectionType = frm.ConnectionType;
            CurrentTask.MailPort = frm.MailPort;
            CurrentTask.MailAddress = frm.MailAddress;
            CurrentTask.MailPassword = frm.MailPassword;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the component container, when one exists, before the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control and wires each event handler used above; grid columns
        /// bind by property name to the rows, including nested paths such as Export.ExportType.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(AddSheduledTaskForm));
            ri_CheckedImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            imageCollection = new DevExpress.Utils.ImageCollection();
            pc_Main = new DevExpress.XtraEditors.PanelControl();
            lc_Comment_Copy1 = new DevExpress.XtraEditors.LabelControl();
            te_Time = new DevExpress.XtraEditors.TextEdit();
            pc_Bottom = new DevExpress.XtraEditors.PanelControl();
            sb_Email = new DevExpress.XtraEditors.SimpleButton();
            ce_Arch = new DevExpress.XtraEditors.CheckEdit();
            lc_Email = new DevExpress.XtraEditors.LabelControl();
            te_Email = new DevExpress.XtraEditors.TextEdit();
            lc_ArchPath = new DevExpress.XtraEditors.LabelControl();
            be_Arch = new DevExpress.XtraEditors.ButtonEdit();
            sb_Cancel = new DevExpress.XtraEditors.SimpleButton();
            sb_Ok = new DevExpress.XtraEditors.SimpleButton();
            pc_Middle = new DevExpress.XtraEditors.PanelControl();
            pc_DayOfMonth = new DevExpress.XtraEditors.PopupContainerControl();
            ccl_DayOfMonth = new DevExpress.XtraEditors.CheckedListBoxControl();
            pce_DayOfMonth = new DevExpress.XtraEditors.PopupContainerEdit();
            re_Monthly = new DevExpress.XtraEditors.CheckEdit();
            ce_Sunday = new DevExpress.XtraEditors.CheckEdit();
            ce_Saturday = new DevExpress.XtraEditors.CheckEdit();
            ce_Friday = new DevExpress.XtraEditors.CheckEdit();
            ce_Thursday = new DevExpress.XtraEditors.CheckEdit();
            ce_Tuesday = new DevExpress.XtraEditors.CheckEdit();
            ce_Wednesday = new DevExpress.XtraEditors.CheckEdit();
            ce_Monday = new DevExpress.XtraEditors.CheckEdit();
            lc_TimeRepeat = new DevExpress.XtraEditors.LabelControl();
            se_TimeRepeat = new DevExpress.XtraEditors.SpinEdit();
            re_Weekly = new DevExpress.XtraEditors.CheckEdit();
            re_Daily = new DevExpress.XtraEditors.CheckEdit();
            lc_Times = new DevExpress.XtraEditors.LabelControl();
            te_TaskName = new DevExpress.XtraEditors.TextEdit();
            lc_TaskName = new DevExpress.XtraEditors.LabelControl();
            pc_Sheets = new DevExpress.XtraEditors.PanelControl();
            sb_Delete = new DevExpress.XtraEditors.SimpleButton();
            sb_Add = new DevExpress.XtraEditors.SimpleButton();
            sb_Edit = new DevExpress.XtraEditors.SimpleButton();
            gc_Sheets = new DevExpress.XtraGrid.GridControl();
            gw_Tasks = new DevExpress.XtraGrid.Views.Grid.GridView();
            gcCheck = new DevExpress.XtraGrid.Columns.GridColumn();
            gcAutoExport = new DevExpress.XtraGrid.Columns.GridColumn();
            gcReportName = new DevExpress.XtraGrid.Columns.GridColumn();
            gcExportType = new DevExpress.XtraGrid.Columns.GridColumn();
            gcCreationFile = new DevExpress.XtraGrid.Columns.GridColumn();
            gcPrefixName = new DevExpress.XtraGrid.Columns.GridColumn();
            gcEmail = new DevExpress.XtraGrid.Columns.GridColumn();
            toolTipController = new DevExpress.Utils.ToolTipController();
            folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(ri_CheckedImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pc_Main)).BeginInit();
            pc_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(te_Time.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pc_Bottom)).BeginInit();
            pc_Bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ce_Arch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(te_Email.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(be_Arch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pc_Middle)).BeginInit();
            pc_Middle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pc_DayOfMonth)).BeginInit();
            pc_DayOfMonth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ccl_DayOfMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pce_DayOfMonth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(re_Monthly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ce_Sunday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ce_Saturday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ce_Friday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ce_Thursday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ce_Tuesday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ce_Wednesday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ce_Monday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(se_TimeRepeat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(re_Weekly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(re_Daily.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(te_TaskName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pc_Sheets)).BeginInit();
            pc_Sheets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gc_Sheets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gw_Tasks)).BeginInit();
            SuspendLayout();
            // 
            // ri_CheckedImageComboBox
            // 
            ri_CheckedImageComboBox.AutoHeight = false;
            ri_CheckedImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            ri_CheckedImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", true, 6)});
            ri_CheckedImageComboBox.Name = "ri_CheckedImageComboBox";
            ri_CheckedImageComboBox.SmallImages = imageCollection;
            // 
            // imageCollection
            // 
            imageCollection.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("fo.ImageStream");
            imageCollection.Images.SetKeyName(0, "delete.bmp");
            imageCollection.Images.SetKeyName(1, "create.bmp");
            imageCollection.Images.SetKeyName(2, "edit.bmp");
            imageCollection.Images.SetKeyName(3, "copy.bmp");
            imageCollection.Images.SetKeyName(4, "trash.png");
            imageCollection.Images.SetKeyName(5, "action_cancel.png");
            imageCollection.Images.SetKeyName(6, "action_check.png");
            // 
            // pc_Main
            // 
            pc_Main.Controls.Add(lc_Comment_Copy1);
            pc_Main.Controls.Add(te_Time);
            pc_Main.Controls.Add(pc_Bottom);
            pc_Main.Controls.Add(sb_Cancel);
            pc_Main.Controls.Add(sb_Ok);
            pc_Main.Controls.Add(pc_Middle);
            pc_Main.Controls.Add(lc_Times);
            pc_Main.Controls.Add(te_TaskName);
            pc_Main.Controls.Add(lc_TaskName);
            pc_Main.Controls.Add(pc_Sheets);
            pc_Main.Dock = DockStyle.Fill;
            pc_Main.Location = new System.Drawing.Point(0, 0);
            pc_Main.Name = "pc_Main";
            pc_Main.Size = new System.Drawing.Size(664, 562);
            pc_Main.TabIndex = 0;
            // 
            // lc_Comment_Copy1
            // 
            lc_Comment_Copy1.Anchor = AnchorStyles.Top;
            lc_Comment_Copy1.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            lc_Comment_Copy1.Appearance.Options.UseFont = true;
            lc_Comment_Copy1.Location = new System.Drawing.Point(299, 71);
            lc_Comment_Copy1.Name = "lc_Comment_Copy1";
            lc_Comment_Copy1.Size = new System.Drawing.Size(168, 11);
            lc_Comment_Copy1.TabIndex = 71;
            lc_Comment_Copy1.Text = "(HH:MM, HH:MM ...)";
            // 
            // te_Time
            // 
            te_Time.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            te_Time.Location = new System.Drawing.Point(127, 47);
            te_Time.Name = "te_Time";
            te_Time.Size = new System.Drawing.Size(502, 20);
            te_Time.TabIndex = 70;
            te_Time.Validating += te_Time_Validating;
            te_Time.Validated += te_Time_Validated;
            // 
            // pc_Bottom
            // 
            pc_Bottom.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pc_Bottom.Controls.Add(sb_Email);
            pc_Bottom.Controls.Add(ce_Arch);
            pc_Bottom.Controls.Add(lc_Email);
            pc_Bottom.Controls.Add(te_Email);
            pc_Bottom.Controls.Add(lc_ArchPath);
            pc_Bottom.Controls.Add(be_Arch);
            pc_Bottom.Location = new System.Drawing.Point(0, 203);
            pc_Bottom.Name = "pc_Bottom";
            pc_Bottom.Size = new System.Drawing.Size(664, 95);
            pc_Bottom.TabIndex = 69;
            // 
            // sb_Email
            // 
            sb_Email.Location = new System.Drawing.Point(360, 67);
            sb_Email.Name = "sb_Email";
            sb_Email.Size = new System.Drawing.Size(136, 21);
            sb_Email.TabIndex = 5;
            sb_Email.Text = "Настройка E-mail";
            sb_Email.Click += sb_Email_Click;
            // 
            // ce_Arch
            // 
            ce_Arch.Location = new System.Drawing.Point(148, 68);
            ce_Arch.Name = "ce_Arch";
            ce_Arch.Properties.Caption = "Архивировать";
            ce_Arch.Size = new System.Drawing.Size(206, 19);
            ce_Arch.TabIndex = 4;
            ce_Arch.CheckedChanged += ce_Arch_CheckedChanged;
            // 
            // lc_Email
            // 
            lc_Email.Appearance.Options.UseTextOptions = true;
            lc_Email.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            lc_Email.Location = new System.Drawing.Point(24, 42);
            lc_Email.Name = "lc_Email";
            lc_Email.Size = new System.Drawing.Size(112, 26);
            lc_Email.TabIndex = 3;
            lc_Email.Text = "Список e-mail-ов \r\n(через \';\')";
            // 
            // te_Email
            // 
            te_Email.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            te_Email.Location = new System.Drawing.Point(151, 43);
            te_Email.Name = "te_Email";
            te_Email.Size = new System.Drawing.Size(478, 20);
            te_Email.TabIndex = 2;
            te_Email.EditValueChanged += te_Email_EditValueChanged;
            // 
            // lc_ArchPath
            // 
            lc_ArchPath.Location = new System.Drawing.Point(24, 16);
            lc_ArchPath.Name = "lc_ArchPath";
            lc_ArchPath.Size = new System.Drawing.Size(82, 13);
            lc_ArchPath.TabIndex = 1;
            lc_ArchPath.Text = "Путь архивации";
            // 
            // be_Arch
            // 
            be_Arch.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            be_Arch.Location = new System.Drawing.Point(151, 13);
            be_Arch.Name = "be_Arch";
            be_Arch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            be_Arch.Size = new System.Drawing.Size(479, 20);
            be_Arch.TabIndex = 0;
            be_Arch.ButtonClick += be_Arch_ButtonClick;
            // 
            // sb_Cancel
            // 
            sb_Cancel.Anchor = AnchorStyles.Bottom;
            sb_Cancel.DialogResult = DialogResult.Cancel;
            sb_Cancel.Location = new System.Drawing.Point(348, 527);
            sb_Cancel.Name = "sb_Cancel";
            sb_Cancel.Size = new System.Drawing.Size(75, 23);
            sb_Cancel.TabIndex = 67;
            sb_Cancel.Text = "Отмена";
            sb_Cancel.Click += sb_Cancel_Click;
            // 
            // sb_Ok
            // 
            sb_Ok.Anchor = AnchorStyles.Bottom;
            sb_Ok.Location = new System.Drawing.Point(241, 527);
            sb_Ok.Name = "sb_Ok";
            sb_Ok.Size = new System.Drawing.Size(75, 23);
            sb_Ok.TabIndex = 66;
            sb_Ok.Text = "Сохранить";
            sb_Ok.Click += sb_Ok_Click;
            // 
            // pc_Middle
            // 
            pc_Middle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pc_Middle.Controls.Add(pc_DayOfMonth);
            pc_Middle.Controls.Add(pce_DayOfMonth);
            pc_Middle.Controls.Add(re_Monthly);
            pc_Middle.Controls.Add(ce_Sunday);
            pc_Middle.Controls.Add(ce_Saturday);
            pc_Middle.Controls.Add(ce_Friday);
            pc_Middle.Controls.Add(ce_Thursday);
            pc_Middle.Controls.Add(ce_Tuesday);
            pc_Middle.Controls.Add(ce_Wednesday);
            pc_Middle.Controls.Add(ce_Monday);
            pc_Middle.Controls.Add(lc_TimeRepeat);
            pc_Middle.Controls.Add(se_TimeRepeat);
            pc_Middle.Controls.Add(re_Weekly);
            pc_Middle.Controls.Add(re_Daily);
            pc_Middle.Location = new System.Drawing.Point(0, 94);
            pc_Middle.Name = "pc_Middle";
            pc_Middle.Size = new System.Drawing.Size(664, 110);
            pc_Middle.TabIndex = 65;
            // 
            // pc_DayOfMonth
            // 
            pc_DayOfMonth.Controls.Add(ccl_DayOfMonth);
            pc_DayOfMonth.Location = new System.Drawing.Point(331, 26);
            pc_DayOfMonth.Name = "pc_DayOfMonth";
            pc_DayOfMonth.Size = new System.Drawing.Size(123, 48);
            pc_DayOfMonth.TabIndex = 67;
            // 
            // ccl_DayOfMonth
            // 
            ccl_DayOfMonth.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ccl_DayOfMonth.CheckOnClick = true;
            ccl_DayOfMonth.Dock = DockStyle.Fill;
            ccl_DayOfMonth.Location = new System.Drawing.Point(0, 0);
            ccl_DayOfMonth.MultiColumn = true;
            ccl_DayOfMonth.Name = "ccl_DayOfMonth";
            ccl_DayOfMonth.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            ccl_DayOfMonth.Size = new System.Drawing.Size(123, 48);
            ccl_DayOfMonth.TabIndex = 66;
            ccl_DayOfMonth.ItemCheck += ccl_DayOfMonth_ItemCheck;
            // 
            // pce_DayOfMonth
            // 
            pce_DayOfMonth.Location = new System.Drawing.Point(186, 78);
            pce_DayOfMonth.Name = "pce_DayOfMonth";
            pce_DayOfMonth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            pce_DayOfMonth.Properties.PopupControl = pc_DayOfMonth;
            pce_DayOfMonth.Properties.PopupSizeable = false;
            pce_DayOfMonth.Properties.ShowPopupCloseButton = false;
            pce_DayOfMonth.Properties.ShowPopupShadow = false;
            pce_DayOfMonth.Size = new System.Drawing.Size(268, 20);
            pce_DayOfMonth.TabIndex = 57;
            // 
            // re_Monthly
            // 
            re_Monthly.Location = new System.Drawing.Point(14, 78);
            re_Monthly.Name = "re_Monthly";
            re_Monthly.Properties.Caption = "В определенные дни месяца (\r\n Сохранить в файл за сегодня)";
            re_Monthly.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            re_Monthly.Properties.RadioGroupIndex = 0;
            re_Monthly.Size = new System.Drawing.Size(166, 19);
            re_Monthly.TabIndex = 56;
            re_Monthly.TabStop = false;
            re_Monthly.CheckedChanged += re_CheckedChanged;
            // 
            // ce_Sunday
            // 
            ce_Sunday.Location = new System.Drawing.Point(266, 55);
            ce_Sunday.Name = "ce_Sunday";
            ce_Sunday.Properties.Caption = "Вс";
            ce_Sunday.Size = new System.Drawing.Size(37, 19);
            ce_Sunday.TabIndex = 55;
            ce_Sunday.Tag = "";
            ce_Sunday.CheckedChanged += ce_WeekDay_CheckedChanged;
            // 
            // ce_Saturday
            // 
            ce_Saturday.Location = new System.Drawing.Point(227, 55);
            ce_Saturday.Name = "ce_Saturday";
            ce_Saturday.Properties.Caption = "Сб";
            ce_Saturday.Size = new System.Drawing.Size(37, 19);
            ce_Saturday.TabIndex = 54;
            ce_Saturday.Tag = "";
            ce_Saturday.CheckedChanged += ce_WeekDay_CheckedChanged;
            // 
            // ce_Friday
            // 
            ce_Friday.Location = new System.Drawing.Point(188, 55);
            ce_Friday.Name = "ce_Friday";
            ce_Friday.Properties.Caption = "Пт";
            ce_Friday.Size = new System.Drawing.Size(37, 19);
            ce_Friday.TabIndex = 53;
            ce_Friday.Tag = "";
            ce_Friday.CheckedChanged += ce_WeekDay_CheckedChanged;
            // 
            // ce_Thursday
            // 
            ce_Thursday.Location = new System.Drawing.Point(149, 55);
            ce_Thursday.Name = "ce_Thursday";
            ce_Thursday.Properties.Caption = "Чт";
            ce_Thursday.Size = new System.Drawing.Size(37, 19);
            ce_Thursday.TabIndex = 52;
            ce_Thursday.Tag = "";
            ce_Thursday.CheckedChanged += ce_WeekDay_CheckedChanged;
            // 
            // ce_Tuesday
            // 
            ce_Tuesday.Location = new System.Drawing.Point(71, 55);
            ce_Tuesday.Name = "ce_Tuesday";
            ce_Tuesday.Properties.Caption = "Вт";
            ce_Tuesday.Size = new System.Drawing.Size(37, 19);
            ce_Tuesday.TabIndex = 51;
            ce_Tuesday.Tag = "";
            ce_Tuesday.CheckedChanged += ce_WeekDay_CheckedChanged;
            // 
            // ce_Wednesday
            // 
            ce_Wednesday.Location = new System.Drawing.Point(110, 55);
            ce_Wednesday.Name = "ce_Wednesday";
            ce_Wednesday.Properties.Caption = "Ср";
            ce_Wednesday.Size = new System.Drawing.Size(37, 19);
            ce_Wednesday.TabIndex = 50;
            ce_Wednesday.Tag = "";
            ce_Wednesday.CheckedChanged += ce_WeekDay_CheckedChanged;
            // 
            // ce_Monday
            // 
            ce_Monday.Location = new System.Drawing.Point(32, 55);
            ce_Monday.Name = "ce_Monday";
            ce_Monday.Properties.Caption = "Пн";
            ce_Monday.Size = new System.Drawing.Size(37, 19);
            ce_Monday.TabIndex = 49;
            ce_Monday.Tag = "";
            ce_Monday.CheckedChanged += ce_WeekDay_CheckedChanged;
            // 
            // lc_TimeRepeat
            // 
            lc_TimeRepeat.Location = new System.Drawing.Point(192, 14);
            lc_TimeRepeat.Name = "lc_TimeRepeat";
            lc_TimeRepeat.Size = new System.Drawing.Size(23, 13);
            lc_TimeRepeat.TabIndex = 48;
            lc_TimeRepeat.Text = "дней";
            // 
            // se_TimeRepeat
            // 
            se_TimeRepeat.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            se_TimeRepeat.Location = new System.Drawing.Point(140, 11);
            se_TimeRepeat.Name = "se_TimeRepeat";
            se_TimeRepeat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            se_TimeRepeat.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            se_TimeRepeat.Properties.Mask.EditMask = "d";
            se_TimeRepeat.Properties.MaxValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            se_TimeRepeat.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            se_TimeRepeat.Size = new System.Drawing.Size(44, 20);
            se_TimeRepeat.TabIndex = 47;
            se_TimeRepeat.EditValueChanged += se_TimeRepeat_EditValueChanged;
            // 
            // re_Weekly
            // 
            re_Weekly.Location = new System.Drawing.Point(14, 34);
            re_Weekly.Name = "re_Weekly";
            re_Weekly.Properties.Caption = "По дням недели";
            re_Weekly.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            re_Weekly.Properties.RadioGroupIndex = 0;
            re_Weekly.Size = new System.Drawing.Size(166, 19);
            re_Weekly.TabIndex = 46;
            re_Weekly.TabStop = false;
            re_Weekly.CheckedChanged += re_CheckedChanged;
            // 
            // re_Daily
            // 
            re_Daily.EditValue = true;
            re_Daily.Location = new System.Drawing.Point(14, 11);
            re_Daily.Name = "re_Daily";
            re_Daily.Properties.Caption = "Каждый день, с интервалом в";
            re_Daily.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            re_Daily.Properties.RadioGroupIndex = 0;
            re_Daily.Size = new System.Drawing.Size(129, 19);
            re_Daily.TabIndex = 45;
            re_Daily.CheckedChanged += re_CheckedChanged;
            // 
            // lc_Times
            // 
            lc_Times.Location = new System.Drawing.Point(24, 50);
            lc_Times.Name = "lc_Times";
            lc_Times.Size = new System.Drawing.Size(66, 13);
            lc_Times.TabIndex = 62;
            lc_Times.Text = "Время запуска";
            // 
            // te_TaskName
            // 
            te_TaskName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            te_TaskName.Location = new System.Drawing.Point(127, 19);
            te_TaskName.Name = "te_TaskName";
            te_TaskName.Size = new System.Drawing.Size(502, 20);
            te_TaskName.TabIndex = 1;
            te_TaskName.EditValueChanged += te_TaskName_EditValueChanged;
            // 
            // lc_TaskName
            // 
            lc_TaskName.Location = new System.Drawing.Point(24, 22);
            lc_TaskName.Name = "lc_TaskName";
            lc_TaskName.Size = new System.Drawing.Size(55, 13);
            lc_TaskName.TabIndex = 0;
            lc_TaskName.Text = "Имя задачи";
            // 
            // pc_Sheets
            // 
            pc_Sheets.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pc_Sheets.Controls.Add(sb_Delete);
            pc_Sheets.Controls.Add(sb_Add);
            pc_Sheets.Controls.Add(sb_Edit);
            pc_Sheets.Controls.Add(gc_Sheets);
            pc_Sheets.Location = new System.Drawing.Point(0, 298);
            pc_Sheets.Name = "pc_Sheets";
            pc_Sheets.Size = new System.Drawing.Size(664, 211);
            pc_Sheets.TabIndex = 68;
            // 
            // sb_Delete
            // 
            sb_Delete.Anchor = AnchorStyles.Right;
            sb_Delete.ImageOptions.ImageIndex = 4;
            sb_Delete.ImageOptions.ImageList = imageCollection;
            sb_Delete.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            sb_Delete.Location = new System.Drawing.Point(635, 123);
            sb_Delete.Name = "sb_Delete";
            sb_Delete.Size = new System.Drawing.Size(24, 24);
            sb_Delete.TabIndex = 4;
            sb_Delete.ToolTip = "Удалить";
            sb_Delete.Click += sb_Delete_Click;
            // 
            // sb_Add
            // 
            sb_Add.Anchor = AnchorStyles.Right;
            sb_Add.ImageOptions.ImageIndex = 0;
            sb_Add.ImageOptions.ImageList = imageCollection;
            sb_Add.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            sb_Add.Location = new System.Drawing.Point(635, 63);
            sb_Add.Name = "sb_Add";
            sb_Add.Size = new System.Drawing.Size(24, 24);
            sb_Add.TabIndex = 2;
            sb_Add.ToolTip = "Добавить";
            sb_Add.Click += sb_Add_Click;
            // 
            // sb_Edit
            // 
            sb_Edit.Anchor = AnchorStyles.Right;
            sb_Edit.ImageOptions.ImageIndex = 2;
            sb_Edit.ImageOptions.ImageList = imageCollection;
            sb_Edit.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            sb_Edit.Location = new System.Drawing.Point(635, 93);
            sb_Edit.Name = "sb_Edit";
            sb_Edit.Size = new System.Drawing.Size(24, 24);
            sb_Edit.TabIndex = 3;
            sb_Edit.ToolTip = "Редактировать";
            sb_Edit.Click += sb_Edit_Click;
            // 
            // gc_Sheets
            // 
            gc_Sheets.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gc_Sheets.Location = new System.Drawing.Point(2, 0);
            gc_Sheets.MainView = gw_Tasks;
            gc_Sheets.Name = "gc_Sheets";
            gc_Sheets.Size = new System.Drawing.Size(627, 210);
            gc_Sheets.TabIndex = 1;
            gc_Sheets.ToolTipController = toolTipController;
            gc_Sheets.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gw_Tasks});
            gc_Sheets.MouseMove += gc_Sheets_MouseMove;
            // 
            // gw_Tasks
            // 
            gw_Tasks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            gcCheck,
            gcAutoExport,
            gcReportName,
            gcExportType,
            gcCreationFile,
            gcPrefixName,
            gcEmail});
            gw_Tasks.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            gw_Tasks.GridControl = gc_Sheets;
            gw_Tasks.Images = imageCollection;
            gw_Tasks.Name = "gw_Tasks";
            gw_Tasks.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gw_Tasks.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gw_Tasks.OptionsBehavior.Editable = false;
            gw_Tasks.OptionsCustomization.AllowColumnMoving = false;
            gw_Tasks.OptionsCustomization.AllowFilter = false;
            gw_Tasks.OptionsCustomization.AllowGroup = false;
            gw_Tasks.OptionsCustomization.AllowQuickHideColumns = false;
            gw_Tasks.OptionsCustomization.AllowSort = false;
            gw_Tasks.OptionsDetail.EnableMasterViewMode = false;
            gw_Tasks.OptionsDetail.ShowDetailTabs = false;
            gw_Tasks.OptionsSelection.EnableAppearanceFocusedCell = false;
            gw_Tasks.OptionsSelection.EnableAppearanceHideSelection = false;
            gw_Tasks.OptionsSelection.UseIndicatorForSelection = false;
            gw_Tasks.OptionsView.ShowGroupExpandCollapseButtons = false;
            gw_Tasks.OptionsView.ShowGroupPanel = false;
            gw_Tasks.OptionsView.ShowIndicator = false;
            gw_Tasks.OptionsView.ShowViewCaption = true;
            gw_Tasks.ViewCaption = "Последовательность запуска";
            gw_Tasks.DoubleClick += gw_Tasks_DoubleClick;
            // 
            // gcCheck
            // 
            gcCheck.ColumnEdit = ri_CheckedImageComboBox;
            gcCheck.FieldName = "AutoExport";
            gcCheck.Name = "gcCheck";
            gcCheck.OptionsColumn.ShowCaption = false;
            gcCheck.Visible = true;
            gcCheck.VisibleIndex = 0;
            gcCheck.Width = 20;
            // 
            // gcAutoExport
            // 
            gcAutoExport.AppearanceCell.Options.UseTextOptions = true;
            gcAutoExport.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gcAutoExport.AppearanceHeader.Options.UseTextOptions = true;
            gcAutoExport.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gcAutoExport.Caption = "Под.";
            gcAutoExport.FieldName = "Export.ReportGuid";
            gcAutoExport.Name = "gcAutoExport";
            gcAutoExport.Visible = true;
            gcAutoExport.VisibleIndex = 1;
            gcAutoExport.Width = 159;
            // 
            // gcReportName
            // 
            gcReportName.AppearanceCell.Options.UseTextOptions = true;
            gcReportName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gcReportName.AppearanceHeader.Options.UseTextOptions = true;
            gcReportName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gcReportName.Caption = "Отчет";
            gcReportName.FieldName = "ReportName";
            gcReportName.Name = "gcReportName";
            gcReportName.Visible = true;
            gcReportName.VisibleIndex = 2;
            gcReportName.Width = 215;
            // 
            // gcExportType
            // 
            gcExportType.AppearanceCell.Options.UseTextOptions = true;
            gcExportType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gcExportType.AppearanceHeader.Options.UseTextOptions = true;
            gcExportType.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gcExportType.Caption = "Тип файла";
            gcExportType.FieldName = "Export.ExportType";
            gcExportType.Name = "gcExportType";
            gcExportType.Visible = true;
            gcExportType.VisibleIndex = 3;
            gcExportType.Width = 69;
            // 
            // gcCreationFile
            // 
            gcCreationFile.AppearanceCell.Options.UseTextOptions = true;
            gcCreationFile.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gcCreationFile.AppearanceHeader.Options.UseTextOptions = true;
            gcCreationFile.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gcCreationFile.Caption = "Создавать";
            gcCreationFile.FieldName = "FileSaveMode";
            gcCreationFile.Name = "gcCreationFile";
            gcCreationFile.Visible = true;
            gcCreationFile.VisibleIndex = 4;
            gcCreationFile.Width = 72;
            // 
            // gcPrefixName
            // 
            gcPrefixName.Caption = "Префикс";
            gcPrefixName.FieldName = "FilePrefix";
            gcPrefixName.Name = "gcPrefixName";
            gcPrefixName.Visible = true;
            gcPrefixName.VisibleIndex = 5;
            // 
            // gcEmail
            // 
            gcEmail.Caption = "E-mail";
            gcEmail.FieldName = "EmailTo";
            gcEmail.Name = "gcEmail";
            gcEmail.Visible = true;
            gcEmail.VisibleIndex = 6;
            // 
            // toolTipController
            // 
            toolTipController.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;
            toolTipController.ImageIndex = 6;
            toolTipController.ImageList = imageCollection;
            toolTipController.InitialDelay = 5000;
            // 
            // AddSheduledTaskForm
            // 
            AcceptButton = sb_Ok;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = sb_Cancel;
            ClientSize = new System.Drawing.Size(664, 562);
            Controls.Add(pc_Main);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "T_AddSheduledTaskForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "AddSheduledTaskForm";
            Shown += Form_Shown;
            ((System.ComponentModel.ISupportInitialize)(ri_CheckedImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pc_Main)).EndInit();
            pc_Main.ResumeLayout(false);
            pc_Main.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(te_Time.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pc_Bottom)).EndInit();
            pc_Bottom.ResumeLayout(false);
            pc_Bottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(ce_Arch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(te_Email.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(be_Arch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pc_Middle)).EndInit();
            pc_Middle.ResumeLayout(false);
            pc_Middle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pc_DayOfMonth)).EndInit();
            pc_DayOfMonth.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(ccl_DayOfMonth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pce_DayOfMonth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(re_Monthly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ce_Sunday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ce_Saturday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ce_Friday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ce_Thursday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ce_Tuesday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ce_Wednesday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ce_Monday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(se_TimeRepeat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(re_Weekly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(re_Daily.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(te_TaskName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pc_Sheets)).EndInit();
            pc_Sheets.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gc_Sheets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gw_Tasks)).EndInit();
            ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl pc_Main;
        private DevExpress.XtraEditors.TextEdit te_TaskName;
        private DevExpress.XtraEditors.LabelControl lc_TaskName;
        private DevExpress.XtraEditors.LabelControl lc_Times;
        private DevExpress.XtraEditors.PanelControl pc_Middle;
        private DevExpress.XtraEditors.CheckEdit re_Monthly;
        private DevExpress.XtraEditors.CheckEdit ce_Sunday;
        private DevExpress.XtraEditors.CheckEdit ce_Saturday;
        private DevExpress.XtraEditors.CheckEdit ce_Friday;
        private DevExpress.XtraEditors.CheckEdit ce_Thursday;
        private DevExpress.XtraEditors.CheckEdit ce_Tuesday;
        private DevExpress.XtraEditors.CheckEdit ce_Wednesday;
        private DevExpress.XtraEditors.CheckEdit ce_Monday;
        private DevExpress.XtraEditors.LabelControl lc_TimeRepeat;
        /// <summary>
        /// Spin editor for the daily interval, limited to 1 through 500.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit se_TimeRepeat;
        private DevExpress.XtraEditors.CheckEdit re_Weekly;
        private DevExpress.XtraEditors.CheckEdit re_Daily;
        private DevExpress.XtraEditors.PopupContainerControl pc_DayOfMonth;
        private DevExpress.XtraEditors.CheckedListBoxControl ccl_DayOfMonth;
        private DevExpress.XtraEditors.PopupContainerEdit pce_DayOfMonth;
        private DevExpress.XtraEditors.SimpleButton sb_Cancel;
        private DevExpress.XtraEditors.SimpleButton sb_Ok;
        private DevExpress.XtraEditors.PanelControl pc_Sheets;
        private DevExpress.XtraGrid.GridControl gc_Sheets;
        private DevExpress.XtraGrid.Views.Grid.GridView gw_Tasks;
        private DevExpress.XtraGrid.Columns.GridColumn gcAutoExport;
        private DevExpress.XtraEditors.SimpleButton sb_Add;
        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraEditors.SimpleButton sb_Delete;
        private DevExpress.XtraEditors.SimpleButton sb_Edit;
        private DevExpress.XtraGrid.Columns.GridColumn gcReportName;
        private DevExpress.XtraGrid.Columns.GridColumn gcExportType;
        private DevExpress.XtraGrid.Columns.GridColumn gcCreationFile;
        private DevExpress.XtraGrid.Columns.GridColumn gcCheck;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraEditors.PanelControl pc_Bottom;
        private DevExpress.XtraEditors.LabelControl lc_Email;
        private DevExpress.XtraEditors.TextEdit te_Email;
        private DevExpress.XtraEditors.LabelControl lc_ArchPath;
        private DevExpress.XtraEditors.ButtonEdit be_Arch;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox ri_CheckedImageComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn gcEmail;
        private DevExpress.XtraGrid.Columns.GridColumn gcPrefixName;
        private DevExpress.XtraEditors.LabelControl lc_Comment_Copy1;
        /// <summary>
        /// Run-time text; focus leaves it only after te_Time_Validating parses at least one time.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit te_Time;
        private DevExpress.XtraEditors.CheckEdit ce_Arch;
        private DevExpress.XtraEditors.SimpleButton sb_Email;
    }
}
