using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    partial class WorkingTimeControlUC
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        private void InitializeComponent()
        {
            this.EVENTS_GROUP_CONTROL = new DevExpress.XtraEditors.GroupControl();
            this.EVENT_MAX_DRIVING_TIME_VALUE_SpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.EVENT_MIN_PARK_TIME_VALUE__SpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.EVENT_MIN_DRIVING_TIME_COLLUM_VALUE_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.EVENT_MAX_DRIVING_TIME_COLLUME_VALUE_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.EVENT_IDLE_GROUP_CONTROL = new DevExpress.XtraEditors.GroupControl();
            this.IDLE_EVENT_REST_TIME_VALUE_SpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.IDLE_EVENT_REST_TIME_VALUE_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.OVERTIME_CONTROLL_CheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.IDLE_TIME_CONTROL_CheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.TASK_CONTROL_GroupControl = new DevExpress.XtraEditors.GroupControl();
            this.TASK__TIME_CONTROLL_CheckEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.EVENTS_GROUP_CONTROL)).BeginInit();
            this.EVENTS_GROUP_CONTROL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OVERTIME_CONTROLL_CheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EVENT_MIN_PARK_TIME_VALUE__SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EVENT_MAX_DRIVING_TIME_VALUE_SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EVENT_IDLE_GROUP_CONTROL)).BeginInit();
            this.EVENT_IDLE_GROUP_CONTROL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IDLE_TIME_CONTROL_CheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IDLE_EVENT_REST_TIME_VALUE_SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TASK_CONTROL_GroupControl)).BeginInit();
            this.TASK_CONTROL_GroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TASK__TIME_CONTROLL_CheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // EVENTS_GROUP_CONTROL
            // 
            this.EVENTS_GROUP_CONTROL.Controls.Add(this.OVERTIME_CONTROLL_CheckEdit);
            this.EVENTS_GROUP_CONTROL.Controls.Add(this.EVENT_MIN_PARK_TIME_VALUE__SpinEdit);
            this.EVENTS_GROUP_CONTROL.Controls.Add(this.EVENT_MAX_DRIVING_TIME_VALUE_SpinEdit);
            this.EVENTS_GROUP_CONTROL.Controls.Add(this.EVENT_MIN_DRIVING_TIME_COLLUM_VALUE_LabelControl);
            this.EVENTS_GROUP_CONTROL.Controls.Add(this.EVENT_MAX_DRIVING_TIME_COLLUME_VALUE_LabelControl);
            this.EVENTS_GROUP_CONTROL.Dock = System.Windows.Forms.DockStyle.Top;
            this.EVENTS_GROUP_CONTROL.Location = new System.Drawing.Point(0, 52);
            this.EVENTS_GROUP_CONTROL.Name = "EVENTS_GROUP_CONTROL";
            this.EVENTS_GROUP_CONTROL.Size = new System.Drawing.Size(327, 102);
            this.EVENTS_GROUP_CONTROL.TabIndex = 0;
            this.EVENTS_GROUP_CONTROL.Text = "Задание ограничений";
            // 
            // EVENT_MAX_DRIVING_TIME_VALUE_SpinEdit
            // 
            this.EVENT_MAX_DRIVING_TIME_VALUE_SpinEdit.EditValue = new decimal(new int[] {
            270,
            0,
            0,
            0});
            this.EVENT_MAX_DRIVING_TIME_VALUE_SpinEdit.Enabled = false;
            this.EVENT_MAX_DRIVING_TIME_VALUE_SpinEdit.Location = new System.Drawing.Point(174, 46);
            this.EVENT_MAX_DRIVING_TIME_VALUE_SpinEdit.Name = "EVENT_MAX_DRIVING_TIME_VALUE_SpinEdit";
            this.EVENT_MAX_DRIVING_TIME_VALUE_SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.EVENT_MAX_DRIVING_TIME_VALUE_SpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.EVENT_MAX_DRIVING_TIME_VALUE_SpinEdit.Properties.MaxValue = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.EVENT_MAX_DRIVING_TIME_VALUE_SpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.EVENT_MAX_DRIVING_TIME_VALUE_SpinEdit.Size = new System.Drawing.Size(65, 20);
            this.EVENT_MAX_DRIVING_TIME_VALUE_SpinEdit.TabIndex = 2;
            // 
            // EVENT_MIN_PARK_TIME_VALUE__SpinEdit
            // 
            this.EVENT_MIN_PARK_TIME_VALUE__SpinEdit.EditValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.EVENT_MIN_PARK_TIME_VALUE__SpinEdit.Enabled = false;
            this.EVENT_MIN_PARK_TIME_VALUE__SpinEdit.Location = new System.Drawing.Point(174, 72);
            this.EVENT_MIN_PARK_TIME_VALUE__SpinEdit.Name = "EVENT_MIN_PARK_TIME_VALUE__SpinEdit";
            this.EVENT_MIN_PARK_TIME_VALUE__SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.EVENT_MIN_PARK_TIME_VALUE__SpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.EVENT_MIN_PARK_TIME_VALUE__SpinEdit.Properties.MaxValue = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.EVENT_MIN_PARK_TIME_VALUE__SpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.EVENT_MIN_PARK_TIME_VALUE__SpinEdit.Size = new System.Drawing.Size(65, 20);
            this.EVENT_MIN_PARK_TIME_VALUE__SpinEdit.TabIndex = 4;
            // 
            // EVENT_MIN_DRIVING_TIME_COLLUM_VALUE_LabelControl
            // 
            this.EVENT_MIN_DRIVING_TIME_COLLUM_VALUE_LabelControl.Enabled = false;
            this.EVENT_MIN_DRIVING_TIME_COLLUM_VALUE_LabelControl.Location = new System.Drawing.Point(28, 75);
            this.EVENT_MIN_DRIVING_TIME_COLLUM_VALUE_LabelControl.Name = "EVENT_MIN_DRIVING_TIME_COLLUM_VALUE_LabelControl";
            this.EVENT_MIN_DRIVING_TIME_COLLUM_VALUE_LabelControl.Size = new System.Drawing.Size(104, 13);
            this.EVENT_MIN_DRIVING_TIME_COLLUM_VALUE_LabelControl.TabIndex = 3;
            this.EVENT_MIN_DRIVING_TIME_COLLUM_VALUE_LabelControl.Text = "Минимальное время";
            // 
            // EVENT_MAX_DRIVING_TIME_COLLUME_VALUE_LabelControl
            // 
            this.EVENT_MAX_DRIVING_TIME_COLLUME_VALUE_LabelControl.Enabled = false;
            this.EVENT_MAX_DRIVING_TIME_COLLUME_VALUE_LabelControl.Location = new System.Drawing.Point(28, 49);
            this.EVENT_MAX_DRIVING_TIME_COLLUME_VALUE_LabelControl.Name = "EVENT_MAX_DRIVING_TIME_COLLUME_VALUE_LabelControl";
            this.EVENT_MAX_DRIVING_TIME_COLLUME_VALUE_LabelControl.Size = new System.Drawing.Size(121, 13);
            this.EVENT_MAX_DRIVING_TIME_COLLUME_VALUE_LabelControl.TabIndex = 1;
            this.EVENT_MAX_DRIVING_TIME_COLLUME_VALUE_LabelControl.Text = "Максимальное время";
            // 
            // EVENT_IDLE_GROUP_CONTROL
            // 
            this.EVENT_IDLE_GROUP_CONTROL.Controls.Add(this.IDLE_TIME_CONTROL_CheckEdit);
            this.EVENT_IDLE_GROUP_CONTROL.Controls.Add(this.IDLE_EVENT_REST_TIME_VALUE_SpinEdit);
            this.EVENT_IDLE_GROUP_CONTROL.Controls.Add(this.IDLE_EVENT_REST_TIME_VALUE_LabelControl);
            this.EVENT_IDLE_GROUP_CONTROL.Dock = System.Windows.Forms.DockStyle.Top;
            this.EVENT_IDLE_GROUP_CONTROL.Location = new System.Drawing.Point(0, 154);
            this.EVENT_IDLE_GROUP_CONTROL.Name = "EVENT_IDLE_GROUP_CONTROL";
            this.EVENT_IDLE_GROUP_CONTROL.Size = new System.Drawing.Size(327, 75);
            this.EVENT_IDLE_GROUP_CONTROL.TabIndex = 9;
            this.EVENT_IDLE_GROUP_CONTROL.Text = "Контроль холостого пробега";
            // 
            // IDLE_EVENT_REST_TIME_VALUE_SpinEdit
            // 
            this.IDLE_EVENT_REST_TIME_VALUE_SpinEdit.EditValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.IDLE_EVENT_REST_TIME_VALUE_SpinEdit.Enabled = false;
            this.IDLE_EVENT_REST_TIME_VALUE_SpinEdit.Location = new System.Drawing.Point(174, 46);
            this.IDLE_EVENT_REST_TIME_VALUE_SpinEdit.Name = "IDLE_EVENT_REST_TIME_VALUE_SpinEdit";
            this.IDLE_EVENT_REST_TIME_VALUE_SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.IDLE_EVENT_REST_TIME_VALUE_SpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.IDLE_EVENT_REST_TIME_VALUE_SpinEdit.Properties.MaxValue = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.IDLE_EVENT_REST_TIME_VALUE_SpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.IDLE_EVENT_REST_TIME_VALUE_SpinEdit.Size = new System.Drawing.Size(65, 20);
            this.IDLE_EVENT_REST_TIME_VALUE_SpinEdit.TabIndex = 2;
            // 
            // IDLE_EVENT_REST_TIME_VALUE_LabelControl
            // 
            this.IDLE_EVENT_REST_TIME_VALUE_LabelControl.Enabled = false;
            this.IDLE_EVENT_REST_TIME_VALUE_LabelControl.Location = new System.Drawing.Point(28, 49);
            this.IDLE_EVENT_REST_TIME_VALUE_LabelControl.Name = "IDLE_EVENT_REST_TIME_VALUE_LabelControl";
            this.IDLE_EVENT_REST_TIME_VALUE_LabelControl.Size = new System.Drawing.Size(108, 13);
            this.IDLE_EVENT_REST_TIME_VALUE_LabelControl.TabIndex = 1;
            this.IDLE_EVENT_REST_TIME_VALUE_LabelControl.Text = "Максимальное время";
            // 
            // OVERTIME_CONTROLL_CheckEdit
            // 
            this.OVERTIME_CONTROLL_CheckEdit.Location = new System.Drawing.Point(14, 24);
            this.OVERTIME_CONTROLL_CheckEdit.Name = "OVERTIME_CONTROLL_CheckEdit";
            this.OVERTIME_CONTROLL_CheckEdit.Properties.Caption = "Включить контроль";
            this.OVERTIME_CONTROLL_CheckEdit.Size = new System.Drawing.Size(75, 20);
            this.OVERTIME_CONTROLL_CheckEdit.TabIndex = 0;
            this.OVERTIME_CONTROLL_CheckEdit.CheckedChanged += new System.EventHandler(this.overtimeControlCheckEdit_CheckedChanged);
            // 
            // IDLE_TIME_CONTROL_CheckEdit
            // 
            this.IDLE_TIME_CONTROL_CheckEdit.Location = new System.Drawing.Point(14, 24);
            this.IDLE_TIME_CONTROL_CheckEdit.Name = "IDLE_TIME_CONTROL_CheckEdit";
            this.IDLE_TIME_CONTROL_CheckEdit.Properties.Caption = "Включить контроль";
            this.IDLE_TIME_CONTROL_CheckEdit.Size = new System.Drawing.Size(75, 20);
            this.IDLE_TIME_CONTROL_CheckEdit.TabIndex = 0;
            this.IDLE_TIME_CONTROL_CheckEdit.CheckedChanged += new System.EventHandler(this.idleTimeControlCheckEdit_CheckedChanged);
            // 
            // TASK_CONTROL_GroupControl
            // 
            this.TASK_CONTROL_GroupControl.Controls.Add(this.TASK__TIME_CONTROLL_CheckEdit);
            this.TASK_CONTROL_GroupControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.TASK_CONTROL_GroupControl.Location = new System.Drawing.Point(0, 0);
            this.TASK_CONTROL_GroupControl.Name = "TASK_CONTROL_GroupControl";
            this.TASK_CONTROL_GroupControl.Size = new System.Drawing.Size(327, 52);
            this.TASK_CONTROL_GroupControl.TabIndex = 10;
            this.TASK_CONTROL_GroupControl.Text = "Контроль редактирования";
            // 
            // TASK__TIME_CONTROLL_CheckEdit
            // 
            this.TASK__TIME_CONTROLL_CheckEdit.Location = new System.Drawing.Point(14, 24);
            this.TASK__TIME_CONTROLL_CheckEdit.Name = "TASK__TIME_CONTROLL_CheckEdit";
            this.TASK__TIME_CONTROLL_CheckEdit.Properties.Caption = "Включить контроль";
            this.TASK__TIME_CONTROLL_CheckEdit.Size = new System.Drawing.Size(75, 20);
            this.TASK__TIME_CONTROLL_CheckEdit.TabIndex = 0;
            // 
            // WorkingTimeControlUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.EVENT_IDLE_GROUP_CONTROL);
            this.Controls.Add(this.EVENTS_GROUP_CONTROL);
            this.Controls.Add(this.TASK_CONTROL_GroupControl);
            this.Name = "WorkingTimeControlUC";
            this.Size = new System.Drawing.Size(381, 251);
            this.Load += new System.EventHandler(this.WorkingTimeControlUC_Load);
            this.Controls.SetChildIndex(this.TASK_CONTROL_GroupControl, 0);
            this.Controls.SetChildIndex(this.EVENTS_GROUP_CONTROL, 0);
            this.Controls.SetChildIndex(this.EVENT_IDLE_GROUP_CONTROL, 0);
            ((System.ComponentModel.ISupportInitialize)(this.EVENTS_GROUP_CONTROL)).EndInit();
            this.EVENTS_GROUP_CONTROL.ResumeLayout(false);
            this.EVENTS_GROUP_CONTROL.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OVERTIME_CONTROLL_CheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EVENT_MIN_PARK_TIME_VALUE__SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EVENT_MAX_DRIVING_TIME_VALUE_SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EVENT_IDLE_GROUP_CONTROL)).EndInit();
            this.EVENT_IDLE_GROUP_CONTROL.ResumeLayout(false);
            this.EVENT_IDLE_GROUP_CONTROL.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IDLE_TIME_CONTROL_CheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IDLE_EVENT_REST_TIME_VALUE_SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TASK_CONTROL_GroupControl)).EndInit();
            this.TASK_CONTROL_GroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TASK__TIME_CONTROLL_CheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private GroupControl EVENTS_GROUP_CONTROL;
        private SpinEdit EVENT_MAX_DRIVING_TIME_VALUE_SpinEdit;
        private SpinEdit EVENT_MIN_PARK_TIME_VALUE__SpinEdit;
        private LabelControl EVENT_MIN_DRIVING_TIME_COLLUM_VALUE_LabelControl;
        private LabelControl EVENT_MAX_DRIVING_TIME_COLLUME_VALUE_LabelControl;
        private GroupControl EVENT_IDLE_GROUP_CONTROL;
        private SpinEdit IDLE_EVENT_REST_TIME_VALUE_SpinEdit;
        private LabelControl IDLE_EVENT_REST_TIME_VALUE_LabelControl;
        private CheckEdit OVERTIME_CONTROLL_CheckEdit;
        private CheckEdit IDLE_TIME_CONTROL_CheckEdit;
        private GroupControl TASK_CONTROL_GroupControl;
        private CheckEdit TASK__TIME_CONTROLL_CheckEdit;
    }
}
