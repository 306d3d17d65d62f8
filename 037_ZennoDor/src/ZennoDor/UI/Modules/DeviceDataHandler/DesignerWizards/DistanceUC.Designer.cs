namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    partial class DistanceUC
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent() {
            this.lookUpDistanceParam = new DevExpress.XtraEditors.LookUpEdit();
            this.checkByDistanceParam = new DevExpress.XtraEditors.CheckEdit();
            this.checkByOdometer = new DevExpress.XtraEditors.CheckEdit();
            this.lookUpCounterParam = new DevExpress.XtraEditors.LookUpEdit();
            this.labelImpulsesPerKm = new DevExpress.XtraEditors.LabelControl();
            this.spinImpulsesPerKm = new DevExpress.XtraEditors.SpinEdit();
            this.toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.checkExcludeTransportation = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpDistanceParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkByDistanceParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkByOdometer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpCounterParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinImpulsesPerKm.Properties)).BeginInit();
            this.toolStripContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkExcludeTransportation.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Size = new System.Drawing.Size(25, 122);
            this.panelLeft.Visible = false;
            // 
            // panelBaseParam
            // 
            this.panelBaseParam.Controls.Add(this.toolStripContainer);
            this.panelBaseParam.Location = new System.Drawing.Point(25, 0);
            this.panelBaseParam.Size = new System.Drawing.Size(166, 122);
            this.panelBaseParam.Visible = false;
            this.panelBaseParam.Controls.SetChildIndex(this.ContainerEditParam, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.lblDataSource, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.toolStripContainer, 0);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.labelImpulsesPerKm);
            this.panelMain.Controls.Add(this.spinImpulsesPerKm);
            this.panelMain.Controls.Add(this.lookUpCounterParam);
            this.panelMain.Controls.Add(this.checkExcludeTransportation);
            this.panelMain.Controls.Add(this.lookUpDistanceParam);
            this.panelMain.Controls.Add(this.checkByDistanceParam);
            this.panelMain.Controls.Add(this.checkByOdometer);
            this.panelMain.Location = new System.Drawing.Point(191, 0);
            this.panelMain.Size = new System.Drawing.Size(428, 122);
            // 
            // ContainerEditParam
            // 
            this.ContainerEditParam.Size = new System.Drawing.Size(154, 20);
            // 
            // lookUpDistanceParam
            // 
            this.lookUpDistanceParam.Location = new System.Drawing.Point(33, 35);
            this.lookUpDistanceParam.Name = "lookUpDistanceParam";
            this.lookUpDistanceParam.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpDistanceParam.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "Description")});
            this.lookUpDistanceParam.Properties.DisplayMember = "Description";
            this.lookUpDistanceParam.Properties.DropDownRows = 8;
            this.lookUpDistanceParam.Properties.NullText = "";
            this.lookUpDistanceParam.Properties.ShowFooter = false;
            this.lookUpDistanceParam.Properties.ShowHeader = false;
            this.lookUpDistanceParam.Properties.ShowLines = false;
            this.lookUpDistanceParam.Properties.ValueMember = "ParamGuid";
            this.lookUpDistanceParam.Size = new System.Drawing.Size(212, 20);
            this.lookUpDistanceParam.TabIndex = 1;
            this.lookUpDistanceParam.EditValueChanged += new System.EventHandler(this.OnModeChanged);
            // 
            // checkByDistanceParam
            // 
            this.checkByDistanceParam.EditValue = true;
            this.checkByDistanceParam.Location = new System.Drawing.Point(15, 12);
            this.checkByDistanceParam.Name = "checkByDistanceParam";
            this.checkByDistanceParam.Properties.Caption = "По одометру";
            this.checkByDistanceParam.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkByDistanceParam.Properties.RadioGroupIndex = 0;
            this.checkByDistanceParam.Size = new System.Drawing.Size(257, 20);
            this.checkByDistanceParam.TabIndex = 0;
            this.checkByDistanceParam.CheckedChanged += new System.EventHandler(this.OnModeChanged);
            // 
            // checkByOdometer
            // 
            this.checkByOdometer.Location = new System.Drawing.Point(15, 65);
            this.checkByOdometer.Name = "checkByOdometer";
            this.checkByOdometer.Properties.Caption = "По количеству";
            this.checkByOdometer.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkByOdometer.Properties.RadioGroupIndex = 0;
            this.checkByOdometer.Size = new System.Drawing.Size(257, 20);
            this.checkByOdometer.TabIndex = 3;
            this.checkByOdometer.TabStop = false;
            // 
            // lookUpCounterParam
            // 
            this.lookUpCounterParam.Enabled = false;
            this.lookUpCounterParam.Location = new System.Drawing.Point(33, 88);
            this.lookUpCounterParam.Name = "lookUpCounterParam";
            this.lookUpCounterParam.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpCounterParam.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "Description")});
            this.lookUpCounterParam.Properties.DisplayMember = "Description";
            this.lookUpCounterParam.Properties.NullText = "";
            this.lookUpCounterParam.Properties.ShowFooter = false;
            this.lookUpCounterParam.Properties.ShowHeader = false;
            this.lookUpCounterParam.Properties.ShowLines = false;
            this.lookUpCounterParam.Properties.ValueMember = "ParamGuid";
            this.lookUpCounterParam.Size = new System.Drawing.Size(212, 20);
            this.lookUpCounterParam.TabIndex = 4;
            // 
            // labelImpulsesPerKm
            // 
            this.labelImpulsesPerKm.Location = new System.Drawing.Point(251, 68);
            this.labelImpulsesPerKm.Name = "labelImpulsesPerKm";
            this.labelImpulsesPerKm.Size = new System.Drawing.Size(81, 13);
            this.labelImpulsesPerKm.TabIndex = 2;
            this.labelImpulsesPerKm.Text = "Имп./км";
            // 
            // spinImpulsesPerKm
            // 
            this.spinImpulsesPerKm.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinImpulsesPerKm.Enabled = false;
            this.spinImpulsesPerKm.Location = new System.Drawing.Point(251, 88);
            this.spinImpulsesPerKm.Name = "spinImpulsesPerKm";
            this.spinImpulsesPerKm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinImpulsesPerKm.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinImpulsesPerKm.Properties.MaxValue = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.spinImpulsesPerKm.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.spinImpulsesPerKm.Size = new System.Drawing.Size(167, 20);
            this.spinImpulsesPerKm.TabIndex = 5;
            // 
            // toolStripContainer
            // 
            this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size(150, 150);
            this.toolStripContainer.Location = new System.Drawing.Point(30, 47);
            this.toolStripContainer.Name = "toolStripContainer";
            this.toolStripContainer.Size = new System.Drawing.Size(150, 175);
            this.toolStripContainer.TabIndex = 20;
            // 
            // checkExcludeTransportation
            // 
            this.checkExcludeTransportation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.checkExcludeTransportation.Location = new System.Drawing.Point(251, 35);
            this.checkExcludeTransportation.Name = "checkExcludeTransportation";
            this.checkExcludeTransportation.Properties.Caption = "Измеренное расстояние";
            this.checkExcludeTransportation.Size = new System.Drawing.Size(167, 20);
            this.checkExcludeTransportation.TabIndex = 2;
            this.checkExcludeTransportation.Visible = false;
            // 
            // DistanceUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "DistanceUC";
            this.Size = new System.Drawing.Size(673, 143);
            this.Load += new System.EventHandler(this.DistanceUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            this.panelBaseParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpDistanceParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkByDistanceParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkByOdometer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpCounterParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinImpulsesPerKm.Properties)).EndInit();
            this.toolStripContainer.ResumeLayout(false);
            this.toolStripContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkExcludeTransportation.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.LookUpEdit lookUpCounterParam;
        private DevExpress.XtraEditors.LookUpEdit lookUpDistanceParam;
        private DevExpress.XtraEditors.CheckEdit checkByDistanceParam;
        private DevExpress.XtraEditors.CheckEdit checkByOdometer;
        private DevExpress.XtraEditors.LabelControl labelImpulsesPerKm;
        private DevExpress.XtraEditors.SpinEdit spinImpulsesPerKm;
        private System.Windows.Forms.ToolStripContainer toolStripContainer;
        private DevExpress.XtraEditors.CheckEdit checkExcludeTransportation;

        #endregion
    }
}
