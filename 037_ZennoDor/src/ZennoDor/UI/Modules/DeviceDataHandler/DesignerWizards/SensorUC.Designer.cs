namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class SensorUC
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SensorUC));
            this.panelSensor = new DevExpress.XtraEditors.PanelControl();
            this.imComboSensorState = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imageCollectionSensor = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            this.panelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSensor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imComboSensorState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionSensor)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBaseParam
            // 
            this.panelBaseParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBaseParam.Size = new System.Drawing.Size(309, 43);
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.imComboSensorState);
            this.panelLeft.Size = new System.Drawing.Size(92, 43);
            // 
            // panelMain
            // 
            this.panelMain.Location = new System.Drawing.Point(92, 0);
            this.panelMain.Size = new System.Drawing.Size(309, 43);
            // 
            // lblDataSource
            // 
            this.lblDataSource.Location = new System.Drawing.Point(8, 1);
            // 
            // ContainerEditParam
            // 
            this.ContainerEditParam.Location = new System.Drawing.Point(6, 15);
            this.ContainerEditParam.Size = new System.Drawing.Size(47, 20);
            // 
            // panelSensor
            // 
            this.panelSensor.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelSensor.Appearance.Options.UseBackColor = true;
            this.panelSensor.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelSensor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSensor.Location = new System.Drawing.Point(0, 0);
            this.panelSensor.Name = "panelVariable";
            this.panelSensor.Size = new System.Drawing.Size(401, 43);
            this.panelSensor.TabIndex = 0;
            // 
            // imComboSensorState
            // 
            this.imComboSensorState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.imComboSensorState.Location = new System.Drawing.Point(5, 15);
            this.imComboSensorState.Name = "imComboParamSetting";
            this.imComboSensorState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.imComboSensorState.Properties.LargeImages = this.imageCollectionSensor;
            this.imComboSensorState.Properties.SmallImages = this.imageCollectionSensor;
            this.imComboSensorState.Size = new System.Drawing.Size(81, 20);
            this.imComboSensorState.TabIndex = 1;
            // 
            // imageCollectionSensor
            // 
            this.imageCollectionSensor.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ris.ImageStream")));
            this.imageCollectionSensor.Images.SetKeyName(0, "ligth-bulb-on_349.png");
            this.imageCollectionSensor.Images.SetKeyName(1, "ligth-bulb-off_2_349.png");
            // 
            // SensorUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelSensor);
            this.Name = "ParamActionControl";
            this.Size = new System.Drawing.Size(455, 64);
            this.Load += this.SensorUC_Load;
            this.Controls.SetChildIndex(this.panelSensor, 0);
            this.Controls.SetChildIndex(this.panelLeft, 0);
            this.Controls.SetChildIndex(this.panelMain, 0);
            this.Controls.SetChildIndex(this.panelBaseParam, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            this.panelLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            this.panelBaseParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSensor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imComboSensorState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionSensor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.PanelControl panelSensor;
        private DevExpress.Utils.ImageCollection imageCollectionSensor;
        private DevExpress.XtraEditors.ImageComboBoxEdit imComboSensorState;
    }
}
