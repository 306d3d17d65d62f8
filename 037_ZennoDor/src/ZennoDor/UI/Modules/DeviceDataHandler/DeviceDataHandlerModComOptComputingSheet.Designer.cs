namespace ZennoDor.UI.Modules.DeviceDataHandler {
    public class DeviceDataHandlerModComOptComputingSheet : GarraTix.UI.ModuleControl {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.CheckEdit dontUpdateCheckEdit;
        private DevExpress.XtraEditors.SpinEdit unitNumberSpinEdit;
        private DevExpress.XtraEditors.LabelControl unitNumberLabelControl;
        private DevExpress.XtraEditors.CheckEdit useForceTempModigicCoefsCheckEdit;
        private DevExpress.XtraEditors.CheckEdit generateEmergencyCorrFactorCheckEdit;

        public DeviceDataHandlerModComOptComputingSheet() {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.dontUpdateCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.unitNumberSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.unitNumberLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.useForceTempModigicCoefsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.generateEmergencyCorrFactorCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dontUpdateCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitNumberSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useForceTempModigicCoefsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.generateEmergencyCorrFactorCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();

            // dontUpdateCheckEdit
            this.dontUpdateCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "UpdateType", true));
            this.dontUpdateCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.dontUpdateCheckEdit.Location = new System.Drawing.Point(0, 0);
            this.dontUpdateCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.dontUpdateCheckEdit.Name = "dontUpdateCheckEdit";
            this.dontUpdateCheckEdit.Properties.Caption = "Do not update these setups from the DUT";
            this.dontUpdateCheckEdit.Size = new System.Drawing.Size(360, 20);
            this.dontUpdateCheckEdit.TabIndex = 0;

            // generateEmergencyCorrFactorCheckEdit
            this.generateEmergencyCorrFactorCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "UpdateType46Corr14", true));
            this.generateEmergencyCorrFactorCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.generateEmergencyCorrFactorCheckEdit.Location = new System.Drawing.Point(0, 20);
            this.generateEmergencyCorrFactorCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.generateEmergencyCorrFactorCheckEdit.Name = "generateEmergencyCorrFactorCheckEdit";
            this.generateEmergencyCorrFactorCheckEdit.Properties.Caption = "Generate emergency correction factors";
            this.generateEmergencyCorrFactorCheckEdit.Size = new System.Drawing.Size(360, 20);
            this.generateEmergencyCorrFactorCheckEdit.TabIndex = 1;


            // unitNumberSpinEdit
            this.unitNumberSpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.unitNumberSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "UnitNumber", true));
            this.unitNumberSpinEdit.EditValue = new decimal(new int[] {1, 0, 0, 0});
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.unitNumberSpinEdit.Properties)).Mask.UseMaskAsDisplayFormat = true;
            this.unitNumberSpinEdit.Location = new System.Drawing.Point(288, 65);
            this.unitNumberSpinEdit.Margin = new System.Windows.Forms.Padding(0);
            this.unitNumberSpinEdit.Name = "unitNumberSpinEdit";
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.unitNumberSpinEdit.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton()});
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.unitNumberSpinEdit.Properties)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.unitNumberSpinEdit.Properties)).Mask.EditMask = global::ResourceStrings.Decrypt("", 62481);
            this.unitNumberSpinEdit.Properties.MaxValue = 2880;
            this.unitNumberSpinEdit.Size = new System.Drawing.Size(72, 20);
            this.unitNumberSpinEdit.TabIndex = 4;

            // unitNumberLabelControl
            this.unitNumberLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.unitNumberLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.unitNumberLabelControl.Location = new System.Drawing.Point(0, 65);
            this.unitNumberLabelControl.Margin = new System.Windows.Forms.Padding(0);
            this.unitNumberLabelControl.Name = "unitNumberLabelControl";
            this.unitNumberLabelControl.Size = new System.Drawing.Size(288, 20);
            this.unitNumberLabelControl.TabIndex = 3;
            this.unitNumberLabelControl.Text = "Unit number";

            // useForceTempModigicCoefsCheckEdit
            this.useForceTempModigicCoefsCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "UseForceTempModigicCoefs", true));
            this.useForceTempModigicCoefsCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.useForceTempModigicCoefsCheckEdit.Location = new System.Drawing.Point(0, 40);
            this.useForceTempModigicCoefsCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.useForceTempModigicCoefsCheckEdit.Name = "useForceTempModigicCoefsCheckEdit";
            this.useForceTempModigicCoefsCheckEdit.Properties.Caption = "Use force / temperature calibration coefficients";
            this.useForceTempModigicCoefsCheckEdit.Size = new System.Drawing.Size(360, 20);
            this.useForceTempModigicCoefsCheckEdit.TabIndex = 2;

            // DeviceDataHandlerModComOptComputingSheet
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.useForceTempModigicCoefsCheckEdit);
            this.Controls.Add(this.generateEmergencyCorrFactorCheckEdit);
            this.Controls.Add(this.dontUpdateCheckEdit);
            this.Controls.Add(this.unitNumberSpinEdit);
            this.Controls.Add(this.unitNumberLabelControl);
            this.Name = "DeviceDataHandlerModComOptComputingSheet";
            this.Size = new System.Drawing.Size(360, 231);
            this.Text = "Computing";
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dontUpdateCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitNumberSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useForceTempModigicCoefsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.generateEmergencyCorrFactorCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
