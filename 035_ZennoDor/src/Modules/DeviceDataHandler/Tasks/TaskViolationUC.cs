/*
 * Edits one violation task: a description, a report header, an immediate-report flag, and a list
 * of conditions. The conditions are held in a BasicTaskContainer of TaskConditionsUC rows inside a
 * scroll panel. Only the constructor that takes a shell provider and a parameter list builds that
 * container. GetSettings copies the three fields, plus the condition list when the container
 * exists, into a new TaskViolationSettings, and RestoreSettings writes them back. Each change to
 * the description is passed to OnChangeTaskViolationText together with this control.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;



namespace ZennoDor.Modules.DeviceDataHandler.Tasks
{
    public class TaskViolationUC : UserControl
    {
        internal IZennoDor BaseShellProvider;
        private readonly BasicTaskContainer TaskContainer;
        public ChangeTaskViolationTextDelegate OnChangeTaskViolationText;
        private System.ComponentModel.IContainer components;
        private PanelControl TopPanel;
        private PanelControl BottomPanel;
        private XtraScrollableControl ScrollPanel;
        private LabelControl LabelControl1;
        private TextEdit TextEditShellText;
        private TextEdit TextEditReportText;
        private LabelControl LabelControl2;
        private CheckEdit CheckBoxImmediatelyToReport;

        /// <summary>
        /// TaskContainer stays null here, so GetSettings leaves ConditionsList unset and
        /// RestoreSettings skips the conditions.
        /// </summary>
        public TaskViolationUC()
        {
            InitializeComponent();
        }

        public TaskViolationUC(IZennoDor baseShellProvider, List<TaskParameterItem> parametersList)
        {
            InitializeComponent();
            BaseShellProvider = baseShellProvider;
            TaskContainer = new BasicTaskContainer(typeof(TaskConditionsUC), OperatorType.Logical, baseShellProvider, Guid.Empty, parametersList);
            TaskContainer.Dock = DockStyle.Top;
            ContainerControl container = TaskControlsHelper.CreateContainer(baseShellProvider, TaskContainer);
            // The container is docked to the top of the scroll panel, which fills the area below
            // the text fields.
            ScrollPanel.Controls.Add(TaskContainer);
        }

        public TaskViolationSettings GetSettings()
        {
            TaskViolationSettings v = new TaskViolationSettings();
            v.ShellText = TextEditShellText.Text;
            v.ReportText = TextEditReportText.Text;
            v.ImmediatelyToReport = CheckBoxImmediatelyToReport.Checked;
            // This is null only after the parameterless constructor; ConditionsList then keeps
            // whatever value TaskViolationSettings gives it.
            if (TaskContainer != null)
            {
                v.ConditionsList = TaskContainer.GetSettings();
            }

            return v;
        }

        public void RestoreSettings(TaskViolationSettings settings)
        {
            // A null settings object leaves every field as it is.
            if (settings == null)
            {
                return;
            }

            // Assigning different text here raises TextChanged, so a restore also notifies
            // OnChangeTaskViolationText.
            TextEditShellText.Text = settings.ShellText;
            TextEditReportText.Text = settings.ReportText;
            CheckBoxImmediatelyToReport.Checked = settings.ImmediatelyToReport;
            if (TaskContainer != null)
            {
                TaskContainer.RestoreSettings(settings.ConditionsList);
            }
        }

        private void TextEditShellText_TextChanged(object sender, EventArgs e)
        {
            // With no subscriber, the edit is ignored; otherwise the subscriber gets this control
            // and the current description on every change.
            if (OnChangeTaskViolationText != null)
            {
                OnChangeTaskViolationText(this, TextEditShellText.Text);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.TopPanel = new PanelControl();
            this.CheckBoxImmediatelyToReport = new CheckEdit();
            this.TextEditReportText = new TextEdit();
            this.LabelControl2 = new LabelControl();
            this.TextEditShellText = new TextEdit();
            this.LabelControl1 = new LabelControl();
            this.BottomPanel = new PanelControl();
            this.ScrollPanel = new XtraScrollableControl();
            ((System.ComponentModel.ISupportInitialize)(this.TopPanel)).BeginInit();
            this.TopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CheckBoxImmediatelyToReport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditReportText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditShellText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomPanel)).BeginInit();
            this.BottomPanel.SuspendLayout();
            this.SuspendLayout();
            // TopPanel
            this.TopPanel.Controls.Add(this.CheckBoxImmediatelyToReport);
            this.TopPanel.Controls.Add(this.TextEditReportText);
            this.TopPanel.Controls.Add(this.LabelControl2);
            this.TopPanel.Controls.Add(this.TextEditShellText);
            this.TopPanel.Controls.Add(this.LabelControl1);
            this.TopPanel.Dock = DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(493, 78);
            this.TopPanel.TabIndex = 0;

            // CheckBoxImmediatelyToReport
            this.CheckBoxImmediatelyToReport.Location = new System.Drawing.Point(5, 53);
            this.CheckBoxImmediatelyToReport.Name = "CheckBoxImmediatelyToReport";
            this.CheckBoxImmediatelyToReport.Properties.Caption = "Immediately report";
            this.CheckBoxImmediatelyToReport.Size = new System.Drawing.Size(255, 19);
            this.CheckBoxImmediatelyToReport.TabIndex = 4;

            // TextEditReportText
            this.TextEditReportText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.TextEditReportText.Location = new System.Drawing.Point(127, 29);
            this.TextEditReportText.Name = "TextEditReportText";
            this.TextEditReportText.Size = new System.Drawing.Size(361, 20);
            this.TextEditReportText.TabIndex = 3;

            // LabelControl2
            this.LabelControl2.Location = new System.Drawing.Point(5, 32);
            this.LabelControl2.Name = "LabelControl2";
            this.LabelControl2.Size = new System.Drawing.Size(89, 13);
            this.LabelControl2.TabIndex = 2;
            this.LabelControl2.Text = "Report text header:";

            // TextEditShellText
            this.TextEditShellText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.TextEditShellText.Location = new System.Drawing.Point(127, 5);
            this.TextEditShellText.Name = "TextEditShellText";
            this.TextEditShellText.Size = new System.Drawing.Size(361, 20);
            this.TextEditShellText.TabIndex = 1;
            this.TextEditShellText.TextChanged += TextEditShellText_TextChanged;

            // LabelControl1
            this.LabelControl1.Location = new System.Drawing.Point(5, 8);
            this.LabelControl1.Name = "LabelControl1";
            this.LabelControl1.Size = new System.Drawing.Size(82, 13);
            this.LabelControl1.TabIndex = 0;
            this.LabelControl1.Text = "Task description:";
            // BottomPanel
            this.BottomPanel.Controls.Add(this.ScrollPanel);
            this.BottomPanel.Dock = DockStyle.Fill;
            this.BottomPanel.Location = new System.Drawing.Point(0, 78);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new System.Drawing.Size(493, 226);
            this.BottomPanel.TabIndex = 1;

            // XtraScrollableControl1
            this.ScrollPanel.Dock = DockStyle.Fill;
            this.ScrollPanel.Location = new System.Drawing.Point(2, 2);
            this.ScrollPanel.Name = "ScrollPanel";
            this.ScrollPanel.Size = new System.Drawing.Size(489, 222);
            this.ScrollPanel.TabIndex = 0;
            // TaskViolationUC
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.BottomPanel);
            this.Controls.Add(this.TopPanel);
            this.Name = "TaskViolationUC";
            this.Size = new System.Drawing.Size(493, 304);
            ((System.ComponentModel.ISupportInitialize)(this.TopPanel)).EndInit();
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CheckBoxImmediatelyToReport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditReportText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditShellText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomPanel)).EndInit();
            this.BottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
