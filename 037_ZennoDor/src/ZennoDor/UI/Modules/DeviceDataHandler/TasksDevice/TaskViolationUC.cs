/*
 * Builds a WinForms control for a task's violation settings: caption and message boxes and a
 * checkbox at the top, and a conditions container in a scrolling area below. Only the two-argument
 * constructor creates that container. GetSettings copies the controls into a TaskViolationSettings
 * object, and RestoreSettings writes one back, so the two form a round trip. Edits to the caption
 * box are reported through OnChangeTaskViolationText.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZennoDor.UI.Modules.DeviceDataHandler.TasksDevice
{
    /// <summary>
    /// Контрол настройки условий выполнения задачи
    /// </summary>
    public class TaskViolationUC : UserControl
    {
        internal GarraTix.IZennoDor ShellProvider;
        /// <summary>
        /// Set only by the two-argument constructor; it stays null after the parameterless one.
        /// </summary>
        private readonly BasicTaskContainer conditions;
        /// <summary>
        /// Конструктор
        /// </summary>
        public TaskViolationUC()
            : base()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="baseShellProvider">Провайдер ядра</param>
        /// <param name="parametersList">Список параметров задачи</param>
        public TaskViolationUC(GarraTix.UI.IZennoDor baseShellProvider, List<ZennoDor.Modules.DeviceDataHandler.TaskParameterItem> parametersList)
            : base()
        {
            InitializeComponent();

            // The container gets the TaskConditionsUC type, the Or operator, an empty Guid and the
            // task parameter list.
            this.conditions = new BasicTaskContainer(typeof(TaskConditionsUC), ZennoDor.Modules.DeviceDataHandler.OperatorType.Or, baseShellProvider, Guid.Empty, parametersList);
            this.ShellProvider = baseShellProvider;
            // Docking to the top lets the container keep the scroll area's width while its height
            // sets the scroll range.
            this.conditions.Dock = DockStyle.Top;
            baseShellProvider.TranslateForm(this.conditions);
            this.scrollConditions.Controls.Add(this.conditions);
        }
        /// <summary>
        /// Событие изменения заголовка сообщения терминала при выполнении задачи
        /// </summary>
        public ChangeTaskViolationTextDelegate OnChangeTaskViolationText;
        /// <summary>
        /// InitializeComponent wires this handler to the caption box, so the delegate gets the
        /// caption text. Nothing is raised when no delegate is assigned.
        /// </summary>
        private void violateMessageEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (this.OnChangeTaskViolationText != null)
                this.OnChangeTaskViolationText.Invoke(this, this.violateCaptionEdit.Text);
        }
        /// <summary>
        /// Получение настроек нарушения задачи
        /// </summary>
        /// <returns></returns>
        public ZennoDor.Modules.DeviceDataHandler.TaskViolationSettings GetSettings()
        {
            var result = new ZennoDor.Modules.DeviceDataHandler.TaskViolationSettings();
            result.ViolationCaption = this.violateCaptionEdit.Text;
            // After the parameterless constructor, conditions is null, so ConditionsList keeps the
            // default of a new TaskViolationSettings.
            if (this.conditions != null)
                result.ConditionsList = this.conditions.GetSettings();
            result.ViolationMessage = this.violateMessageEdit.Text;
            result.BreakTaskOnViolation = this.checkEverytime.Checked;
            return result;
        }
        /// <summary>
        /// Восстановление настроек
        /// </summary>
        /// <param name="settings">Настройки</param>
        public void RestoreSettings(ZennoDor.Modules.DeviceDataHandler.TaskViolationSettings settings)
        {
            // Null settings leave every control unchanged.
            if (settings == null)
                return;
            this.violateCaptionEdit.Text = settings.ViolationCaption;
            this.violateMessageEdit.Text = settings.ViolationMessage;
            // This call needs the container, which only the two-argument constructor creates.
            this.conditions.RestoreSettings(settings.ConditionsList);
            this.checkEverytime.Checked = settings.BreakTaskOnViolation;
        }

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code Auto Gen Designer

        private System.ComponentModel.IContainer components;
        private PanelControl panelTitle;
        private PanelControl panelPlace;
        private XtraScrollableControl scrollConditions;
        private LabelControl labViolateCaption;
        private TextEdit violateCaptionEdit;
        private TextEdit violateMessageEdit;
        private LabelControl labViolateMessage;
        private CheckEdit checkEverytime;

        /// <summary>
        /// panelPlace is added before panelTitle, so panelTitle docks first as the 90-pixel top
        /// strip and panelPlace fills the remaining 261 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTitle = new DevExpress.XtraEditors.PanelControl();
            this.checkEverytime = new DevExpress.XtraEditors.CheckEdit();
            this.violateMessageEdit = new DevExpress.XtraEditors.TextEdit();
            this.labViolateMessage = new DevExpress.XtraEditors.LabelControl();
            this.violateCaptionEdit = new DevExpress.XtraEditors.TextEdit();
            this.labViolateCaption = new DevExpress.XtraEditors.LabelControl();
            this.panelPlace = new DevExpress.XtraEditors.PanelControl();
            this.scrollConditions = new DevExpress.XtraEditors.XtraScrollableControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelTitle)).BeginInit();
            this.panelTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEverytime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.violateMessageEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.violateCaptionEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPlace)).BeginInit();
            this.panelPlace.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.Controls.Add(this.checkEverytime);
            this.panelTitle.Controls.Add(this.violateMessageEdit);
            this.panelTitle.Controls.Add(this.labViolateMessage);
            this.panelTitle.Controls.Add(this.violateCaptionEdit);
            this.panelTitle.Controls.Add(this.labViolateCaption);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(575, 90);
            this.panelTitle.TabIndex = 0;
            // 
            // checkEverytime
            // 
            this.checkEverytime.Location = new System.Drawing.Point(6, 61);
            this.checkEverytime.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkEverytime.Name = "checkEverytime";
            this.checkEverytime.Properties.Caption = "Не выполнять задачу при нарушении условий";
            this.checkEverytime.Size = new System.Drawing.Size(298, 20);
            this.checkEverytime.TabIndex = 4;
            // 
            // violateMessageEdit
            // 
            this.violateMessageEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.violateMessageEdit.Location = new System.Drawing.Point(148, 33);
            this.violateMessageEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.violateMessageEdit.Name = "violateMessageEdit";
            this.violateMessageEdit.Size = new System.Drawing.Size(421, 20);
            this.violateMessageEdit.TabIndex = 3;
            // 
            // labViolateMessage
            // 
            this.labViolateMessage.Location = new System.Drawing.Point(6, 37);
            this.labViolateMessage.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labViolateMessage.Name = "labViolateMessage";
            this.labViolateMessage.Size = new System.Drawing.Size(89, 13);
            this.labViolateMessage.TabIndex = 2;
            this.labViolateMessage.Text = "Текст сообщения";
            // 
            // violateCaptionEdit
            // 
            this.violateCaptionEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.violateCaptionEdit.Location = new System.Drawing.Point(148, 6);
            this.violateCaptionEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.violateCaptionEdit.Name = "violateCaptionEdit";
            this.violateCaptionEdit.Size = new System.Drawing.Size(421, 20);
            this.violateCaptionEdit.TabIndex = 1;
            this.violateCaptionEdit.EditValueChanged += new System.EventHandler(this.violateMessageEdit_EditValueChanged);
            // 
            // labViolateCaption
            // 
            this.labViolateCaption.Location = new System.Drawing.Point(6, 9);
            this.labViolateCaption.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labViolateCaption.Name = "labViolateCaption";
            this.labViolateCaption.Size = new System.Drawing.Size(82, 13);
            this.labViolateCaption.TabIndex = 0;
            this.labViolateCaption.Text = "Заголовок окна";
            // 
            // panelPlace
            // 
            this.panelPlace.Controls.Add(this.scrollConditions);
            this.panelPlace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPlace.Location = new System.Drawing.Point(0, 90);
            this.panelPlace.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panelPlace.Name = "panelPlace";
            this.panelPlace.Size = new System.Drawing.Size(575, 261);
            this.panelPlace.TabIndex = 1;
            // 
            // scrollConditions
            // 
            this.scrollConditions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollConditions.Location = new System.Drawing.Point(2, 2);
            this.scrollConditions.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.scrollConditions.Name = "scrollConditions";
            this.scrollConditions.Size = new System.Drawing.Size(571, 257);
            this.scrollConditions.TabIndex = 0;
            // 
            // TaskViolationUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelPlace);
            this.Controls.Add(this.panelTitle);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "TaskViolationUC";
            this.Size = new System.Drawing.Size(575, 351);
            ((System.ComponentModel.ISupportInitialize)(this.panelTitle)).EndInit();
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEverytime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.violateMessageEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.violateCaptionEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPlace)).EndInit();
            this.panelPlace.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
