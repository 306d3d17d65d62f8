namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    partial class BasicTaskUC
    {
        private System.ComponentModel.IContainer components = null;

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
            this.panelRight = new DevExpress.XtraEditors.PanelControl();
            this.btClearAll = new DevExpress.XtraEditors.SimpleButton();
            this.btSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.ContainerEditParam = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRight)).BeginInit();
            this.panelRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelRight
            // 
            this.panelRight.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelRight.Controls.Add(this.btClearAll);
            this.panelRight.Controls.Add(this.btSelectAll);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(189, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(54, 106);
            this.panelRight.TabIndex = 7;
            // 
            // btClearAll
            // 
            this.btClearAll.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btClearAll.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btClearAll.Appearance.Options.UseFont = true;
            this.btClearAll.Location = new System.Drawing.Point(29, 43);
            this.btClearAll.Name = "btClearAll";
            this.btClearAll.Size = new System.Drawing.Size(20, 20);
            this.btClearAll.TabIndex = 1;
            this.btClearAll.Text = "-";
            // 
            // btSelectAll
            // 
            this.btSelectAll.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btSelectAll.Location = new System.Drawing.Point(5, 43);
            this.btSelectAll.Name = "btSelectAll";
            this.btSelectAll.Size = new System.Drawing.Size(20, 20);
            this.btSelectAll.TabIndex = 0;
            this.btSelectAll.Text = "+";
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.ContainerEditParam);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 106);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(243, 21);
            this.panelBottom.TabIndex = 6;
            // 
            // ContainerEditParam
            // 
            this.ContainerEditParam.Location = new System.Drawing.Point(0, 0);
            this.ContainerEditParam.Name = "ContainerEditParam";
            this.ContainerEditParam.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ContainerEditParam.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.ContainerEditParam.Properties.DisplayMember = "Name";
            this.ContainerEditParam.Properties.DropDownRows = 3;
            this.ContainerEditParam.Properties.NullText = "";
            this.ContainerEditParam.Properties.ShowFooter = false;
            this.ContainerEditParam.Properties.ShowHeader = false;
            this.ContainerEditParam.Properties.ShowLines = false;
            this.ContainerEditParam.Properties.ValueMember = "oId";
            this.ContainerEditParam.Size = new System.Drawing.Size(113, 20);
            this.ContainerEditParam.TabIndex = 5;
            // 
            // BasicTaskUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelBottom);
            this.Name = "BasicTaskUC";
            this.Size = new System.Drawing.Size(243, 127);
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.panelRight)).EndInit();
            this.panelRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        internal DevExpress.XtraEditors.SimpleButton btSelectAll;
        internal DevExpress.XtraEditors.SimpleButton btClearAll;
        internal DevExpress.XtraEditors.PanelControl panelBottom;
        internal DevExpress.XtraEditors.PanelControl panelRight;
        internal DevExpress.XtraEditors.LookUpEdit ContainerEditParam;
    }
}
