namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    partial class BasicContainer
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelControlMain;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNew;
        private DevExpress.XtraEditors.PanelControl panelControlBusy;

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
            this.panelControlMain = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonNew = new DevExpress.XtraEditors.SimpleButton();
            this.panelControlBusy = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).BeginInit();
            this.panelControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBusy)).BeginInit();
            this.panelControlBusy.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControlMain
            // 
            this.panelControlMain.AutoSize = true;
            this.panelControlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlMain.Controls.Add(this.simpleButtonNew);
            this.panelControlMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlMain.Location = new System.Drawing.Point(0, 0);
            this.panelControlMain.Name = "panelControlMain";
            this.panelControlMain.Size = new System.Drawing.Size(418, 28);
            this.panelControlMain.TabIndex = 1;
            // 
            // simpleButtonNew
            // 
            this.simpleButtonNew.Appearance.Font = new System.Drawing.Font(DevExpress.Utils.AppearanceObject.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold);
            this.simpleButtonNew.Appearance.Options.UseFont = true;
            this.simpleButtonNew.Location = new System.Drawing.Point(5, 5);
            this.simpleButtonNew.Name = "simpleButtonNew";
            this.simpleButtonNew.Size = new System.Drawing.Size(20, 20);
            this.simpleButtonNew.TabIndex = 0;
            this.simpleButtonNew.Click += new System.EventHandler(this.simpleButtonAdd_Click);
            // 
            // panelControlBusy
            // 
            this.panelControlBusy.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlBusy.Controls.Add(this.panelControlMain);
            this.panelControlBusy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlBusy.Location = new System.Drawing.Point(0, 0);
            this.panelControlBusy.Name = "panelControlBusy";
            this.panelControlBusy.Size = new System.Drawing.Size(418, 31);
            this.panelControlBusy.TabIndex = 3;
            // 
            // BasicContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControlBusy);
            this.Name = "BasicContainer";
            this.Size = new System.Drawing.Size(472, 58);
            this.Load += new System.EventHandler(this.BasicContainer_Load);
            this.Controls.SetChildIndex(this.panelControlBusy, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).EndInit();
            this.panelControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBusy)).EndInit();
            this.panelControlBusy.ResumeLayout(false);
            this.panelControlBusy.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
