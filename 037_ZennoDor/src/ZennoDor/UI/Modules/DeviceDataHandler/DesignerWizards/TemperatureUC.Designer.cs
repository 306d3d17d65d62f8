namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class TemperatureUC
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.spnDivisor = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnDivisor.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblParam
            // 
            this.lblParam.Text = "Температура окружающей среды";
            // 
            // labelControl2
            // 
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelControl2.Location = new System.Drawing.Point(288, 0);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(34, 13);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Затем:";
            // 
            // panelControl4
            // 
            this.panelControl4.Controls.Add(this.spnDivisor);
            this.panelControl4.Controls.Add(this.labelControl3);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl4.Location = new System.Drawing.Point(0, 56);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(530, 56);
            this.panelControl4.TabIndex = 8;
            // 
            // spnDivisor
            // 
            this.spnDivisor.Dock = System.Windows.Forms.DockStyle.Right;
            this.spnDivisor.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spnDivisor.Location = new System.Drawing.Point(179, 2);
            this.spnDivisor.Name = "spnDivisor";
            this.spnDivisor.Properties.DisplayFormat.FormatString = "f2";
            this.spnDivisor.Properties.EditFormat.FormatString = "f2";
            this.spnDivisor.Properties.IsFloatValue = false;
            this.spnDivisor.Properties.MaskSettings.Set("mask", "N02");
            this.spnDivisor.Properties.MaxValue = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.spnDivisor.Properties.MinValue = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.spnDivisor.Size = new System.Drawing.Size(343, 20);
            this.spnDivisor.TabIndex = 9;
            // 
            // labelControl3
            // 
            this.labelControl3.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelControl3.Location = new System.Drawing.Point(522, 2);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(6, 13);
            this.labelControl3.TabIndex = 8;
            this.labelControl3.Text = ")";
            // 
            // TemperatureUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelControl4);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "TemperatureUC";
            this.Size = new System.Drawing.Size(530, 112);
            this.Load += new System.EventHandler(this.TemperatureUC_Load);
            this.Controls.SetChildIndex(this.panelControl4, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnDivisor.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.LabelControl labelControl2;

        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.SpinEdit spnDivisor;

        private DevExpress.XtraEditors.LabelControl labelControl3;

    }
}
