/*
 * Shows one schedule entry for editing through data bindings, all on the same binding source bs,
 * so the record bs points at drives every editor and edits flow back to it. A text editor is bound
 * to SOURCE, six check editors to the entry's flags (CRITICALPATH, ISMAIN, STARTOPENPATH, SUMMARY,
 * MILESTONE, MANUALPROGRESS), a second text editor to SOURCEAG, and a disabled lookup to
 * PLACEMENT. A DevExpress LayoutControl with customization turned off arranges them into an "Entry
 * info" group and a "Sheet info" group.
 */
using GarraTix;
using GarraTix.UI;
using AutoGRAPHScheduleControl;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace AutoGRAPHScheduleControl.UI
{
    public partial class ModIndSheet : ModuleControl
    {
        public GarraTix.UI.IZennoDor shellProvider;
        /// <summary>
        /// The defaults of these translatable strings equal the captions InitializeComponent gives
        /// item1 and item9.
        /// </summary>
        [TranslatableAttribute]
        public String str_SourceFile = "Source file";
        [TranslatableAttribute]
        public String str_SourceAG = "Entry date";

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components = null;

        public ModIndSheet()
        {
            // Builds the controls and attaches every binding to bs.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs in every case so that ModuleControl still releases its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The sheet's load handler (its body is in no file): the editors show the entry through their
        /// bindings, and the placement lookup stays disabled, so there is nothing more to fill.
        /// </summary>
        private void ModIndSheet_Load(object sender, EventArgs e)
        {
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            lookUpEdit1 = new DevExpress.XtraEditors.LookUpEdit();
            textEdit2 = new DevExpress.XtraEditors.TextEdit();
            checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            textEdit1 = new DevExpress.XtraEditors.TextEdit();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            item1 = new DevExpress.XtraLayout.LayoutControlItem();
            item2 = new DevExpress.XtraLayout.LayoutControlItem();
            item3 = new DevExpress.XtraLayout.LayoutControlItem();
            item4 = new DevExpress.XtraLayout.LayoutControlItem();
            item5 = new DevExpress.XtraLayout.LayoutControlItem();
            item6 = new DevExpress.XtraLayout.LayoutControlItem();
            item7 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            item8 = new DevExpress.XtraLayout.LayoutControlItem();
            item9 = new DevExpress.XtraLayout.LayoutControlItem();
            ((ISupportInitialize)bs).BeginInit();
            ((ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((ISupportInitialize)lookUpEdit1.Properties).BeginInit();
            ((ISupportInitialize)textEdit2.Properties).BeginInit();
            ((ISupportInitialize)checkEdit1.Properties).BeginInit();
            ((ISupportInitialize)checkEdit3.Properties).BeginInit();
            ((ISupportInitialize)checkEdit4.Properties).BeginInit();
            ((ISupportInitialize)checkEdit5.Properties).BeginInit();
            ((ISupportInitialize)checkEdit6.Properties).BeginInit();
            ((ISupportInitialize)checkEdit2.Properties).BeginInit();
            ((ISupportInitialize)textEdit1.Properties).BeginInit();
            ((ISupportInitialize)layoutControlGroup1).BeginInit();
            ((ISupportInitialize)layoutControlGroup2).BeginInit();
            ((ISupportInitialize)item1).BeginInit();
            ((ISupportInitialize)item2).BeginInit();
            ((ISupportInitialize)item3).BeginInit();
            ((ISupportInitialize)item4).BeginInit();
            ((ISupportInitialize)item5).BeginInit();
            ((ISupportInitialize)item6).BeginInit();
            ((ISupportInitialize)item7).BeginInit();
            ((ISupportInitialize)layoutControlGroup3).BeginInit();
            ((ISupportInitialize)item8).BeginInit();
            ((ISupportInitialize)item9).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.AllowCustomization = false;
            layoutControl1.Controls.Add(lookUpEdit1);
            layoutControl1.Controls.Add(textEdit2);
            layoutControl1.Controls.Add(checkEdit1);
            layoutControl1.Controls.Add(checkEdit3);
            layoutControl1.Controls.Add(checkEdit4);
            layoutControl1.Controls.Add(checkEdit5);
            layoutControl1.Controls.Add(checkEdit6);
            layoutControl1.Controls.Add(checkEdit2);
            layoutControl1.Controls.Add(textEdit1);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new Size(558, 395);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // lookUpEdit1
            // 
            lookUpEdit1.DataBindings.Add(new Binding("EditValue", bs, "PLACEMENT", true));
            lookUpEdit1.Enabled = false;
            lookUpEdit1.Location = new Point(390, 6);
            lookUpEdit1.Name = "lookUpEdit1";
            lookUpEdit1.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            lookUpEdit1.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("ToString()", "ToString()") });
            lookUpEdit1.Properties.DisplayMember = "ToString()";
            lookUpEdit1.Properties.ShowFooter = false;
            lookUpEdit1.Properties.ShowHeader = false;
            lookUpEdit1.Properties.ShowLines = false;
            lookUpEdit1.Properties.ValueMember = "VALUE";
            lookUpEdit1.Size = new Size(162, 20);
            lookUpEdit1.StyleController = layoutControl1;
            lookUpEdit1.TabIndex = 13;
            // 
            // textEdit2
            // 
            textEdit2.DataBindings.Add(new Binding("EditValue", bs, "SOURCEAG", true));
            textEdit2.Location = new Point(426, 59);
            textEdit2.Name = "textEdit2";
            textEdit2.Size = new Size(118, 20);
            textEdit2.StyleController = layoutControl1;
            textEdit2.TabIndex = 12;
            // 
            // checkEdit1
            // 
            checkEdit1.DataBindings.Add(new Binding("EditValue", bs, "CRITICALPATH", true));
            checkEdit1.Location = new Point(14, 59);
            checkEdit1.Name = "checkEdit1";
            checkEdit1.Properties.Caption = "Critical";
            checkEdit1.Size = new Size(298, 20);
            checkEdit1.StyleController = layoutControl1;
            checkEdit1.TabIndex = 10;
            // 
            // checkEdit3
            // 
            checkEdit3.DataBindings.Add(new Binding("EditValue", bs, "MANUALPROGRESS", true));
            checkEdit3.Location = new Point(14, 179);
            checkEdit3.Name = "checkEdit3";
            checkEdit3.Properties.Caption = "Manual progress";
            checkEdit3.Size = new Size(298, 20);
            checkEdit3.StyleController = layoutControl1;
            checkEdit3.TabIndex = 9;
            // 
            // checkEdit4
            // 
            checkEdit4.DataBindings.Add(new Binding("EditValue", bs, "MILESTONE", true));
            checkEdit4.Location = new Point(14, 155);
            checkEdit4.Name = "checkEdit4";
            checkEdit4.Properties.Caption = "Milestone";
            checkEdit4.Size = new Size(298, 20);
            checkEdit4.StyleController = layoutControl1;
            checkEdit4.TabIndex = 8;
            // 
            // checkEdit5
            // 
            checkEdit5.DataBindings.Add(new Binding("EditValue", bs, "SUMMARY", true));
            checkEdit5.Location = new Point(14, 131);
            checkEdit5.Name = "checkEdit5";
            checkEdit5.Properties.Caption = "Summary";
            checkEdit5.Size = new Size(298, 20);
            checkEdit5.StyleController = layoutControl1;
            checkEdit5.TabIndex = 7;
            // 
            // checkEdit6
            // 
            checkEdit6.DataBindings.Add(new Binding("EditValue", bs, "STARTOPENPATH", true));
            checkEdit6.Location = new Point(14, 107);
            checkEdit6.Name = "checkEdit6";
            checkEdit6.Properties.Caption = "Start milestone";
            checkEdit6.Size = new Size(298, 20);
            checkEdit6.StyleController = layoutControl1;
            checkEdit6.TabIndex = 6;
            // 
            // checkEdit2
            // 
            checkEdit2.DataBindings.Add(new Binding("EditValue", bs, "ISMAIN", true));
            checkEdit2.Location = new Point(14, 83);
            checkEdit2.Name = "checkEdit2";
            checkEdit2.Properties.Caption = "IsMain";
            checkEdit2.Size = new Size(298, 20);
            checkEdit2.StyleController = layoutControl1;
            checkEdit2.TabIndex = 5;
            // 
            // textEdit1
            // 
            textEdit1.DataBindings.Add(new Binding("EditValue", bs, "SOURCE", true));
            textEdit1.Location = new Point(146, 6);
            textEdit1.Name = "textEdit1";
            textEdit1.Size = new Size(174, 20);
            textEdit1.StyleController = layoutControl1;
            textEdit1.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { layoutControlGroup2, layoutControlGroup3, item8, item1 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Padding = new Padding(4, 4, 4, 4);
            layoutControlGroup1.Size = new Size(558, 395);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            layoutControlGroup2.Items.AddRange(new BaseLayoutItem[] { item3, item4, item5, item6, item2, item7 });
            layoutControlGroup2.Location = new Point(0, 24);
            layoutControlGroup2.Name = "layoutControlGroup2";
            layoutControlGroup2.Padding = new Padding(5, 5, 5, 5);
            layoutControlGroup2.Size = new Size(318, 363);
            layoutControlGroup2.Text = "Entry info";
            // 
            // item1
            // 
            item1.Control = textEdit1;
            item1.Location = new Point(0, 0);
            item1.Name = "item1";
            item1.Size = new Size(318, 24);
            item1.Text = "Source file";
            item1.TextSize = new Size(128, 13);
            // 
            // item2
            // 
            item2.Control = checkEdit2;
            item2.Location = new Point(0, 24);
            item2.Name = "item2";
            item2.Size = new Size(302, 24);
            item2.TextSize = new Size(0, 0);
            item2.TextVisible = false;
            // 
            // item3
            // 
            item3.Control = checkEdit6;
            item3.Location = new Point(0, 48);
            item3.Name = "item3";
            item3.Size = new Size(302, 24);
            item3.TextSize = new Size(0, 0);
            item3.TextVisible = false;
            // 
            // item4
            // 
            item4.Control = checkEdit5;
            item4.Location = new Point(0, 72);
            item4.Name = "item4";
            item4.Size = new Size(302, 24);
            item4.TextSize = new Size(0, 0);
            item4.TextVisible = false;
            // 
            // item5
            // 
            item5.Control = checkEdit4;
            item5.Location = new Point(0, 96);
            item5.Name = "item5";
            item5.Size = new Size(302, 24);
            item5.TextSize = new Size(0, 0);
            item5.TextVisible = false;
            // 
            // item6
            // 
            item6.Control = checkEdit3;
            item6.Location = new Point(0, 120);
            item6.Name = "item6";
            item6.Size = new Size(302, 206);
            item6.TextSize = new Size(0, 0);
            item6.TextVisible = false;
            // 
            // item7
            // 
            item7.Control = checkEdit1;
            item7.Location = new Point(0, 0);
            item7.Name = "item7";
            item7.Size = new Size(302, 24);
            item7.TextSize = new Size(0, 0);
            item7.TextVisible = false;
            // 
            // layoutControlGroup3
            // 
            layoutControlGroup3.Items.AddRange(new BaseLayoutItem[] { item9 });
            layoutControlGroup3.Location = new Point(318, 24);
            layoutControlGroup3.Name = "layoutControlGroup3";
            layoutControlGroup3.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            layoutControlGroup3.Padding = new Padding(5, 5, 5, 5);
            layoutControlGroup3.Size = new Size(232, 363);
            layoutControlGroup3.Text = "Sheet info";
            // 
            // item8
            // 
            item8.Control = lookUpEdit1;
            item8.Location = new Point(318, 0);
            item8.Name = "item8";
            item8.Size = new Size(232, 24);
            item8.Text = "Placement";
            item8.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            item8.TextSize = new Size(61, 13);
            item8.TextToControlDistance = 5;
            // 
            // item9
            // 
            item9.Control = textEdit2;
            item9.Location = new Point(0, 0);
            item9.MaxSize = new Size(216, 24);
            item9.MinSize = new Size(216, 24);
            item9.Name = "item9";
            item9.Size = new Size(216, 326);
            item9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            item9.Text = "Entry date";
            item9.TextSize = new Size(82, 13);
            // 
            // ModIndSheet
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(layoutControl1);
            Name = "ModIndSheet";
            Size = new Size(558, 395);
            Text = "Sheet";
            Load += ModIndSheet_Load;
            ((ISupportInitialize)bs).EndInit();
            ((ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)lookUpEdit1.Properties).EndInit();
            ((ISupportInitialize)textEdit2.Properties).EndInit();
            ((ISupportInitialize)checkEdit1.Properties).EndInit();
            ((ISupportInitialize)checkEdit3.Properties).EndInit();
            ((ISupportInitialize)checkEdit4.Properties).EndInit();
            ((ISupportInitialize)checkEdit5.Properties).EndInit();
            ((ISupportInitialize)checkEdit6.Properties).EndInit();
            ((ISupportInitialize)checkEdit2.Properties).EndInit();
            ((ISupportInitialize)textEdit1.Properties).EndInit();
            ((ISupportInitialize)layoutControlGroup1).EndInit();
            ((ISupportInitialize)layoutControlGroup2).EndInit();
            ((ISupportInitialize)item1).EndInit();
            ((ISupportInitialize)item2).EndInit();
            ((ISupportInitialize)item3).EndInit();
            ((ISupportInitialize)item4).EndInit();
            ((ISupportInitialize)item5).EndInit();
            ((ISupportInitialize)item6).EndInit();
            ((ISupportInitialize)item7).EndInit();
            ((ISupportInitialize)layoutControlGroup3).EndInit();
            ((ISupportInitialize)item8).EndInit();
            ((ISupportInitialize)item9).EndInit();
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Each item field is a layout cell hosting one editor; for example, item9 holds textEdit2
        /// at a fixed 216x24.
        /// </summary>
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private TextEdit textEdit1;
        private LayoutControlItem item1;
        private CheckEdit checkEdit2;
        private LayoutControlGroup layoutControlGroup2;
        private TextEdit textEdit2;
        private CheckEdit checkEdit1;
        private CheckEdit checkEdit3;
        private CheckEdit checkEdit4;
        private CheckEdit checkEdit5;
        private CheckEdit checkEdit6;
        private LayoutControlItem item3;
        private LayoutControlItem item4;
        private LayoutControlItem item5;
        private LayoutControlItem item6;
        private LayoutControlItem item2;
        private LayoutControlItem item7;
        private LayoutControlGroup layoutControlGroup3;
        private LayoutControlItem item8;
        /// <summary>
        /// Disabled; it stores VALUE and shows each row's ToString().
        /// </summary>
        private LookUpEdit lookUpEdit1;
        private LayoutControlItem item9;
    }
}
