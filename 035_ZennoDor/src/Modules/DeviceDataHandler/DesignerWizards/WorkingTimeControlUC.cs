/*
 * Edits working/stop-time and movement thresholds as a WorkingTimeControlSettings object.
 * GetSettings reads the checkboxes and spin editors into a new settings object. RestoreSettings
 * writes them back, then runs both CheckedChanged handlers so each group's editors are enabled
 * only while its custom-settings box is checked. On load, the inherited parameter and expression
 * panels are hidden.
 */
namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    using DevExpress.XtraEditors;
    using System;
    using System.ComponentModel;

    public class WorkingTimeControlUC : BasicUC
    {
        private IContainer components;
        private GroupControl groupControl1;
        private SpinEdit SpinEdit_IdleDistortion;
        private SpinEdit SpinEdit_IdleSpeed;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private GroupControl groupControl2;
        private SpinEdit SpinEdit_MovDistortion;
        private LabelControl labelControl3;
        private CheckEdit checkEdit_MovSettings;
        private CheckEdit checkEdit_IdleSettings;
        private GroupControl groupControl3;
        private CheckEdit CheckEdit_ShortIdles;

        public WorkingTimeControlUC()
        {
            this.InitializeComponent();
        }

        public WorkingTimeControlUC(GarraTix.IZennoDor _baseShellProvider, Guid _CurrGuid,
            System.Collections.Generic.List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            this.InitializeComponent();
        }

        #region Base Overrides

        public override BasicSettings GetSettings()
        {
            var setting = WorkingTimeControlSettings.Create();

            setting.IgnoreShortStops = CheckEdit_ShortIdles.Checked;
            setting.IdleSpeed_Enabled = checkEdit_IdleSettings.Checked;
            // IdleSpeed is read from SpinEdit_IdleDistortion and IdleSpeedDistortion from
            // SpinEdit_IdleSpeed. RestoreSettings writes them back the same way, so a save and
            // restore returns each value to the editor it came from.
            setting.IdleSpeed = (decimal)(SpinEdit_IdleDistortion.Value);
            setting.IdleSpeedDistortion = (decimal)(SpinEdit_IdleSpeed.Value);
            setting.MovementSpeed_Enabled = checkEdit_MovSettings.Checked;
            setting.MovementSpeedDistortion = (decimal)(SpinEdit_MovDistortion.Value);

            return setting;
        }

        public override void RestoreSettings(BasicSettings settings)
        {
            // A null or different settings type leaves the editors at their designer defaults: 15,
            // 270 and 15, all disabled.
            var setting = settings as WorkingTimeControlSettings;
            if (setting == null)
                return;

            CheckEdit_ShortIdles.Checked = setting.IgnoreShortStops;
            checkEdit_IdleSettings.Checked = setting.IdleSpeed_Enabled;
            SpinEdit_IdleDistortion.Value = (Decimal)(setting.IdleSpeed);
            SpinEdit_IdleSpeed.Value = (Decimal)(setting.IdleSpeedDistortion);
            // Called directly so the enabled state matches Checked even when the assignment left
            // the value unchanged and raised no CheckedChanged.
            checkEdit_IdleSettings_CheckedChanged(checkEdit_IdleSettings, EventArgs.Empty);

            checkEdit_MovSettings.Checked = setting.MovementSpeed_Enabled;
            SpinEdit_MovDistortion.Value = (Decimal)(setting.MovementSpeedDistortion);
            // Same resync for the movement group, after its checkbox and value are set.
            checkEdit_MovSettings_CheckedChanged(checkEdit_MovSettings, EventArgs.Empty);
        }

        #endregion

        #region Event Handlers

        private void WorkingTimeControlUC_Load(object sender, EventArgs e)
        {
            // Both inherited panels are hidden when the control loads, whichever constructor built
            // it.
            this.ShowParamsPanel = false;
            this.ShowExpressionPanel = false;
        }

        private void checkEdit_IdleSettings_CheckedChanged(object sender, EventArgs e)
        {
            // In the idle group, both labels and both spin editors follow the checkbox.
            this.labelControl2.Enabled = this.labelControl1.Enabled =
                    this.SpinEdit_IdleDistortion.Enabled = this.SpinEdit_IdleSpeed.Enabled = this.checkEdit_IdleSettings.Checked;
        }

        private void checkEdit_MovSettings_CheckedChanged(object sender, EventArgs e)
        {
            // In the movement group, the label and the spin editor follow the checkbox.
            this.labelControl3.Enabled = this.SpinEdit_MovDistortion.Enabled = this.checkEdit_MovSettings.Checked;
        }

        #endregion

        #region Static & Designer (Choose Algorithm Controls Names)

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

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControl1 = new GroupControl();
            this.checkEdit_IdleSettings = new CheckEdit();
            this.SpinEdit_IdleSpeed = new SpinEdit();
            this.SpinEdit_IdleDistortion = new SpinEdit();
            this.labelControl1 = new LabelControl();
            this.labelControl2 = new LabelControl();
            this.groupControl2 = new GroupControl();
            this.checkEdit_MovSettings = new CheckEdit();
            this.SpinEdit_MovDistortion = new SpinEdit();
            this.labelControl3 = new LabelControl();
            this.groupControl3 = new GroupControl();
            this.CheckEdit_ShortIdles = new CheckEdit();
            ((ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((ISupportInitialize)(this.checkEdit_IdleSettings.Properties)).BeginInit();
            ((ISupportInitialize)(this.SpinEdit_IdleSpeed.Properties)).BeginInit();
            ((ISupportInitialize)(this.SpinEdit_IdleDistortion.Properties)).BeginInit();
            ((ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((ISupportInitialize)(this.checkEdit_MovSettings.Properties)).BeginInit();
            ((ISupportInitialize)(this.SpinEdit_MovDistortion.Properties)).BeginInit();
            ((ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((ISupportInitialize)(this.CheckEdit_ShortIdles.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.checkEdit_IdleSettings);
            this.groupControl1.Controls.Add(this.SpinEdit_IdleSpeed);
            this.groupControl1.Controls.Add(this.SpinEdit_IdleDistortion);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Location = new System.Drawing.Point(0, 52);
            this.groupControl1.Name = AGStrings.vezy;
            this.groupControl1.Size = new System.Drawing.Size(327, 102);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = LocalizationStringStore.Instance.GetString("WorkingTimeControlUC.DesignerParts.cs.tx.2", "Working/Stop Time Settings (%)");
            // 
            // checkEdit_IdleSettings
            // 
            this.checkEdit_IdleSettings.Location = new System.Drawing.Point(14, 24);
            this.checkEdit_IdleSettings.Name = AGStrings.veqy;
            this.checkEdit_IdleSettings.Properties.Caption = LocalizationStringStore.Instance.GetString("WorkingTimeControlUC.DesignerParts.cs.tx.3", "Use custom setings");
            this.checkEdit_IdleSettings.Size = new System.Drawing.Size(75, 19);
            this.checkEdit_IdleSettings.TabIndex = 0;
            this.checkEdit_IdleSettings.CheckedChanged += new EventHandler(this.checkEdit_IdleSettings_CheckedChanged);
            // 
            // SpinEdit_IdleSpeed
            // 
            this.SpinEdit_IdleSpeed.EditValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.SpinEdit_IdleSpeed.Enabled = false;
            this.SpinEdit_IdleSpeed.Location = new System.Drawing.Point(174, 72);
            this.SpinEdit_IdleSpeed.Name = AGStrings.veyy;
            this.SpinEdit_IdleSpeed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SpinEdit_IdleSpeed.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.SpinEdit_IdleSpeed.Properties.MaxValue = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.SpinEdit_IdleSpeed.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.SpinEdit_IdleSpeed.Size = new System.Drawing.Size(65, 20);
            this.SpinEdit_IdleSpeed.TabIndex = 4;
            // 
            // SpinEdit_IdleDistortion
            // 
            this.SpinEdit_IdleDistortion.EditValue = new decimal(new int[] {
            270,
            0,
            0,
            0});
            this.SpinEdit_IdleDistortion.Enabled = false;
            this.SpinEdit_IdleDistortion.Location = new System.Drawing.Point(174, 46);
            this.SpinEdit_IdleDistortion.Name = AGStrings.vfi;
            this.SpinEdit_IdleDistortion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SpinEdit_IdleDistortion.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.SpinEdit_IdleDistortion.Properties.MaxValue = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.SpinEdit_IdleDistortion.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.SpinEdit_IdleDistortion.Size = new System.Drawing.Size(65, 20);
            this.SpinEdit_IdleDistortion.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Enabled = false;
            this.labelControl1.Location = new System.Drawing.Point(28, 75);
            this.labelControl1.Name = AGStrings.vfp;
            this.labelControl1.Size = new System.Drawing.Size(104, 13);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = LocalizationStringStore.Instance.GetString("WorkingTimeControlUC.DesignerParts.cs.tx.6", "Ignore speed/second");
            // 
            // labelControl2
            // 
            this.labelControl2.Enabled = false;
            this.labelControl2.Location = new System.Drawing.Point(28, 49);
            this.labelControl2.Name = AGStrings.vfq;
            this.labelControl2.Size = new System.Drawing.Size(121, 13);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = LocalizationStringStore.Instance.GetString("WorkingTimeControlUC.DesignerParts.cs.tx.8", "Ignore distortion &less");
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.checkEdit_MovSettings);
            this.groupControl2.Controls.Add(this.SpinEdit_MovDistortion);
            this.groupControl2.Controls.Add(this.labelControl3);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl2.Location = new System.Drawing.Point(0, 154);
            this.groupControl2.Name = AGStrings.vfr;
            this.groupControl2.Size = new System.Drawing.Size(327, 75);
            this.groupControl2.TabIndex = 9;
            this.groupControl2.Text = LocalizationStringStore.Instance.GetString("WorkingTimeControlUC.DesignerParts.cs.tx.10", "Movement Settings (%)");
            // 
            // checkEdit_MovSettings
            // 
            this.checkEdit_MovSettings.Location = new System.Drawing.Point(14, 24);
            this.checkEdit_MovSettings.Name = AGStrings.vfs;
            this.checkEdit_MovSettings.Properties.Caption = LocalizationStringStore.Instance.GetString("WorkingTimeControlUC.DesignerParts.cs.tx.11", "Use custom setings");
            this.checkEdit_MovSettings.Size = new System.Drawing.Size(75, 19);
            this.checkEdit_MovSettings.TabIndex = 0;
            this.checkEdit_MovSettings.CheckedChanged += new EventHandler(this.checkEdit_MovSettings_CheckedChanged);
            // 
            // SpinEdit_MovDistortion
            // 
            this.SpinEdit_MovDistortion.EditValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.SpinEdit_MovDistortion.Enabled = false;
            this.SpinEdit_MovDistortion.Location = new System.Drawing.Point(174, 46);
            this.SpinEdit_MovDistortion.Name = AGStrings.vft;
            this.SpinEdit_MovDistortion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SpinEdit_MovDistortion.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.SpinEdit_MovDistortion.Properties.MaxValue = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.SpinEdit_MovDistortion.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.SpinEdit_MovDistortion.Size = new System.Drawing.Size(65, 20);
            this.SpinEdit_MovDistortion.TabIndex = 2;
            // 
            // labelControl3
            // 
            this.labelControl3.Enabled = false;
            this.labelControl3.Location = new System.Drawing.Point(28, 49);
            this.labelControl3.Name = AGStrings.vfu;
            this.labelControl3.Size = new System.Drawing.Size(108, 13);
            this.labelControl3.TabIndex = 1;
            this.labelControl3.Text = LocalizationStringStore.Instance.GetString("WorkingTimeControlUC.DesignerParts.cs.tx.17", "Ignore distortion &less");
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.CheckEdit_ShortIdles);
            this.groupControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl3.Location = new System.Drawing.Point(0, 0);
            this.groupControl3.Name = AGStrings.vfv;
            this.groupControl3.Size = new System.Drawing.Size(327, 52);
            this.groupControl3.TabIndex = 10;
            this.groupControl3.Text = LocalizationStringStore.Instance.GetString("WorkingTimeControlUC.cs.76", "General settings");
            // 
            // CheckEdit_ShortIdles
            // 
            this.CheckEdit_ShortIdles.Location = new System.Drawing.Point(14, 24);
            this.CheckEdit_ShortIdles.Name = AGStrings.vfw;
            this.CheckEdit_ShortIdles.Properties.Caption = LocalizationStringStore.Instance.GetString("WorkingTimeControlUC.cs.77", "Ignore Short Idles");
            this.CheckEdit_ShortIdles.Size = new System.Drawing.Size(75, 19);
            this.CheckEdit_ShortIdles.TabIndex = 0;
            // 
            // WorkingTimeControlUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.groupControl3);
            this.Name = AGStrings.vfx;
            this.Size = new System.Drawing.Size(381, 279);
            this.Load += new EventHandler(this.WorkingTimeControlUC_Load);
            this.Controls.SetChildIndex(this.groupControl3, 0);
            this.Controls.SetChildIndex(this.groupControl1, 0);
            this.Controls.SetChildIndex(this.groupControl2, 0);
            ((ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((ISupportInitialize)(this.checkEdit_IdleSettings.Properties)).EndInit();
            ((ISupportInitialize)(this.SpinEdit_IdleSpeed.Properties)).EndInit();
            ((ISupportInitialize)(this.SpinEdit_IdleDistortion.Properties)).EndInit();
            ((ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((ISupportInitialize)(this.checkEdit_MovSettings.Properties)).EndInit();
            ((ISupportInitialize)(this.SpinEdit_MovDistortion.Properties)).EndInit();
            ((ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            ((ISupportInitialize)(this.CheckEdit_ShortIdles.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
