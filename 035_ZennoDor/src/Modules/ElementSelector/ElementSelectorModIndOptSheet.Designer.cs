namespace ZennoDor.Modules.ElementSelector
{
    partial class ElementSelectorModIndOptSheet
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
            if (disposing)
            {
                if (components != null)
                {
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
        private void InitializeComponent()
        {
            this.xldSys = new DevExpress.XtraEditors.CheckEdit();
            this.xldUsr = new DevExpress.XtraEditors.CheckEdit();
            this.xldDoc = new DevExpress.XtraEditors.CheckEdit();
            this.xldPer = new DevExpress.XtraEditors.CheckEdit();
            this.xldTmpl = new DevExpress.XtraEditors.CheckEdit();
            this.xldRng = new DevExpress.XtraEditors.CheckEdit();
            this.xldMet = new DevExpress.XtraEditors.CheckEdit();
            this.xldPref = new DevExpress.XtraEditors.CheckEdit();
            this.xldCV = new DevExpress.XtraEditors.CheckEdit();
            this.xldDD = new DevExpress.XtraEditors.CheckEdit();
            this.xldSch = new DevExpress.XtraEditors.CheckEdit();
            this.cbxFld = new DevExpress.XtraEditors.LookUpEdit();
            this.lblFld = new DevExpress.XtraEditors.LabelControl();
            this.cbxSrt = new DevExpress.XtraEditors.LookUpEdit();
            this.xnoFilePath = new DevExpress.XtraEditors.CheckEdit();
            this.pnlSel = new DevExpress.XtraEditors.PanelControl();
            this.xnoArch = new DevExpress.XtraEditors.CheckEdit();
            this.xnoSum = new DevExpress.XtraEditors.CheckEdit();
            this.xnoAssoc = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xldSys.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xldUsr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xldDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xldPer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xldTmpl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xldRng.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xldMet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xldPref.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xldCV.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xldDD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xldSch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFld.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSrt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xnoFilePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSel)).BeginInit();
            this.pnlSel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xnoArch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xnoSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xnoAssoc.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // xldSys
            // 
            this.xldSys.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SystemResources", true));
            this.xldSys.Dock = System.Windows.Forms.DockStyle.Top;
            this.xldSys.Location = new System.Drawing.Point(0, 0);
            this.xldSys.Margin = new System.Windows.Forms.Padding(0);
            this.xldSys.Name = "xldSys";
            this.xldSys.Properties.Caption = "System Resources";
            this.xldSys.Size = new System.Drawing.Size(360, 19);
            this.xldSys.TabIndex = 0;
            // 
            // xldUsr
            // 
            this.xldUsr.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "UserResources", true));
            this.xldUsr.Dock = System.Windows.Forms.DockStyle.Top;
            this.xldUsr.Location = new System.Drawing.Point(0, 19);
            this.xldUsr.Margin = new System.Windows.Forms.Padding(0);
            this.xldUsr.Name = "xldUsr";
            this.xldUsr.Properties.Caption = "User Resources";
            this.xldUsr.Size = new System.Drawing.Size(360, 19);
            this.xldUsr.TabIndex = 1;
            // 
            // xldDoc
            // 
            this.xldDoc.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "Documents", true));
            this.xldDoc.Dock = System.Windows.Forms.DockStyle.Top;
            this.xldDoc.Location = new System.Drawing.Point(0, 38);
            this.xldDoc.Margin = new System.Windows.Forms.Padding(0);
            this.xldDoc.Name = "xldDoc";
            this.xldDoc.Properties.Caption = "Documents";
            this.xldDoc.Size = new System.Drawing.Size(360, 19);
            this.xldDoc.TabIndex = 2;
            // 
            // xldPer
            // 
            this.xldPer.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "People", true));
            this.xldPer.Dock = System.Windows.Forms.DockStyle.Top;
            this.xldPer.Location = new System.Drawing.Point(0, 76);
            this.xldPer.Margin = new System.Windows.Forms.Padding(0);
            this.xldPer.Name = "xldPer";
            this.xldPer.Properties.Caption = "People";
            this.xldPer.Size = new System.Drawing.Size(360, 19);
            this.xldPer.TabIndex = 4;
            // 
            // xldTmpl
            // 
            this.xldTmpl.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "DocumentTemplates", true));
            this.xldTmpl.Dock = System.Windows.Forms.DockStyle.Top;
            this.xldTmpl.Location = new System.Drawing.Point(0, 95);
            this.xldTmpl.Margin = new System.Windows.Forms.Padding(0);
            this.xldTmpl.Name = "xldTmpl";
            this.xldTmpl.Properties.Caption = "Document Templates";
            this.xldTmpl.Size = new System.Drawing.Size(360, 19);
            this.xldTmpl.TabIndex = 5;
            // 
            // xldRng
            // 
            this.xldRng.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ElementRanges", true));
            this.xldRng.Dock = System.Windows.Forms.DockStyle.Top;
            this.xldRng.Location = new System.Drawing.Point(0, 114);
            this.xldRng.Margin = new System.Windows.Forms.Padding(0);
            this.xldRng.Name = "xldRng";
            this.xldRng.Properties.Caption = "Element Ranges";
            this.xldRng.Size = new System.Drawing.Size(360, 19);
            this.xldRng.TabIndex = 6;
            // 
            // xldMet
            // 
            this.xldMet.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "Metadata", true));
            this.xldMet.Dock = System.Windows.Forms.DockStyle.Top;
            this.xldMet.Location = new System.Drawing.Point(0, 133);
            this.xldMet.Margin = new System.Windows.Forms.Padding(0);
            this.xldMet.Name = "xldMet";
            this.xldMet.Properties.Caption = "Metadata";
            this.xldMet.Size = new System.Drawing.Size(360, 19);
            this.xldMet.TabIndex = 7;
            // 
            // xldPref
            // 
            this.xldPref.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "Preferences", true));
            this.xldPref.Dock = System.Windows.Forms.DockStyle.Top;
            this.xldPref.Location = new System.Drawing.Point(0, 152);
            this.xldPref.Margin = new System.Windows.Forms.Padding(0);
            this.xldPref.Name = "xldPref";
            this.xldPref.Properties.Caption = "Preferences";
            this.xldPref.Size = new System.Drawing.Size(360, 19);
            this.xldPref.TabIndex = 8;
            // 
            // xldCV
            // 
            this.xldCV.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ChartViews", true));
            this.xldCV.Dock = System.Windows.Forms.DockStyle.Top;
            this.xldCV.Location = new System.Drawing.Point(0, 171);
            this.xldCV.Margin = new System.Windows.Forms.Padding(0);
            this.xldCV.Name = "xldCV";
            this.xldCV.Properties.Caption = "Chart Views";
            this.xldCV.Size = new System.Drawing.Size(360, 19);
            this.xldCV.TabIndex = 9;
            this.xldCV.CheckedChanged += new System.EventHandler(this.xldUiTx_CheckedChanged);
            // 
            // xldDD
            // 
            this.xldDD.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "DataDictionary", true));
            this.xldDD.Dock = System.Windows.Forms.DockStyle.Top;
            this.xldDD.Location = new System.Drawing.Point(0, 190);
            this.xldDD.Margin = new System.Windows.Forms.Padding(0);
            this.xldDD.Name = "xldDD";
            this.xldDD.Properties.Caption = "Data Dictionary";
            this.xldDD.Size = new System.Drawing.Size(360, 19);
            this.xldDD.TabIndex = 10;
            this.xldDD.CheckedChanged += new System.EventHandler(this.xldUiTx_CheckedChanged);
            // 
            // xldSch
            // 
            this.xldSch.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ScheduledTasks", true));
            this.xldSch.Location = new System.Drawing.Point(0, 3);
            this.xldSch.Margin = new System.Windows.Forms.Padding(0);
            this.xldSch.Name = "xldSch";
            this.xldSch.Properties.Caption = "Scheduled Tasks";
            this.xldSch.Size = new System.Drawing.Size(185, 19);
            this.xldSch.TabIndex = 0;
            this.xldSch.CheckedChanged += new System.EventHandler(this.xldUiTx_CheckedChanged);
            // 
            // cbxFld
            // 
            this.cbxFld.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxFld.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "HideFiles", true));
            this.cbxFld.Enabled = false;
            this.cbxFld.Location = new System.Drawing.Point(193, 2);
            this.cbxFld.Margin = new System.Windows.Forms.Padding(0);
            this.cbxFld.Name = "cbxFld";
            this.cbxFld.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxFld.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName", "Name")});
            this.cbxFld.Properties.DisplayMember = "DisplayName";
            this.cbxFld.Properties.NullText = "";
            this.cbxFld.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.cbxFld.Properties.ShowFooter = false;
            this.cbxFld.Properties.ShowHeader = false;
            this.cbxFld.Properties.ValueMember = "Value";
            this.cbxFld.Size = new System.Drawing.Size(165, 20);
            this.cbxFld.TabIndex = 1;
            // 
            // lblFld
            // 
            this.lblFld.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblFld.Location = new System.Drawing.Point(0, 25);
            this.lblFld.Margin = new System.Windows.Forms.Padding(0);
            this.lblFld.Name = "lblFld";
            this.lblFld.Size = new System.Drawing.Size(185, 20);
            this.lblFld.TabIndex = 2;
            this.lblFld.Text = "Sort:";
            // 
            // cbxSrt
            // 
            this.cbxSrt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxSrt.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SortFiles", true));
            this.cbxSrt.Location = new System.Drawing.Point(193, 25);
            this.cbxSrt.Margin = new System.Windows.Forms.Padding(0);
            this.cbxSrt.Name = "cbxSrt";
            this.cbxSrt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxSrt.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName", "Name")});
            this.cbxSrt.Properties.DisplayMember = "DisplayName";
            this.cbxSrt.Properties.NullText = "";
            this.cbxSrt.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.cbxSrt.Properties.ShowFooter = false;
            this.cbxSrt.Properties.ShowHeader = false;
            this.cbxSrt.Properties.ValueMember = "Value";
            this.cbxSrt.Size = new System.Drawing.Size(165, 20);
            this.cbxSrt.TabIndex = 3;
            // 
            // xnoFilePath
            // 
            this.xnoFilePath.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "XnoFilePath", true));
            this.xnoFilePath.Dock = System.Windows.Forms.DockStyle.Top;
            this.xnoFilePath.Location = new System.Drawing.Point(0, 57);
            this.xnoFilePath.Name = "xnoFilePath";
            this.xnoFilePath.Properties.Caption = "XNO File Path";
            this.xnoFilePath.Size = new System.Drawing.Size(360, 19);
            this.xnoFilePath.TabIndex = 3;
            // 
            // pnlSel
            // 
            this.pnlSel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlSel.Controls.Add(this.cbxSrt);
            this.pnlSel.Controls.Add(this.lblFld);
            this.pnlSel.Controls.Add(this.cbxFld);
            this.pnlSel.Controls.Add(this.xldSch);
            this.pnlSel.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSel.Location = new System.Drawing.Point(0, 247);
            this.pnlSel.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSel.Name = "pnlSel";
            this.pnlSel.Size = new System.Drawing.Size(360, 49);
            this.pnlSel.TabIndex = 13;
            // 
            // xnoArch
            // 
            this.xnoArch.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ResolveCapacityIssues", true));
            this.xnoArch.Dock = System.Windows.Forms.DockStyle.Top;
            this.xnoArch.Location = new System.Drawing.Point(0, 296);
            this.xnoArch.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.xnoArch.Name = "xnoArch";
            this.xnoArch.Properties.Caption = "Resolve Under/Over Capacity Issues";
            this.xnoArch.Size = new System.Drawing.Size(360, 19);
            this.xnoArch.TabIndex = 14;
            // 
            // xnoSum
            // 
            this.xnoSum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ExcludeSensitiveResources", true));
            this.xnoSum.Dock = System.Windows.Forms.DockStyle.Top;
            this.xnoSum.Location = new System.Drawing.Point(0, 209);
            this.xnoSum.Margin = new System.Windows.Forms.Padding(0);
            this.xnoSum.Name = "xnoSum";
            this.xnoSum.Properties.Caption = "Exclude Sensitive Resources";
            this.xnoSum.Size = new System.Drawing.Size(360, 19);
            this.xnoSum.TabIndex = 11;
            // 
            // xnoAssoc
            // 
            this.xnoAssoc.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ChartViewsAndScheduledTasks", true));
            this.xnoAssoc.Dock = System.Windows.Forms.DockStyle.Top;
            this.xnoAssoc.Location = new System.Drawing.Point(0, 228);
            this.xnoAssoc.Margin = new System.Windows.Forms.Padding(0);
            this.xnoAssoc.Name = "xnoAssoc";
            this.xnoAssoc.Properties.Caption = "Chart Views and Scheduled Tasks";
            this.xnoAssoc.Size = new System.Drawing.Size(360, 19);
            this.xnoAssoc.TabIndex = 12;
            // 
            // ElementSelectorModIndOptSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.xnoArch);
            this.Controls.Add(this.pnlSel);
            this.Controls.Add(this.xnoAssoc);
            this.Controls.Add(this.xnoSum);
            this.Controls.Add(this.xldDD);
            this.Controls.Add(this.xldCV);
            this.Controls.Add(this.xldPref);
            this.Controls.Add(this.xldMet);
            this.Controls.Add(this.xldRng);
            this.Controls.Add(this.xldTmpl);
            this.Controls.Add(this.xldPer);
            this.Controls.Add(this.xnoFilePath);
            this.Controls.Add(this.xldDoc);
            this.Controls.Add(this.xldUsr);
            this.Controls.Add(this.xldSys);
            this.Name = "ElementSelectorModIndOptSheet";
            this.Size = new System.Drawing.Size(360, 371);
            this.Text = "Options";
            this.Load += new System.EventHandler(this.ManifestOptSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xldSys.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xldUsr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xldDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xldPer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xldTmpl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xldRng.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xldMet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xldPref.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xldCV.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xldDD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xldSch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFld.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSrt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xnoFilePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSel)).EndInit();
            this.pnlSel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xnoArch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xnoSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xnoAssoc.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit xldSys;
        private DevExpress.XtraEditors.CheckEdit xldUsr;
        private DevExpress.XtraEditors.CheckEdit xldDoc;
        private DevExpress.XtraEditors.CheckEdit xldPer;
        private DevExpress.XtraEditors.CheckEdit xldTmpl;
        private DevExpress.XtraEditors.CheckEdit xldRng;
        private DevExpress.XtraEditors.CheckEdit xldMet;
        private DevExpress.XtraEditors.CheckEdit xldPref;
        private DevExpress.XtraEditors.CheckEdit xldCV;
        private DevExpress.XtraEditors.CheckEdit xldDD;
        private DevExpress.XtraEditors.CheckEdit xldSch;
        private DevExpress.XtraEditors.LookUpEdit cbxFld;
        private DevExpress.XtraEditors.LabelControl lblFld;
        private DevExpress.XtraEditors.LookUpEdit cbxSrt;
        private DevExpress.XtraEditors.CheckEdit xnoFilePath;
        private DevExpress.XtraEditors.PanelControl pnlSel;

        private DevExpress.XtraEditors.CheckEdit xnoArch;
        private DevExpress.XtraEditors.CheckEdit xnoSum;
        private DevExpress.XtraEditors.CheckEdit xnoAssoc;
    }
}
