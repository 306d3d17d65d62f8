/*
 * Provides a settings editor for a list of tasks. The left side is a grid of TaskItem rows; the
 * right side has four collapsible groups for the focused task: its condition, property condition,
 * task body, and a list of violation panels. On load it builds a parameter tree from the device's
 * calculation settings and reads the tasks, and on save it writes them back through TaskManager.
 * The right-hand editors only show the focused task: leaving a row copies their values into that
 * TaskItem through UpdateSettings, then they are cleared and rebuilt for the new row, so the
 * focused task must be flushed before saving. A task can also be copied and pasted through the
 * clipboard as serialized bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using ZennoDor.Modules.DeviceDataHandler.Tasks;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonsPanelControl;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System.Drawing;
using System.Linq;
using GarraTix;
using Polenter.Serialization;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// The tasks list is the editing state; the grid, the condition containers and the violation
    /// groups are views over whichever TaskItem has focus.
    /// </summary>
    public class TaskEditor : ModuleControl
    {
        /// <summary>
        /// Список всех тасков
        /// </summary>
        List<TaskItem> tasks;
        /// <summary>
        /// Контекст, для которого открыт редактор
        /// </summary>
        internal IZennoDor Context;
        /// <summary>
        /// Список групп параметров для редактора тасков
        /// </summary>
        List<TaskParameterItem> tparams;
        /// <summary>
        /// Идентификатор коллекции настроек объекта
        /// </summary>
        Guid idCollection;

        /// <summary>
        /// Both logged and shown to the user when PasteTasks fails with any exception.
        /// </summary>
        [Translatable]
        public string str_CantPaste = ac.ulg(56941);
        /// <summary>
        /// Default header and text for a violation that has no saved text or whose text has been
        /// blanked.
        /// </summary>
        [Translatable]
        public string str_NewViolation = ac.ulg(254758);

        [Translatable]
        public string str_Confirmation = ac.ulg(5271); //Подтверждение

        [Translatable]
        public string str_AreYouSure = ac.ulg(254785); //Вы действительно хотите удалить?

        /// <summary>
        /// These three captions label the root nodes that GetTaskParams adds first, each with
        /// parent -1.
        /// </summary>
        [Translatable]
        public string str_Geofences = ac.ulg(74716); //Геозоны
        [Translatable]
        public string str_Sensors = ac.ulg(75759); //Датчики
        [Translatable]
        public string str_NumericParameters = ac.ulg(254880); //Числовые параметры    

        /// <summary>
        /// Группы нарушений, добавленные в редактор
        /// </summary>
        private readonly List<LayoutControlGroup> whatConditionWasChanged = new List<LayoutControlGroup>();

        public TaskEditor()
        {
            // InitializeComponent also hooks the load, save and close events, the grid focus and
            // key handlers, and the name-cell buttons.
            InitializeComponent();
        }

        /// <summary>
        /// Обработчик закрытия окна настроек
        /// </summary>
        void GeofenceEditor_OnFormSettingsClosed(object sender, EventArgs e)
        {
            // Expanding the condition group and passing it to Expand leaves it as the only open
            // main group.
            lcgCondition.Expanded = true;
            Expand(lcgCondition);
            // Binds the grid to the list read by GeofenceEditor_OnLoadSettings, so that handler
            // must have run first.
            bsTasks.DataSource = tasks;
        }

        /// <summary>
        /// Обработчик события загрузки настроек 
        /// </summary>
        void GeofenceEditor_OnLoadSettings(object sender, ControlSettingsEventArgs e)
        {
            // idCollection is set first because both GetTaskParams and taskBodyUC.SetSettings read
            // it.
            idCollection = Converters.AsGuid(e);

            // The parameter tree is built before the settings check, so the condition editors have
            // their group labels even when no TasksSettings object comes back.
            tparams = GetTaskParams();

            TasksSettings ass = GlobalSettings.SettingsManager.GetModuleSettings(e) as TasksSettings;
            if (ass == null)
            {
                return;
            }

            // Reached only with valid TasksSettings; on the early return above, tasks keeps its
            // previous value.
            tasks = TaskManager.GetTasks(ass);

            WizardUtils.SetControlFonts(taskBodyUC);

            taskBodyUC.SetSettings(Context, idCollection);
        }

        /// <summary>
        /// Обработчик события сохранения настроек
        /// </summary>
        void GeofenceEditor_OnSaveSettings(object sender, ControlSettingsEventArgs e)
        {
            TasksSettings ass = GlobalSettings.SettingsManager.GetModuleSettings(e) as TasksSettings;
            if (ass == null)
            {
                return;
            }
            // Editors write back only when focus changes, so the focused task's current editor
            // values are copied into it here before the list is stored.
            TaskItem focusedTask = gvTasks.GetFocusedRow() as TaskItem;
            if (focusedTask != null)
            {
                UpdateSettings(focusedTask);
            }

            TaskManager.SetTasks(ass, tasks);
        }

        /// <summary>
        /// Builds the parameter tree for the condition editors. Pelrimex run from 0 in insertion order.
        /// The three group labels take pelrimex 0, 1 and 2 with parent -1. Geofences use parent 0,
        /// sensors parent 1 and numeric parameters parent 2. Example: with two geofences, they get
        /// pelrimex 3 and 4, and the first sensor gets id 5.
        /// </summary>
        private List<TaskParameterItem> GetTaskParams()
        {
            int paramid = 0;

            //список параметров заданий из объекта
            List<TaskParameterItem> lst = new List<TaskParameterItem>();

            //список геозон кастомного события
            //добавляем метку группы параметров для списка геозон
            lst.Add(
                TaskParameterItem.Create(paramid++, -1, null, 
                    str_Geofences, 
                    string.Empty, 
                    TaskParameterType.GeoFence));

            //список датчиков кастомного события
            //добавляем метку группы параметров для списка датчиков
            lst.Add(
                TaskParameterItem.Create(paramid++, -1, null, 
                    str_Sensors,
                    string.Empty,
                    TaskParameterType.Sensor));


            //список числовых параметров кастомного события
            //добавляем метку группы параметров для списка числовых параметров
            lst.Add(
                TaskParameterItem.Create(paramid++, -1, null, 
                    str_NumericParameters,
                    string.Empty, 
                    TaskParameterType.Numeric));

            // Reads the device's local settings for the current collection without inheritance; if
            // there is no CalcPrmsSettings among them, the result holds only the three group
            // labels.
            IAutoGRAPHSettings[] prmsStgs = Context.GetSettings(
                SettingsType.LocalSettings,
                ElementType.Device, 
                idCollection,
                InheritType.None);

            if (prmsStgs != null)
            {
                var deviceParams = prmsStgs.OfType<CalcPrmsSettings>().FirstOrDefault();
                if (deviceParams != null)
                {
                    // Geofences come from the designer's GeoInOut parameters and use the
                    // expression's Id and Name directly, under parent 0.
                    foreach (DesignerParamExpression geo in
                        deviceParams.Designer.GetParameters(ParamGroupType.GeoInOut))
                    {
                        lst.Add(
                            TaskParameterItem.Create(paramid++, 0, null, 
                                geo.Id, 
                                geo.Name, TaskParameterType.GeoFence));
                    }
                    List<DeviceParametersGroup> allDeviceParams = deviceParams.Groups.Where(a => !(a is DeviceParameter)).ToList();


                    // Sensors are Boolean parameters of Sensor or Input type, skipping any whose
                    // translated name starts with the string from ac.ulg(74769); each one keeps
                    // its numeric Id as a string.
                    lst.AddRange(
                        deviceParams.Groups.OfType<DeviceParameter>().Where(
                            a => a.ValueType == ReturnType.Boolean &&
                                (a.Type == DevPrmsType.Sensor || a.Type == DevPrmsType.Input) &&
                                !a.NameTranslate.StartsWith(ac.ulg(74769))).Select(a =>
                                    TaskParameterItem.Create(paramid++, 1, null,
                                        a.Id.ToString(), a.NameTranslate, TaskParameterType.Sensor)).ToList());
                    // Numeric parameters are Int32, Int64 or Double values under the same type and
                    // name filter, with parent 2, so their ids continue after the last sensor.
                    lst.AddRange(
                        deviceParams.Groups.OfType<DeviceParameter>().Where(a =>
                            (a.ValueType == ReturnType.Int32 || a.ValueType == ReturnType.Int64 ||
                            a.ValueType == ReturnType.Double) &&
                                (a.Type == DevPrmsType.Sensor || a.Type == DevPrmsType.Input) &&
                                !a.NameTranslate.StartsWith(ac.ulg(74769))).Select(a =>
                                   TaskParameterItem.Create(paramid++, 2, null,
                                        a.Id.ToString(), a.NameTranslate, TaskParameterType.Numeric)).ToList());
                }
            }

            return lst;
        }

        /// <summary>
        /// обработка события нажатия кнопок
        /// </summary>
        private void roundMarkConfigControl_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // repButtonEdit carries a default button, whose kind is Ellipsis, and a Delete button;
            // other kinds fall through unhandled.
            switch (e.Button.Kind)
            {
                //редактировать
                case ButtonPredefines.Ellipsis:
                    TaskItem taskEdit = gvTasks.GetFocusedRow() as TaskItem;
                    if (taskEdit == null)
                        return;
                    bool fostate = gvTasks.HasFocus;
                    gvTasks.ClearSelection();

                    // The plain name is wrapped in a multi-language caption for the current
                    // language so the caption form can edit it.
                    DeviceMultiCaption multiCaption = MultiCaptionManager.Make(string.Empty);
                    MultiCaptionManager.Append(multiCaption, taskEdit.Name, LanguageManager.CurrentLanguage);
                    var editTaskForm = new ConstructorEditCaptionForm();
                    editTaskForm.Font = Font;

                    WizardUtils.SetControlFonts(editTaskForm);

                    editTaskForm.ParentCaption = multiCaption;
                    FormUtils.ShowDialog(editTaskForm, this);
                    // Cancelling the dialog leaves the task name unchanged.
                    if (!editTaskForm.Saved)
                        break;

                    taskEdit.Name = MultiCaptionManager.GetCaption(multiCaption);
                    break;

                //удалить
                case ButtonPredefines.Delete:
                    // Detaching the focus handler keeps row moves during the deletion from running
                    // UpdateSettings; the handler is then called once for the row that ends up
                    // focused.
                    gvTasks.FocusedRowChanged -= gridView1_FocusedRowChanged;

                    ControlLib.ProcessKeys<TaskItem>(
                        gvTasks,
                        tasks,
                        new KeyEventArgs(Keys.Delete),
                        view => UpdateGroupsEnabled());

                    gvTasks.FocusedRowChanged += gridView1_FocusedRowChanged;

                    // -1 is passed as the previous handle and the editors are rebuilt for the row
                    // now focused; UpdateGroupsEnabled inside the handler disables the groups if
                    // no task remains.
                    gridView1_FocusedRowChanged(gvTasks, new FocusedRowChangedEventArgs(
                        -1, gvTasks.FocusedRowHandle));

                    break;
            }
        }

        /// <summary>
        /// Обработчик изменения текущей записи в списке
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            //сохранить настройки задачи, с которой ушел фокус
            TaskItem prevTask = gvTasks.GetRow(e.PrevFocusedRowHandle) as TaskItem;

            // The old row must be saved before the clearing below; clearing first would write
            // empty editors into it.
            if (prevTask != null)
            {
                UpdateSettings(prevTask);
            }

            tseTaskBodyTime.EditValue = null;
            tsePropertyConditionTime.EditValue = null;
            tseConditionTime.EditValue = null;

            // The condition panels are emptied and rebuilt rather than reused, so each focused
            // task gets fresh containers bound to its own condition objects.
            scrollCondition.Controls.Clear();
            scrollPropertyCondition.Controls.Clear();
            taskBodyUC.Clear();

            // Runs backwards because RemoveConditions removes each group from
            // lcgViolationsRoot.Items; with three groups, the indices visited are 2, 1 and 0.
            for (int i = lcgViolationsRoot.Items.Count - 1; i > -1; i--)
            {
                LayoutControlGroup group = lcgViolationsRoot.Items[i] as LayoutControlGroup;
                if (group != null)
                {
                    RemoveConditions(group);
                }
            }

            TaskItem ti = gvTasks.GetFocusedRow() as TaskItem;
            if (ti != null)
            {
                //время воздействия условия
                tseConditionTime.EditValue = ti.TimeOfInfluenceCondition;

                //условия задачи
                BasicTaskContainer container = new BasicTaskContainer(
                    typeof(TaskConditionsUC),
                    OperatorType.Logical,
                    Context, Guid.Empty, tparams);
                container.Dock = DockStyle.Top;
                container.Condition = ti.Condition;
                Context.Translate(container);
                scrollCondition.Controls.Add(container);

                //время воздействия свойств условия
                tsePropertyConditionTime.EditValue = ti.TimeOfInfluencePropertyCondition;

                //подчиненные условия задачи
                container = new BasicTaskContainer(
                    typeof(TaskConditionsUC),
                    OperatorType.Logical,
                    Context, Guid.Empty, tparams);
                container.Dock = DockStyle.Top;
                container.Condition = ti.PropertyCondition;
                Context.Translate(container);
                scrollPropertyCondition.Controls.Add(container);

                //время условия задачи
                tseTaskBodyTime.EditValue = ti.TimeForCondition;

                //свойства задачи и конфигурация
                taskBodyUC.SetProperties(ti.PropTaskCondition);
                taskBodyUC.Configuration = ti.Configuration;

                // One collapsible violation group is added per saved violation, in list order,
                // which is also the order UpdateSettings collects them back in.
                foreach (TaskViolationSettings cond in ti.TasksToRunCondition)
                {
                    AddViolationLayout(cond);
                }
            }

            UpdateGroupsEnabled();
        }

        /// <summary>
        /// Copies the right-hand editors back into ti: three time values as nullable TimeSpan, two
        /// conditions, the body properties and configuration, and the violation list, which is
        /// replaced by a new list rather than updated in place.
        /// </summary>
        private void UpdateSettings(TaskItem ti)
        {
            if (ti != null)
            {
                //время воздействия условия 
                ti.TimeOfInfluenceCondition = tseConditionTime.EditValue as TimeSpan?;

                //условия задачи
                foreach (BasicTaskUC taskUc in scrollCondition.Controls.OfType<BasicTaskUC>())
                {
                    // Condition is taken from the BasicTaskUC controls in scrollCondition; if none
                    // is found there, the previous value is kept.
                    ti.Condition = taskUc.Condition;
                }

                //время влияния свойств        
                ti.TimeOfInfluencePropertyCondition = tsePropertyConditionTime.EditValue as TimeSpan?;

                //подчиненные условия задачи
                foreach (BasicTaskUC taskUc in scrollPropertyCondition.Controls.OfType<BasicTaskUC>())
                {
                    ti.PropertyCondition = taskUc.Condition;
                }

                //время условия задачи
                ti.TimeForCondition = tseTaskBodyTime.EditValue as TimeSpan?;

                //свойства задачи
                ti.PropTaskCondition = taskBodyUC.GetProperties();

                //конфигурация 
                ti.Configuration = taskBodyUC.Configuration;

                //условия нарушений
                var tcs = new List<TaskViolationSettings>();
                // Walks the nesting built by AddViolationLayout: group, then item, then
                // PanelControl, then its first child XtraScrollableControl, then its first child
                // TaskViolationUC; items of any other shape are skipped.
                foreach (LayoutControlGroup taskLctrl in lcgViolationsRoot.Items.OfType<LayoutControlGroup>())
                {
                    foreach (LayoutControlItem layoutControlItem in taskLctrl.Items.OfType<LayoutControlItem>())
                    {
                        if (layoutControlItem.Control is PanelControl)
                        {
                            var scrollableControl = ((PanelControl)layoutControlItem.Control).Controls[0] as XtraScrollableControl;
                            if (scrollableControl != null)
                            {
                                var taskViolationUC = scrollableControl.Controls[0] as TaskViolationUC;
                                if (taskViolationUC != null)
                                {
                                    tcs.Add(taskViolationUC.TaskViolation);
                                }
                            }
                        }
                    }
                }

                ti.TasksToRunCondition = tcs;
            }
        }

        /// <summary>
        /// Доступность групп редактора в зависимости от выбранной задачи
        /// </summary>
        private void UpdateGroupsEnabled()
        {
            // Only a focused TaskItem row enables the four groups; with no focused row, or a row
            // that is not a TaskItem, they are disabled.
            bool enabled = gvTasks.GetFocusedRow() is TaskItem;

            lcgPropertyCondition.Enabled = enabled;
            lcgViolations.Enabled = enabled;
            lcgTaskBody.Enabled = enabled;
            lcgCondition.Enabled = enabled;
        }

        /// <summary>
        /// Handles keys on the grid control: Insert and Delete go through ControlLib.ProcessKeys on
        /// the tasks list, and Ctrl+C or Ctrl+V copy or paste the focused task.
        /// </summary>
        private void gvTasks_KeyDown(object sender, KeyEventArgs e)
        {
            var key = e.KeyCode;
            switch (key)
            {
                case Keys.Insert:

                    ControlLib.ProcessKeys<TaskItem>(gvTasks, tasks, e, null);

                    break;

                case Keys.Delete:

                    // Same detach, delete, reattach and reload sequence as the Delete button in
                    // the name cell.
                    gvTasks.FocusedRowChanged -= gridView1_FocusedRowChanged;
                    ControlLib.ProcessKeys<TaskItem>(
                        gvTasks, tasks, e,
                        view => UpdateGroupsEnabled());

                    gvTasks.FocusedRowChanged += gridView1_FocusedRowChanged;

                    gridView1_FocusedRowChanged(gvTasks, new FocusedRowChangedEventArgs(
                        -1, gvTasks.FocusedRowHandle));
                    break;

                case Keys.C:
                    if (e.Control)
                    {
                        CopyTasks();
                        // Handled keeps the key from being processed further by the grid.
                        e.Handled = true;
                    }
                    break;

                case Keys.V:
                    if (e.Control)
                    {
                        PasteTasks();
                        e.Handled = true;
                    }
                    break;

            }
        }

        /// <summary>
        /// Serializes the focused task with SharpSerializer using the shared XML settings and puts
        /// the bytes on the clipboard in the Serializable format that PasteTasks reads back. With
        /// no focused task, nothing is copied.
        /// </summary>
        private void CopyTasks()
        {
            using (var ms = new System.IO.MemoryStream())
            {
                var taskEdit = gvTasks.GetFocusedRow() as TaskItem;
                if (taskEdit == null)
                    return;

                new SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(taskEdit, ms);

                try
                {
                    // Clipboard access can throw, for instance when another process holds the
                    // clipboard; the error is logged and shown instead of propagating.
                    Clipboard.SetData(DataFormats.Serializable, ms.ToArray());
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogException(ac.ulg(56801), ex, null);
                    XtraMessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void PasteTasks()
        {
            try
            {
                // Clipboard contents that are not a byte array, such as plain text, end the paste
                // silently.
                var data = Clipboard.GetData(DataFormats.Serializable) as byte[];
                if (data == null)
                    return;

                using (var ms = new System.IO.MemoryStream(data))
                {
                    // Data that deserializes to something other than a TaskItem is logged as a
                    // warning and ignored.
                    var task = new SharpSerializer(GlobalSettings.serializerXmlSettings).Deserialize(ms) as TaskItem;
                    if (task == null)
                    {
                        GlobalSettings.LogWarning(ac.ulg(56890), null, null);
                        return;
                    }

                    // A fresh Id keeps the pasted copy distinct from the task it was copied from,
                    // which may sit in the same list.
                    task.Id = Guid.NewGuid();

                    tasks.Add(task);
                    grTasks.RefreshDataSource();
                    // Moving to the last row focuses the pasted task, so the focus handler saves
                    // the previous task and loads the new one.
                    gvTasks.MoveLast();
                }
            }
            catch (Exception ex)
            {
                GlobalSettings.LogException(str_CantPaste, ex, null);
                XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #region Добавитиь нарушение

        /// <summary>
        /// Wired to the main layout's GroupExpandChanged: when any of the four main groups opens,
        /// the others close, so only one is open at a time.
        /// </summary>
        void control_OnCollapse(object sender, LayoutGroupEventArgs e)
        {
            if (e.Group.Expanded)
            {
                Expand(e.Group as LayoutControlGroup);
            }
        }

        /// <summary>
        /// Свернуть все группы редактора
        /// за исключением группы из параметра
        /// </summary>
        /// <param name="currentPanel">раскрываемая группа</param>
        private void Expand(LayoutControlGroup currentPanel)
        {
            if (currentPanel != lcgCondition)
            {
                lcgCondition.Expanded = false;
            }
            if (currentPanel != lcgTaskBody)
            {
                lcgTaskBody.Expanded = false;
            }
            if (currentPanel != lcgViolations)
            {
                lcgViolations.Expanded = false;
            }
            if (currentPanel != lcgPropertyCondition)
            {
                lcgPropertyCondition.Expanded = false;
            }
        }

        void button11_Click(object sender, EventArgs e)
        {
            AddViolationLayout(null);
        }

        /// <summary>
        /// Builds one collapsible group inside lcViolations for a violation: a header delete
        /// button, and a PanelControl holding an XtraScrollableControl holding a TaskViolationUC. A
        /// null argument creates new settings with the default text. This nesting must match what
        /// UpdateSettings walks.
        /// </summary>
        void AddViolationLayout(TaskViolationSettings violationSet)
        {
            LayoutControlGroup lge = new LayoutControlGroup();
            lge.ExpandButtonVisible = true;
            lge.HeaderButtonsLocation = GroupElementLocation.AfterText;
            lge.ExpandOnDoubleClick = true;

            lcViolations.GroupExpandChanged += control_OnGroupExpanded;
            // The group is registered before Collapse runs, so it is skipped as the current one
            // while every earlier violation group is closed.
            whatConditionWasChanged.Add(lge);
            lcgViolationsRoot.AddGroup(lge);
            Collapse(lge);

            lge.Padding = new DevExpress.XtraLayout.Utils.Padding(0);

            // The group gets a single header button, so any CustomButtonClick on it is treated as
            // a delete.
            var deleteButton = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonControl("", global::ZennoDor.Properties.Resources.Delete);
            deleteButton.UseCaption = false;
            lge.CustomHeaderButtons.Add(deleteButton);
            lge.CustomButtonClick += TaskTypeOfFilling_ButtonClick;

            DevExpress.Skins.Skin skin = DevExpress.Skins.CommonSkins.GetSkin(layoutControl.LookAndFeel);
            // Header text is drawn in a darkened version of the skin's highlight color.
            lge.AppearanceGroup.ForeColor = ControlPaint.Dark(skin.Colors.GetColor(DevExpress.Skins.CommonColors.Highlight));

            lge.Text = violationSet == null ? str_NewViolation : violationSet.Text;

            PanelControl panelControl = new PanelControl();
            LayoutControlItem panelItem = lge.AddItem();
            panelItem.Control = panelControl;
            panelItem.Text = string.Empty;
            panelItem.TextVisible = false;
            panelItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
            // The item starts at the size of the whole lcViolations control.
            panelItem.Size = lcViolations.Size;

            XtraScrollableControl scrollableControl = new XtraScrollableControl();
            scrollableControl.Dock = DockStyle.Fill;
            panelControl.Controls.Add(scrollableControl);
            panelControl.BorderStyle = BorderStyles.NoBorder;

            var control = new TaskViolationUC(Context, tparams);
            // Tag links the control back to its group so OnChangeViolationText can retitle the
            // header.
            control.Tag = lge;
            TaskViolationSettings settings = violationSet;
            if (violationSet == null)
            {
                settings = new TaskViolationSettings();
                settings.Text = str_NewViolation;
            }
            control.TaskViolation = settings;
            control.Dock = DockStyle.Fill;
            control.OnChangeTaskViolationText += OnChangeViolationText;

            Context.Translate(control);
            scrollableControl.Controls.Add(control);
        }

        /// <summary>
        /// Обновить заголовок группы при изменении названия нарушения
        /// </summary>
        void OnChangeViolationText(TaskViolationUC control, string text)
        {
            var lcGroup = control.Tag as LayoutControlGroup;
            if (lcGroup != null)
                lcGroup.Text = string.IsNullOrWhiteSpace(text) ?
                    str_NewViolation : text;
        }

        void TaskTypeOfFilling_ButtonClick(object sender, DevExpress.XtraBars.Docking2010.BaseButtonEventArgs e)
        {
            // Answering No keeps the group; Yes removes the group whose header button was clicked,
            // and its violation is left out the next time UpdateSettings runs.
            if (XtraMessageBox.Show(str_AreYouSure, str_Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return;
            }
            LayoutControlGroup control = sender as LayoutControlGroup;
            RemoveConditions(control);
        }

        /// <summary>
        /// Disposes the hosted panels, which also disposes their nested scroll panel and
        /// TaskViolationUC, drops the group from the Collapse list and removes it from
        /// lcgViolationsRoot. The group must be a direct item of lcgViolationsRoot, since an
        /// IndexOf result of -1 would make RemoveAt throw.
        /// </summary>
        void RemoveConditions(LayoutControlGroup control)
        {
            for (int i = control.Items.Count - 1; i > -1; i--)
            {
                LayoutControlItem item = control.Items[i] as LayoutControlItem;
                if (item != null)
                {
                    item.Control.Dispose();
                    item.Control = null;
                }
            }

            whatConditionWasChanged.Remove(control);
            control.Items.Clear();
            lcgViolationsRoot.Items.RemoveAt(lcgViolationsRoot.Items.IndexOf(control));
        }

        /// <summary>
        /// Attached to lcViolations by AddViolationLayout: opening one violation group closes the
        /// other violation groups.
        /// </summary>
        void control_OnGroupExpanded(object sender, LayoutGroupEventArgs e)
        {
            if (e.Group.Expanded)
            {
                Collapse(e.Group as LayoutControlGroup);
            }
        }

        /// <summary>
        /// Свернуть все остальные группы нарушений
        /// </summary>
        /// <param name="currentPanel">раскрываемая группа</param>
        private void Collapse(LayoutControlGroup currentPanel)
        {
            foreach (var group in whatConditionWasChanged)
            {
                if (group != currentPanel)
                {
                    group.Expanded = false;
                }
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Only the designer's components container is disposed here; controls placed on the editor
        /// are its children and are disposed by the base Control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.pnlTaskBodyTime = new DevExpress.XtraEditors.PanelControl();
            this.lblTaskBodyTime = new DevExpress.XtraEditors.LabelControl();
            this.tseTaskBodyTime = new DevExpress.XtraEditors.TimeSpanEdit();
            this.pnlPropertyConditionTime = new DevExpress.XtraEditors.PanelControl();
            this.lblPropertyConditionTime = new DevExpress.XtraEditors.LabelControl();
            this.tsePropertyConditionTime = new DevExpress.XtraEditors.TimeSpanEdit();
            this.pnlConditionTime = new DevExpress.XtraEditors.PanelControl();
            this.lblConditionTime = new DevExpress.XtraEditors.LabelControl();
            this.tseConditionTime = new DevExpress.XtraEditors.TimeSpanEdit();
            this.pnlAddViolation = new DevExpress.XtraEditors.PanelControl();
            this.btnAddViolation = new DevExpress.XtraEditors.SimpleButton();
            this.pnlTasks = new DevExpress.XtraEditors.PanelControl();
            this.grTasks = new DevExpress.XtraGrid.GridControl();
            this.bsTasks = new System.Windows.Forms.BindingSource(this.components);
            this.gvTasks = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colNumberTask = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlPropertyCondition = new DevExpress.XtraEditors.PanelControl();
            this.scrollPropertyCondition = new DevExpress.XtraEditors.XtraScrollableControl();
            this.pnlViolations = new DevExpress.XtraEditors.PanelControl();
            this.lcViolations = new DevExpress.XtraLayout.LayoutControl();
            this.lcgViolationsRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.pnlTaskBody = new DevExpress.XtraEditors.PanelControl();
            this.scrollTaskBody = new DevExpress.XtraEditors.XtraScrollableControl();
            this.taskBodyUC = new TaskBodyUC();
            this.pnlCondition = new DevExpress.XtraEditors.PanelControl();
            this.scrollCondition = new DevExpress.XtraEditors.XtraScrollableControl();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgCondition = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciCondition = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciConditionTime = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgTaskBody = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciTaskBody = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTaskBodyTime = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgViolations = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciViolations = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciAddViolation = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgPropertyCondition = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciPropertyCondition = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciPropertyConditionTime = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTasks = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTaskBodyTime)).BeginInit();
            this.pnlTaskBodyTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tseTaskBodyTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPropertyConditionTime)).BeginInit();
            this.pnlPropertyConditionTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsePropertyConditionTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlConditionTime)).BeginInit();
            this.pnlConditionTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tseConditionTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAddViolation)).BeginInit();
            this.pnlAddViolation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTasks)).BeginInit();
            this.pnlTasks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPropertyCondition)).BeginInit();
            this.pnlPropertyCondition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlViolations)).BeginInit();
            this.pnlViolations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lcViolations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgViolationsRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTaskBody)).BeginInit();
            this.pnlTaskBody.SuspendLayout();
            this.scrollTaskBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCondition)).BeginInit();
            this.pnlCondition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciConditionTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgTaskBody)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTaskBody)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTaskBodyTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgViolations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciViolations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAddViolation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgPropertyCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPropertyCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPropertyConditionTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.pnlTaskBodyTime);
            this.layoutControl.Controls.Add(this.pnlPropertyConditionTime);
            this.layoutControl.Controls.Add(this.pnlConditionTime);
            this.layoutControl.Controls.Add(this.pnlAddViolation);
            this.layoutControl.Controls.Add(this.pnlTasks);
            this.layoutControl.Controls.Add(this.pnlPropertyCondition);
            this.layoutControl.Controls.Add(this.pnlViolations);
            this.layoutControl.Controls.Add(this.pnlTaskBody);
            this.layoutControl.Controls.Add(this.pnlCondition);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(936, 203, 632, 532);
            this.layoutControl.Root = this.Root;
            this.layoutControl.Size = new System.Drawing.Size(613, 420);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.GroupExpandChanged += new DevExpress.XtraLayout.Utils.LayoutGroupEventHandler(this.control_OnCollapse);
            // 
            // pnlTaskBodyTime
            // 
            this.pnlTaskBodyTime.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTaskBodyTime.Controls.Add(this.lblTaskBodyTime);
            this.pnlTaskBodyTime.Controls.Add(this.tseTaskBodyTime);
            this.pnlTaskBodyTime.Location = new System.Drawing.Point(225, 153);
            this.pnlTaskBodyTime.Name = ac.ulg(253338);
            this.pnlTaskBodyTime.Size = new System.Drawing.Size(380, 29);
            this.pnlTaskBodyTime.TabIndex = 3;
            // 
            // lblTaskBodyTime
            // 
            this.lblTaskBodyTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTaskBodyTime.Appearance.Options.UseTextOptions = true;
            this.lblTaskBodyTime.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblTaskBodyTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblTaskBodyTime.Location = new System.Drawing.Point(5, 8);
            this.lblTaskBodyTime.Name = ac.ulg(123710);
            this.lblTaskBodyTime.Size = new System.Drawing.Size(277, 13);
            this.lblTaskBodyTime.TabIndex = 1;
            this.lblTaskBodyTime.Text = ac.ulg(253365);
            // 
            // tseTaskBodyTime
            // 
            this.tseTaskBodyTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tseTaskBodyTime.EditValue = System.TimeSpan.Parse("00:00:00");
            this.tseTaskBodyTime.Location = new System.Drawing.Point(288, 5);
            this.tseTaskBodyTime.Name = ac.ulg(253396);
            this.tseTaskBodyTime.Properties.Appearance.Options.UseTextOptions = true;
            this.tseTaskBodyTime.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tseTaskBodyTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.tseTaskBodyTime.Properties.Mask.EditMask = ac.ulg(251604);
            this.tseTaskBodyTime.Size = new System.Drawing.Size(87, 20);
            this.tseTaskBodyTime.TabIndex = 0;
            // 
            // pnlPropertyConditionTime
            // 
            this.pnlPropertyConditionTime.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlPropertyConditionTime.Controls.Add(this.lblPropertyConditionTime);
            this.pnlPropertyConditionTime.Controls.Add(this.tsePropertyConditionTime);
            this.pnlPropertyConditionTime.Location = new System.Drawing.Point(225, 374);
            this.pnlPropertyConditionTime.Name = ac.ulg(155463);
            this.pnlPropertyConditionTime.Size = new System.Drawing.Size(380, 29);
            this.pnlPropertyConditionTime.TabIndex = 2;
            // 
            // lblPropertyConditionTime
            // 
            this.lblPropertyConditionTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPropertyConditionTime.Appearance.Options.UseTextOptions = true;
            this.lblPropertyConditionTime.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblPropertyConditionTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblPropertyConditionTime.Location = new System.Drawing.Point(5, 8);
            this.lblPropertyConditionTime.Name = ac.ulg(121672);
            this.lblPropertyConditionTime.Size = new System.Drawing.Size(277, 13);
            this.lblPropertyConditionTime.TabIndex = 1;
            this.lblPropertyConditionTime.Text = ac.ulg(253409);
            // 
            // tsePropertyConditionTime
            // 
            this.tsePropertyConditionTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tsePropertyConditionTime.EditValue = System.TimeSpan.Parse("00:00:00");
            this.tsePropertyConditionTime.Location = new System.Drawing.Point(288, 5);
            this.tsePropertyConditionTime.Name = ac.ulg(253442);
            this.tsePropertyConditionTime.Properties.Appearance.Options.UseTextOptions = true;
            this.tsePropertyConditionTime.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tsePropertyConditionTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.tsePropertyConditionTime.Properties.Mask.EditMask = ac.ulg(251604);
            this.tsePropertyConditionTime.Size = new System.Drawing.Size(87, 20);
            this.tsePropertyConditionTime.TabIndex = 0;
            // 
            // pnlConditionTime
            // 
            this.pnlConditionTime.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlConditionTime.Controls.Add(this.lblConditionTime);
            this.pnlConditionTime.Controls.Add(this.tseConditionTime);
            this.pnlConditionTime.Location = new System.Drawing.Point(225, 26);
            this.pnlConditionTime.Name = ac.ulg(68447);
            this.pnlConditionTime.Size = new System.Drawing.Size(380, 28);
            this.pnlConditionTime.TabIndex = 0;
            // 
            // lblConditionTime
            // 
            this.lblConditionTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConditionTime.Appearance.Options.UseTextOptions = true;
            this.lblConditionTime.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblConditionTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblConditionTime.Location = new System.Drawing.Point(5, 7);
            this.lblConditionTime.Name = ac.ulg(253459);
            this.lblConditionTime.Size = new System.Drawing.Size(277, 13);
            this.lblConditionTime.TabIndex = 1;
            this.lblConditionTime.Text = ac.ulg(253492);
            // 
            // tseConditionTime
            // 
            this.tseConditionTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tseConditionTime.EditValue = System.TimeSpan.Parse("00:00:00");
            this.tseConditionTime.Location = new System.Drawing.Point(288, 4);
            this.tseConditionTime.Name = ac.ulg(253531);
            this.tseConditionTime.Properties.Appearance.Options.UseTextOptions = true;
            this.tseConditionTime.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tseConditionTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.tseConditionTime.Properties.Mask.EditMask = ac.ulg(251604);
            this.tseConditionTime.Size = new System.Drawing.Size(87, 20);
            this.tseConditionTime.TabIndex = 0;
            // 
            // pnlAddViolation
            // 
            this.pnlAddViolation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlAddViolation.Controls.Add(this.btnAddViolation);
            this.pnlAddViolation.Location = new System.Drawing.Point(219, 323);
            this.pnlAddViolation.Name = ac.ulg(253554);
            this.pnlAddViolation.Size = new System.Drawing.Size(265, 26);
            this.pnlAddViolation.TabIndex = 9;
            // 
            // btnAddViolation
            // 
            this.btnAddViolation.Location = new System.Drawing.Point(5, 1);
            this.btnAddViolation.Name = ac.ulg(253591);
            this.btnAddViolation.Size = new System.Drawing.Size(128, 23);
            this.btnAddViolation.TabIndex = 0;
            this.btnAddViolation.Text = ac.ulg(253622);
            this.btnAddViolation.Click += new System.EventHandler(this.button11_Click);
            // 
            // pnlTasks
            // 
            this.pnlTasks.Controls.Add(this.grTasks);
            this.pnlTasks.Location = new System.Drawing.Point(2, 2);
            this.pnlTasks.Name = ac.ulg(253657);
            this.pnlTasks.Size = new System.Drawing.Size(208, 416);
            this.pnlTasks.TabIndex = 8;
            // 
            // grTasks
            // 
            this.grTasks.DataSource = this.bsTasks;
            this.grTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grTasks.Location = new System.Drawing.Point(2, 2);
            this.grTasks.MainView = this.gvTasks;
            this.grTasks.Name = "grTasks";
            this.grTasks.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repButtonEdit});
            this.grTasks.ShowOnlyPredefinedDetails = true;
            this.grTasks.Size = new System.Drawing.Size(204, 412);
            this.grTasks.TabIndex = 2;
            this.grTasks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvTasks});
            this.grTasks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvTasks_KeyDown);
            // 
            // gvTasks
            // 
            this.gvTasks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colNumberTask});
            this.gvTasks.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gvTasks.GridControl = this.grTasks;
            this.gvTasks.Name = "gvTasks";
            this.gvTasks.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gvTasks.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gvTasks.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gvTasks.OptionsBehavior.FocusLeaveOnTab = true;
            this.gvTasks.OptionsClipboard.AllowCopy = DevExpress.Utils.DefaultBoolean.False;
            this.gvTasks.OptionsCustomization.AllowColumnMoving = false;
            this.gvTasks.OptionsCustomization.AllowFilter = false;
            this.gvTasks.OptionsCustomization.AllowGroup = false;
            this.gvTasks.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvTasks.OptionsMenu.EnableColumnMenu = false;
            this.gvTasks.OptionsMenu.EnableFooterMenu = false;
            this.gvTasks.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvTasks.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gvTasks.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gvTasks.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gvTasks.OptionsPrint.AutoWidth = false;
            this.gvTasks.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvTasks.OptionsSelection.MultiSelect = true;
            this.gvTasks.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gvTasks.OptionsView.ShowGroupPanel = false;
            this.gvTasks.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvTasks.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvTasks.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            // 
            // colName
            // 
            this.colName.AppearanceHeader.Options.UseTextOptions = true;
            this.colName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colName.Caption = ac.ulg(253732);
            this.colName.ColumnEdit = this.repButtonEdit;
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            // 
            // repButtonEdit
            // 
            this.repButtonEdit.AutoHeight = false;
            this.repButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repButtonEdit.Name = ac.ulg(230827);
            this.repButtonEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.roundMarkConfigControl_ButtonPressed);
            // 
            // colNumberTask
            // 
            this.colNumberTask.FieldName = "NumberTask";
            this.colNumberTask.Name = "colNumberTask";
            // 
            // pnlPropertyCondition
            // 
            this.pnlPropertyCondition.Controls.Add(this.scrollPropertyCondition);
            this.pnlPropertyCondition.Location = new System.Drawing.Point(225, 407);
            this.pnlPropertyCondition.Name = ac.ulg(253814);
            this.pnlPropertyCondition.Size = new System.Drawing.Size(380, 5);
            this.pnlPropertyCondition.TabIndex = 7;
            // 
            // scrollPropertyCondition
            // 
            this.scrollPropertyCondition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollPropertyCondition.Location = new System.Drawing.Point(2, 2);
            this.scrollPropertyCondition.Name = ac.ulg(253839);
            this.scrollPropertyCondition.Size = new System.Drawing.Size(376, 1);
            this.scrollPropertyCondition.TabIndex = 3;
            // 
            // pnlViolations
            // 
            this.pnlViolations.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlViolations.Controls.Add(this.lcViolations);
            this.pnlViolations.Location = new System.Drawing.Point(219, 353);
            this.pnlViolations.Name = ac.ulg(253880);
            this.pnlViolations.Size = new System.Drawing.Size(265, 261);
            this.pnlViolations.TabIndex = 6;
            // 
            // lcViolations
            // 
            this.lcViolations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcViolations.Location = new System.Drawing.Point(0, 0);
            this.lcViolations.Name = ac.ulg(253919);
            this.lcViolations.Root = this.lcgViolationsRoot;
            this.lcViolations.Size = new System.Drawing.Size(265, 261);
            this.lcViolations.TabIndex = 0;
            // 
            // lcgViolationsRoot
            // 
            this.lcgViolationsRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcgViolationsRoot.GroupBordersVisible = false;
            this.lcgViolationsRoot.Name = ac.ulg(253966);
            this.lcgViolationsRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgViolationsRoot.Size = new System.Drawing.Size(265, 261);
            this.lcgViolationsRoot.TextVisible = false;
            // 
            // pnlTaskBody
            // 
            this.pnlTaskBody.Controls.Add(this.scrollTaskBody);
            this.pnlTaskBody.Location = new System.Drawing.Point(225, 186);
            this.pnlTaskBody.Name = ac.ulg(254021);
            this.pnlTaskBody.Size = new System.Drawing.Size(380, 127);
            this.pnlTaskBody.TabIndex = 5;
            // 
            // scrollTaskBody
            // 
            this.scrollTaskBody.Controls.Add(this.taskBodyUC);
            this.scrollTaskBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollTaskBody.Location = new System.Drawing.Point(2, 2);
            this.scrollTaskBody.Name = ac.ulg(254048);
            this.scrollTaskBody.Size = new System.Drawing.Size(376, 123);
            this.scrollTaskBody.TabIndex = 1;
            // 
            // taskBodyUC
            // 
            this.taskBodyUC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taskBodyUC.Location = new System.Drawing.Point(0, 0);
            this.taskBodyUC.Name = ac.ulg(254091);
            this.taskBodyUC.Size = new System.Drawing.Size(376, 123);
            this.taskBodyUC.TabIndex = 0;
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.scrollCondition);
            this.pnlCondition.Location = new System.Drawing.Point(225, 58);
            this.pnlCondition.Name = ac.ulg(254112);
            this.pnlCondition.Size = new System.Drawing.Size(380, 61);
            this.pnlCondition.TabIndex = 4;
            // 
            // scrollCondition
            // 
            this.scrollCondition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollCondition.Location = new System.Drawing.Point(2, 2);
            this.scrollCondition.Name = ac.ulg(254141);
            this.scrollCondition.Size = new System.Drawing.Size(376, 57);
            this.scrollCondition.TabIndex = 1;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgCondition,
            this.lcgTaskBody,
            this.lcgViolations,
            this.lcgPropertyCondition,
            this.lciTasks,
            this.splitterItem1});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(613, 420);
            this.Root.TextVisible = false;
            // 
            // lcgCondition
            // 
            this.lcgCondition.AppearanceGroup.Font = new System.Drawing.Font(ac.ulg(46781), 8.25F, System.Drawing.FontStyle.Bold);
            this.lcgCondition.AppearanceGroup.Options.UseFont = true;
            this.lcgCondition.ExpandButtonVisible = true;
            this.lcgCondition.ExpandOnDoubleClick = true;
            this.lcgCondition.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.lcgCondition.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciCondition,
            this.lciConditionTime});
            this.lcgCondition.Location = new System.Drawing.Point(217, 0);
            this.lcgCondition.Name = ac.ulg(254186);
            this.lcgCondition.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.lcgCondition.Size = new System.Drawing.Size(396, 127);
            this.lcgCondition.Text = ac.ulg(254241);
            // 
            // lciCondition
            // 
            this.lciCondition.Control = this.pnlCondition;
            this.lciCondition.Location = new System.Drawing.Point(0, 32);
            this.lciCondition.Name = ac.ulg(254260);
            this.lciCondition.Size = new System.Drawing.Size(384, 65);
            this.lciCondition.TextSize = new System.Drawing.Size(0, 0);
            this.lciCondition.TextVisible = false;
            // 
            // lciConditionTime
            // 
            this.lciConditionTime.Control = this.pnlConditionTime;
            this.lciConditionTime.Location = new System.Drawing.Point(0, 0);
            this.lciConditionTime.MaxSize = new System.Drawing.Size(0, 32);
            this.lciConditionTime.MinSize = new System.Drawing.Size(5, 32);
            this.lciConditionTime.Name = ac.ulg(66647);
            this.lciConditionTime.Size = new System.Drawing.Size(384, 32);
            this.lciConditionTime.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciConditionTime.TextSize = new System.Drawing.Size(0, 0);
            this.lciConditionTime.TextVisible = false;
            // 
            // lcgTaskBody
            // 
            this.lcgTaskBody.AppearanceGroup.Font = new System.Drawing.Font(ac.ulg(46781), 8.25F, System.Drawing.FontStyle.Bold);
            this.lcgTaskBody.AppearanceGroup.Options.UseFont = true;
            this.lcgTaskBody.ExpandButtonVisible = true;
            this.lcgTaskBody.ExpandOnDoubleClick = true;
            this.lcgTaskBody.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.lcgTaskBody.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciTaskBody,
            this.lciTaskBodyTime});
            this.lcgTaskBody.Location = new System.Drawing.Point(217, 127);
            this.lcgTaskBody.Name = ac.ulg(254313);
            this.lcgTaskBody.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.lcgTaskBody.Size = new System.Drawing.Size(396, 194);
            this.lcgTaskBody.Text = ac.ulg(254366);
            // 
            // lciTaskBody
            // 
            this.lciTaskBody.Control = this.pnlTaskBody;
            this.lciTaskBody.Location = new System.Drawing.Point(0, 33);
            this.lciTaskBody.Name = ac.ulg(254377);
            this.lciTaskBody.Size = new System.Drawing.Size(384, 131);
            this.lciTaskBody.TextSize = new System.Drawing.Size(0, 0);
            this.lciTaskBody.TextVisible = false;
            // 
            // lciTaskBodyTime
            // 
            this.lciTaskBodyTime.Control = this.pnlTaskBodyTime;
            this.lciTaskBodyTime.Location = new System.Drawing.Point(0, 0);
            this.lciTaskBodyTime.MaxSize = new System.Drawing.Size(0, 33);
            this.lciTaskBodyTime.MinSize = new System.Drawing.Size(5, 33);
            this.lciTaskBodyTime.Name = ac.ulg(67910);
            this.lciTaskBodyTime.Size = new System.Drawing.Size(384, 33);
            this.lciTaskBodyTime.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciTaskBodyTime.TextSize = new System.Drawing.Size(0, 0);
            this.lciTaskBodyTime.TextVisible = false;
            // 
            // lcgViolations
            // 
            this.lcgViolations.AppearanceGroup.Font = new System.Drawing.Font(ac.ulg(46781), 8.25F, System.Drawing.FontStyle.Bold);
            this.lcgViolations.AppearanceGroup.Options.UseFont = true;
            this.lcgViolations.ExpandButtonVisible = true;
            this.lcgViolations.Expanded = false;
            this.lcgViolations.ExpandOnDoubleClick = true;
            this.lcgViolations.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.lcgViolations.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciViolations,
            this.lciAddViolation});
            this.lcgViolations.Location = new System.Drawing.Point(217, 321);
            this.lcgViolations.Name = ac.ulg(254428);
            this.lcgViolations.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.lcgViolations.Size = new System.Drawing.Size(396, 27);
            this.lcgViolations.Text = ac.ulg(195227);
            // 
            // lciViolations
            // 
            this.lciViolations.Control = this.pnlViolations;
            this.lciViolations.Location = new System.Drawing.Point(0, 30);
            this.lciViolations.Name = ac.ulg(254493);
            this.lciViolations.Size = new System.Drawing.Size(269, 265);
            this.lciViolations.TextSize = new System.Drawing.Size(0, 0);
            this.lciViolations.TextVisible = false;
            // 
            // lciAddViolation
            // 
            this.lciAddViolation.Control = this.pnlAddViolation;
            this.lciAddViolation.Location = new System.Drawing.Point(0, 0);
            this.lciAddViolation.MaxSize = new System.Drawing.Size(0, 30);
            this.lciAddViolation.MinSize = new System.Drawing.Size(5, 30);
            this.lciAddViolation.Name = ac.ulg(66610);
            this.lciAddViolation.Size = new System.Drawing.Size(269, 30);
            this.lciAddViolation.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciAddViolation.TextSize = new System.Drawing.Size(0, 0);
            this.lciAddViolation.TextVisible = false;
            // 
            // lcgPropertyCondition
            // 
            this.lcgPropertyCondition.AppearanceGroup.Font = new System.Drawing.Font(ac.ulg(46781), 8.25F, System.Drawing.FontStyle.Bold);
            this.lcgPropertyCondition.AppearanceGroup.Options.UseFont = true;
            this.lcgPropertyCondition.ExpandButtonVisible = true;
            this.lcgPropertyCondition.ExpandOnDoubleClick = true;
            this.lcgPropertyCondition.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.lcgPropertyCondition.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciPropertyCondition,
            this.lciPropertyConditionTime});
            this.lcgPropertyCondition.Location = new System.Drawing.Point(217, 348);
            this.lcgPropertyCondition.Name = ac.ulg(254556);
            this.lcgPropertyCondition.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.lcgPropertyCondition.Size = new System.Drawing.Size(396, 72);
            this.lcgPropertyCondition.Text = ac.ulg(254607);
            // 
            // lciPropertyCondition
            // 
            this.lciPropertyCondition.Control = this.pnlPropertyCondition;
            this.lciPropertyCondition.Location = new System.Drawing.Point(0, 33);
            this.lciPropertyCondition.Name = ac.ulg(254620);
            this.lciPropertyCondition.Size = new System.Drawing.Size(384, 9);
            this.lciPropertyCondition.TextSize = new System.Drawing.Size(0, 0);
            this.lciPropertyCondition.TextVisible = false;
            // 
            // lciPropertyConditionTime
            // 
            this.lciPropertyConditionTime.Control = this.pnlPropertyConditionTime;
            this.lciPropertyConditionTime.Location = new System.Drawing.Point(0, 0);
            this.lciPropertyConditionTime.MaxSize = new System.Drawing.Size(0, 33);
            this.lciPropertyConditionTime.MinSize = new System.Drawing.Size(5, 33);
            this.lciPropertyConditionTime.Name = ac.ulg(67864);
            this.lciPropertyConditionTime.Size = new System.Drawing.Size(384, 33);
            this.lciPropertyConditionTime.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciPropertyConditionTime.TextSize = new System.Drawing.Size(0, 0);
            this.lciPropertyConditionTime.TextVisible = false;
            // 
            // lciTasks
            // 
            this.lciTasks.Control = this.pnlTasks;
            this.lciTasks.Location = new System.Drawing.Point(0, 0);
            this.lciTasks.Name = ac.ulg(254669);
            this.lciTasks.Size = new System.Drawing.Size(212, 420);
            this.lciTasks.TextSize = new System.Drawing.Size(0, 0);
            this.lciTasks.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.Location = new System.Drawing.Point(212, 0);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(5, 420);
            // 
            // TaskEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "TaskEditor";
            this.Priority = 4;
            this.Size = new System.Drawing.Size(613, 420);
            this.Text = ac.ulg(254735);
            this.OnSaveSettings += new GarraTix.ControlSettingsEventHandler(this.GeofenceEditor_OnSaveSettings);
            this.OnLoadSettings += new GarraTix.ControlSettingsEventHandler(this.GeofenceEditor_OnLoadSettings);
            this.OnFormSettingsClosed += new System.EventHandler(this.GeofenceEditor_OnFormSettingsClosed);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTaskBodyTime)).EndInit();
            this.pnlTaskBodyTime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tseTaskBodyTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPropertyConditionTime)).EndInit();
            this.pnlPropertyConditionTime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsePropertyConditionTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlConditionTime)).EndInit();
            this.pnlConditionTime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tseConditionTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAddViolation)).EndInit();
            this.pnlAddViolation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTasks)).EndInit();
            this.pnlTasks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPropertyCondition)).EndInit();
            this.pnlPropertyCondition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlViolations)).EndInit();
            this.pnlViolations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lcViolations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgViolationsRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTaskBody)).EndInit();
            this.pnlTaskBody.ResumeLayout(false);
            this.scrollTaskBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlCondition)).EndInit();
            this.pnlCondition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciConditionTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgTaskBody)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTaskBody)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTaskBodyTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgViolations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciViolations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAddViolation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgPropertyCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPropertyCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPropertyConditionTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Container for designer components such as bsTasks; it is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlGroup lcgCondition;
        private DevExpress.XtraLayout.LayoutControlGroup lcgTaskBody;
        private DevExpress.XtraLayout.LayoutControlGroup lcgViolations;
        private DevExpress.XtraLayout.LayoutControlGroup lcgPropertyCondition;
        private DevExpress.XtraEditors.PanelControl pnlPropertyCondition;
        private DevExpress.XtraEditors.PanelControl pnlViolations;
        private DevExpress.XtraEditors.PanelControl pnlTaskBody;
        private DevExpress.XtraEditors.PanelControl pnlCondition;
        private DevExpress.XtraLayout.LayoutControlItem lciCondition;
        private DevExpress.XtraLayout.LayoutControlItem lciTaskBody;
        private DevExpress.XtraLayout.LayoutControlItem lciViolations;
        private DevExpress.XtraLayout.LayoutControlItem lciPropertyCondition;
        /// <summary>
        /// Holds the property-condition container that is rebuilt on each focus change.
        /// </summary>
        private DevExpress.XtraEditors.XtraScrollableControl scrollPropertyCondition;
        /// <summary>
        /// Holds the task-condition container that is rebuilt on each focus change.
        /// </summary>
        private DevExpress.XtraEditors.XtraScrollableControl scrollCondition;
        private DevExpress.XtraEditors.XtraScrollableControl scrollTaskBody;
        private DevExpress.XtraEditors.PanelControl pnlTasks;
        private DevExpress.XtraLayout.LayoutControlItem lciTasks;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraGrid.GridControl grTasks;
        private DevExpress.XtraGrid.Views.Grid.GridView gvTasks;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        /// <summary>
        /// Name-cell editor whose two buttons drive roundMarkConfigControl_ButtonPressed.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repButtonEdit;
        /// <summary>
        /// Data source of grTasks; it is pointed at the tasks list in
        /// GeofenceEditor_OnFormSettingsClosed.
        /// </summary>
        private System.Windows.Forms.BindingSource bsTasks;
        /// <summary>
        /// The NumberTask column is added to the grid but not made visible.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colNumberTask;
        private DevExpress.XtraLayout.LayoutControl lcViolations;
        private DevExpress.XtraEditors.SimpleButton btnAddViolation;
        /// <summary>
        /// Root of lcViolations; its child groups are created at run time by AddViolationLayout,
        /// one per violation.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlGroup lcgViolationsRoot;
        private DevExpress.XtraEditors.PanelControl pnlAddViolation;
        private DevExpress.XtraLayout.LayoutControlItem lciAddViolation;
        /// <summary>
        /// Edits the task body; it is filled through SetProperties and Configuration on focus
        /// change and read back by UpdateSettings.
        /// </summary>
        private TaskBodyUC taskBodyUC;
        private DevExpress.XtraEditors.PanelControl pnlConditionTime;
        /// <summary>
        /// This and the other two time editors are read back as TimeSpan?, so a value that is not a
        /// TimeSpan is stored as null.
        /// </summary>
        private DevExpress.XtraEditors.TimeSpanEdit tseConditionTime;
        private DevExpress.XtraLayout.LayoutControlItem lciConditionTime;
        private DevExpress.XtraEditors.LabelControl lblConditionTime;
        private DevExpress.XtraEditors.PanelControl pnlPropertyConditionTime;
        private DevExpress.XtraEditors.LabelControl lblPropertyConditionTime;
        private DevExpress.XtraEditors.TimeSpanEdit tsePropertyConditionTime;
        private DevExpress.XtraLayout.LayoutControlItem lciPropertyConditionTime;
        private DevExpress.XtraEditors.PanelControl pnlTaskBodyTime;
        private DevExpress.XtraEditors.LabelControl lblTaskBodyTime;
        private DevExpress.XtraEditors.TimeSpanEdit tseTaskBodyTime;
        private DevExpress.XtraLayout.LayoutControlItem lciTaskBodyTime;
        #endregion Component Designer generated code
    }
}
