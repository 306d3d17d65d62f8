namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    partial class BasicUC
    {
        private System.ComponentModel.IContainer components = null;
        internal DevExpress.XtraEditors.SimpleButton simpleButtonAdd;
        internal DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        internal DevExpress.XtraEditors.PanelControl panelBottom;
        internal DevExpress.XtraEditors.PanelControl panelControl5;
        internal DevExpress.XtraEditors.LookUpEdit lookUpEditOperators;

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
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.lookUpEditOperators = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditOperators.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl5
            // 
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControl5.Controls.Add(this.simpleButtonDelete);
            this.panelControl5.Controls.Add(this.simpleButtonAdd);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl5.Location = new System.Drawing.Point(189, 0);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(54, 106);
            this.panelControl5.TabIndex = 7;
            // 
            // simpleButtonDelete
            // 
            this.simpleButtonDelete.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.simpleButtonDelete.Appearance.Font = new System.Drawing.Font(DevExpress.Utils.AppearanceObject.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold);
            this.simpleButtonDelete.Appearance.Options.UseFont = true;
            this.simpleButtonDelete.Location = new System.Drawing.Point(29, 43);
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            this.simpleButtonDelete.Size = new System.Drawing.Size(20, 20);
            this.simpleButtonDelete.TabIndex = 1;
            // 
            // simpleButtonAdd
            // 
            this.simpleButtonAdd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.simpleButtonAdd.Location = new System.Drawing.Point(5, 43);
            this.simpleButtonAdd.Name = "simpleButtonAdd";
            this.simpleButtonAdd.Size = new System.Drawing.Size(20, 20);
            this.simpleButtonAdd.TabIndex = 0;
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.lookUpEditOperators);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 106);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(243, 21);
            this.panelBottom.TabIndex = 6;
            // 
            // lookUpEditOperators
            // 
            this.lookUpEditOperators.Location = new System.Drawing.Point(0, 0);
            this.lookUpEditOperators.Name = "lookUpEditOperators";
            this.lookUpEditOperators.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditOperators.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Caption", "Caption")});
            this.lookUpEditOperators.Properties.DisplayMember = "Caption";
            this.lookUpEditOperators.Properties.DropDownRows = 3;
            this.lookUpEditOperators.Properties.NullText = "";
            this.lookUpEditOperators.Properties.ShowFooter = false;
            this.lookUpEditOperators.Properties.ShowHeader = false;
            this.lookUpEditOperators.Properties.ShowLines = false;
            this.lookUpEditOperators.Properties.ValueMember = "Caption";
            this.lookUpEditOperators.Size = new System.Drawing.Size(113, 20);
            this.lookUpEditOperators.TabIndex = 5;
            // 
            // BasicUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl5);
            this.Controls.Add(this.panelBottom);
            this.Name = "BasicUC";
            this.Size = new System.Drawing.Size(243, 127);
            this.Load += new System.EventHandler(this.BasicUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditOperators.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
