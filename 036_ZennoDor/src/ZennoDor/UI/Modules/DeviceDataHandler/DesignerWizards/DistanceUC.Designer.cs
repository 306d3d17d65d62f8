namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    partial class DistanceUC
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lookUp_DateParam = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUp_OdometerParam = new DevExpress.XtraEditors.LookUpEdit();
            this.checkEdit_AccumulateByOdometer = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_AccumulateByDate = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.spinEditNumberOfImpulsesPerKm = new DevExpress.XtraEditors.SpinEdit();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.checkEdit_ExcludeTransportation = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUp_DateParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_AccumulateByOdometer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_AccumulateByDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUp_OdometerParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditNumberOfImpulsesPerKm.Properties)).BeginInit();
            this.toolStripContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_ExcludeTransportation.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Size = new System.Drawing.Size(25, 122);
            this.panelLeft.Visible = false;
            // 
            // panelBaseParam
            // 
            this.panelBaseParam.Controls.Add(this.toolStripContainer1);
            this.panelBaseParam.Location = new System.Drawing.Point(25, 0);
            this.panelBaseParam.Size = new System.Drawing.Size(166, 122);
            this.panelBaseParam.Visible = false;
            this.panelBaseParam.Controls.SetChildIndex(this.ContainerEditParam, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.lblDataSource, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.toolStripContainer1, 0);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.labelControl2);
            this.panelMain.Controls.Add(this.spinEditNumberOfImpulsesPerKm);
            this.panelMain.Controls.Add(this.lookUp_OdometerParam);
            this.panelMain.Controls.Add(this.checkEdit_ExcludeTransportation);
            this.panelMain.Controls.Add(this.lookUp_DateParam);
            this.panelMain.Controls.Add(this.checkEdit_AccumulateByOdometer);
            this.panelMain.Controls.Add(this.checkEdit_AccumulateByDate);
            this.panelMain.Location = new System.Drawing.Point(191, 0);
            this.panelMain.Size = new System.Drawing.Size(428, 122);
            // 
            // ContainerEditParam
            // 
            this.ContainerEditParam.Size = new System.Drawing.Size(154, 20);
            // 
            // lookUp_DateParam
            // 
            this.lookUp_DateParam.Location = new System.Drawing.Point(33, 35);
            this.lookUp_DateParam.Name = "lookUp_DateParam";
            this.lookUp_DateParam.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUp_DateParam.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Field", "Field")});
            this.lookUp_DateParam.Properties.DisplayMember = "Field";
            this.lookUp_DateParam.Properties.DropDownRows = 8;
            this.lookUp_DateParam.Properties.NullText = "";
            this.lookUp_DateParam.Properties.ShowFooter = false;
            this.lookUp_DateParam.Properties.ShowHeader = false;
            this.lookUp_DateParam.Properties.ShowLines = false;
            this.lookUp_DateParam.Properties.ValueMember = "Guid";
            this.lookUp_DateParam.Size = new System.Drawing.Size(212, 20);
            this.lookUp_DateParam.TabIndex = 1;
            this.lookUp_DateParam.EditValueChanged += new System.EventHandler(this.checkEdit_AutoSelect_CheckedChanged);
            // 
            // lookUp_OdometerParam
            // 
            this.lookUp_OdometerParam.Enabled = false;
            this.lookUp_OdometerParam.Location = new System.Drawing.Point(33, 88);
            this.lookUp_OdometerParam.Name = "lookUp_OdometerParam";
            this.lookUp_OdometerParam.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUp_OdometerParam.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Field", "Field")});
            this.lookUp_OdometerParam.Properties.DisplayMember = "Field";
            this.lookUp_OdometerParam.Properties.NullText = "";
            this.lookUp_OdometerParam.Properties.ShowFooter = false;
            this.lookUp_OdometerParam.Properties.ShowHeader = false;
            this.lookUp_OdometerParam.Properties.ShowLines = false;
            this.lookUp_OdometerParam.Properties.ValueMember = "Guid";
            this.lookUp_OdometerParam.Size = new System.Drawing.Size(212, 20);
            this.lookUp_OdometerParam.TabIndex = 4;
            // 
            // checkEdit_AccumulateByOdometer
            // 
            this.checkEdit_AccumulateByOdometer.EditValue = true;
            this.checkEdit_AccumulateByOdometer.Location = new System.Drawing.Point(15, 12);
            this.checkEdit_AccumulateByOdometer.Name = "checkEdit_AccumulateByOdometer";
            this.checkEdit_AccumulateByOdometer.Properties.Caption = "Vehicle Motion Impulses";
            this.checkEdit_AccumulateByOdometer.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEdit_AccumulateByOdometer.Properties.RadioGroupIndex = 0;
            this.checkEdit_AccumulateByOdometer.Size = new System.Drawing.Size(257, 20);
            this.checkEdit_AccumulateByOdometer.TabIndex = 0;
            this.checkEdit_AccumulateByOdometer.CheckedChanged += new System.EventHandler(this.checkEdit_AutoSelect_CheckedChanged);
            // 
            // checkEdit_AccumulateByDate
            // 
            this.checkEdit_AccumulateByDate.Location = new System.Drawing.Point(15, 65);
            this.checkEdit_AccumulateByDate.Name = "checkEdit_AccumulateByDate";
            this.checkEdit_AccumulateByDate.Properties.Caption = "Calculation Based on Elapsed Time";
            this.checkEdit_AccumulateByDate.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEdit_AccumulateByDate.Properties.RadioGroupIndex = 0;
            this.checkEdit_AccumulateByDate.Size = new System.Drawing.Size(257, 20);
            this.checkEdit_AccumulateByDate.TabIndex = 3;
            this.checkEdit_AccumulateByDate.TabStop = false;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(251, 68);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(81, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Impulses Per Km";
            // 
            // spinEditNumberOfImpulsesPerKm
            // 
            this.spinEditNumberOfImpulsesPerKm.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinEditNumberOfImpulsesPerKm.Enabled = false;
            this.spinEditNumberOfImpulsesPerKm.Location = new System.Drawing.Point(251, 88);
            this.spinEditNumberOfImpulsesPerKm.Name = "spinEditNumberOfImpulsesPerKm";
            this.spinEditNumberOfImpulsesPerKm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditNumberOfImpulsesPerKm.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditNumberOfImpulsesPerKm.Properties.MaxValue = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.spinEditNumberOfImpulsesPerKm.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.spinEditNumberOfImpulsesPerKm.Size = new System.Drawing.Size(167, 20);
            this.spinEditNumberOfImpulsesPerKm.TabIndex = 5;
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(150, 150);
            this.toolStripContainer1.Location = new System.Drawing.Point(30, 47);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(150, 175);
            this.toolStripContainer1.TabIndex = 20;
            // 
            // checkEdit_ExcludeTransportation
            // 
            this.checkEdit_ExcludeTransportation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEdit_ExcludeTransportation.Location = new System.Drawing.Point(251, 35);
            this.checkEdit_ExcludeTransportation.Name = "checkEdit_ExcludeTransportation";
            this.checkEdit_ExcludeTransportation.Properties.Caption = "Exclude Transportation";
            this.checkEdit_ExcludeTransportation.Size = new System.Drawing.Size(167, 20);
            this.checkEdit_ExcludeTransportation.TabIndex = 2;
            this.checkEdit_ExcludeTransportation.Visible = false;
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
            ((System.ComponentModel.ISupportInitialize)(this.lookUp_DateParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_AccumulateByOdometer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_AccumulateByDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUp_OdometerParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditNumberOfImpulsesPerKm.Properties)).EndInit();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_ExcludeTransportation.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LookUpEdit lookUp_DateParam;
        private DevExpress.XtraEditors.LookUpEdit lookUp_OdometerParam;
        private DevExpress.XtraEditors.CheckEdit checkEdit_AccumulateByOdometer;
        private DevExpress.XtraEditors.CheckEdit checkEdit_AccumulateByDate;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit spinEditNumberOfImpulsesPerKm;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private DevExpress.XtraEditors.CheckEdit checkEdit_ExcludeTransportation;
    }
}
