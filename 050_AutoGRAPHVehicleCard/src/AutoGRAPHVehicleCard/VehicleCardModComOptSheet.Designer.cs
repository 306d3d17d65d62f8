namespace AutoGRAPHVehicleCard
{
    partial class VehicleCardModComOptSheet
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
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
				this.httpsAutoGRAPHCoUkVehicleAdvancedSM6ModuleOrderByCheckEdit = new DevExpress.XtraEditors.CheckEdit();
				((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.httpsAutoGRAPHCoUkVehicleAdvancedSM6ModuleOrderByCheckEdit.Properties)).BeginInit();
				this.SuspendLayout();
				// 
				// httpsAutoGRAPHCoUkVehicleAdvancedSM6ModuleOrderByCheckEdit
				// 
				this.httpsAutoGRAPHCoUkVehicleAdvancedSM6ModuleOrderByCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "https://AutoGRAPH.co.uk/Vehicle/Advanced/SM6/Module/OrderBy", true));
				this.httpsAutoGRAPHCoUkVehicleAdvancedSM6ModuleOrderByCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
				this.httpsAutoGRAPHCoUkVehicleAdvancedSM6ModuleOrderByCheckEdit.Location = new System.Drawing.Point(0, 0);
				this.httpsAutoGRAPHCoUkVehicleAdvancedSM6ModuleOrderByCheckEdit.Name = "HttpsAutoGRAPHCoUkVehicleAdvancedSM6ModuleOrderByCheckEdit";
				this.httpsAutoGRAPHCoUkVehicleAdvancedSM6ModuleOrderByCheckEdit.Properties.Caption = "OrderBy";
				this.httpsAutoGRAPHCoUkVehicleAdvancedSM6ModuleOrderByCheckEdit.Size = new System.Drawing.Size(360, 19);
				this.httpsAutoGRAPHCoUkVehicleAdvancedSM6ModuleOrderByCheckEdit.TabIndex = 0;
				// 
				// VehicleCardModComOptSheet
				// 
				this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
				this.Controls.Add(this.httpsAutoGRAPHCoUkVehicleAdvancedSM6ModuleOrderByCheckEdit);
				this.Name = "VehicleCardModComOptSheet";
				this.Size = new System.Drawing.Size(360, 100);
				this.Text = "Vehicle Card";
				((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.httpsAutoGRAPHCoUkVehicleAdvancedSM6ModuleOrderByCheckEdit.Properties)).EndInit();
				this.ResumeLayout(false);

			}

        #endregion

		private DevExpress.XtraEditors.CheckEdit httpsAutoGRAPHCoUkVehicleAdvancedSM6ModuleOrderByCheckEdit;
    }
}
