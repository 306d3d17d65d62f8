using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoDor
{
    public partial class TranslatorForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Value groups start hidden; filter radios share group 33 and carry their mode in Tag.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranslatorForm));
            this.lblLanguage = new System.Windows.Forms.Label();
            this.tvTranslations = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imlIcons = new System.Windows.Forms.ImageList(this.components);
            this.btnApplyTrans = new DevExpress.XtraEditors.SimpleButton();
            this.btnReset = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.pnlValues = new System.Windows.Forms.Panel();
            this.grpText1 = new DevExpress.XtraEditors.GroupControl();
            this.txtValue1 = new DevExpress.XtraEditors.TextEdit();
            this.lblValue1 = new System.Windows.Forms.Label();
            this.lblKey1 = new System.Windows.Forms.Label();
            this.txtKey1 = new DevExpress.XtraEditors.TextEdit();
            this.grpList1 = new DevExpress.XtraEditors.GroupControl();
            this.cboValue2 = new System.Windows.Forms.ComboBox();
            this.txtKey2 = new System.Windows.Forms.TextBox();
            this.lblValue2 = new System.Windows.Forms.Label();
            this.lblKey2 = new System.Windows.Forms.Label();
            this.grpIcon = new DevExpress.XtraEditors.GroupControl();
            this.btnBrowseIcon = new DevExpress.XtraEditors.SimpleButton();
            this.picValue3 = new System.Windows.Forms.PictureBox();
            this.picKey3 = new System.Windows.Forms.PictureBox();
            this.lblValue3 = new System.Windows.Forms.Label();
            this.lblKey3 = new System.Windows.Forms.Label();
            this.grpText2 = new DevExpress.XtraEditors.GroupControl();
            this.txtValue4 = new DevExpress.XtraEditors.TextEdit();
            this.txtKey4 = new DevExpress.XtraEditors.TextEdit();
            this.lblValue4 = new System.Windows.Forms.Label();
            this.lblKey4 = new System.Windows.Forms.Label();
            this.grpText3 = new DevExpress.XtraEditors.GroupControl();
            this.txtValue5 = new DevExpress.XtraEditors.TextEdit();
            this.txtKey5 = new DevExpress.XtraEditors.TextEdit();
            this.lblValue5 = new System.Windows.Forms.Label();
            this.lblKey5 = new System.Windows.Forms.Label();
            this.grpMemo1 = new DevExpress.XtraEditors.GroupControl();
            this.memValue6 = new DevExpress.XtraEditors.MemoEdit();
            this.memKey6 = new DevExpress.XtraEditors.MemoEdit();
            this.lblValue6 = new System.Windows.Forms.Label();
            this.lblKey6 = new System.Windows.Forms.Label();
            this.grpMemo2 = new DevExpress.XtraEditors.GroupControl();
            this.memValue7 = new DevExpress.XtraEditors.MemoEdit();
            this.memKey7 = new DevExpress.XtraEditors.MemoEdit();
            this.lblValue7 = new System.Windows.Forms.Label();
            this.lblKey7 = new System.Windows.Forms.Label();
            this.grpMemo3 = new DevExpress.XtraEditors.GroupControl();
            this.memValue8 = new DevExpress.XtraEditors.MemoEdit();
            this.memKey8 = new DevExpress.XtraEditors.MemoEdit();
            this.lblValue8 = new System.Windows.Forms.Label();
            this.lblKey8 = new System.Windows.Forms.Label();
            this.grpList2 = new DevExpress.XtraEditors.GroupControl();
            this.cboValue9 = new System.Windows.Forms.ComboBox();
            this.lblValue9 = new System.Windows.Forms.Label();
            this.lblKey9 = new System.Windows.Forms.Label();
            this.txtKey9 = new DevExpress.XtraEditors.TextEdit();
            this.grpText4 = new DevExpress.XtraEditors.GroupControl();
            this.txtValue10 = new DevExpress.XtraEditors.TextEdit();
            this.lblValue10 = new System.Windows.Forms.Label();
            this.lblKey10 = new System.Windows.Forms.Label();
            this.txtKey10 = new DevExpress.XtraEditors.TextEdit();
            this.grpImage = new DevExpress.XtraEditors.GroupControl();
            this.btnBrowseImage = new DevExpress.XtraEditors.SimpleButton();
            this.picValue11 = new System.Windows.Forms.PictureBox();
            this.picKey11 = new System.Windows.Forms.PictureBox();
            this.lblValue11 = new System.Windows.Forms.Label();
            this.lblKey11 = new System.Windows.Forms.Label();
            this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
            this.grpTranslation = new DevExpress.XtraEditors.GroupControl();
            this.lblInfo = new System.Windows.Forms.Label();
            this.ddlDump = new System.Windows.Forms.ComboBox();
            this.chkDump = new DevExpress.XtraEditors.CheckEdit();
            this.lblTranslations = new System.Windows.Forms.Label();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.grpSearch = new DevExpress.XtraEditors.GroupControl();
            this.grpOptions = new DevExpress.XtraEditors.GroupControl();
            this.chkOption3 = new DevExpress.XtraEditors.CheckEdit();
            this.chkOption2 = new DevExpress.XtraEditors.CheckEdit();
            this.chkOption1 = new DevExpress.XtraEditors.CheckEdit();
            this.grpFilter = new DevExpress.XtraEditors.GroupControl();
            this.chkFilter4 = new DevExpress.XtraEditors.CheckEdit();
            this.chkFilter3 = new DevExpress.XtraEditors.CheckEdit();
            this.chkFilter2 = new DevExpress.XtraEditors.CheckEdit();
            this.chkFilter1 = new DevExpress.XtraEditors.CheckEdit();
            this.rbFilter4 = new DevExpress.XtraEditors.CheckEdit();
            this.txtSearch = new DevExpress.XtraEditors.TextEdit();
            this.rbFilter3 = new DevExpress.XtraEditors.CheckEdit();
            this.rbFilter2 = new DevExpress.XtraEditors.CheckEdit();
            this.rbFilter1 = new DevExpress.XtraEditors.CheckEdit();
            this.grpControls = new DevExpress.XtraEditors.GroupControl();
            this.ppLoading = new DevExpress.XtraWaitForm.ProgressPanel();
            this.lueLanguage = new DevExpress.XtraEditors.LookUpEdit();
            this.dlgOpenImage = new System.Windows.Forms.OpenFileDialog();
            this.bgwLoader = new System.ComponentModel.BackgroundWorker();
            this.splitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.contextMenuStrip1.SuspendLayout();
            this.pnlValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpText1)).BeginInit();
            this.grpText1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKey1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpList1)).BeginInit();
            this.grpList1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpIcon)).BeginInit();
            this.grpIcon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picValue3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picKey3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpText2)).BeginInit();
            this.grpText2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKey4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpText3)).BeginInit();
            this.grpText3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKey5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpMemo1)).BeginInit();
            this.grpMemo1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memValue6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memKey6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpMemo2)).BeginInit();
            this.grpMemo2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memValue7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memKey7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpMemo3)).BeginInit();
            this.grpMemo3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memValue8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memKey8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpList2)).BeginInit();
            this.grpList2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtKey9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpText4)).BeginInit();
            this.grpText4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKey10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpImage)).BeginInit();
            this.grpImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picValue11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picKey11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpTranslation)).BeginInit();
            this.grpTranslation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDump.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSearch)).BeginInit();
            this.grpSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpOptions)).BeginInit();
            this.grpOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkOption3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOption2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOption1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFilter)).BeginInit();
            this.grpFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkFilter4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFilter3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFilter2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFilter1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbFilter4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbFilter3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbFilter2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbFilter1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpControls)).BeginInit();
            this.grpControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lueLanguage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLanguage
            // 
            this.lblLanguage.Location = new System.Drawing.Point(9, 10);
            this.lblLanguage.Margin = new System.Windows.Forms.Padding(0, 1, 0, 10);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(52, 21);
            this.lblLanguage.TabIndex = 0;
            this.lblLanguage.Text = "Language";
            this.lblLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tvTranslations
            // 
            this.tvTranslations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tvTranslations.ContextMenuStrip = this.contextMenuStrip1;
            this.tvTranslations.HideSelection = false;
            this.tvTranslations.ImageIndex = 0;
            this.tvTranslations.ImageList = this.imlIcons;
            this.tvTranslations.Location = new System.Drawing.Point(5, 24);
            this.tvTranslations.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.tvTranslations.Name = "tvTranslations";
            this.tvTranslations.ShowNodeToolTips = true;
            this.tvTranslations.SelectedImageIndex = 0;
            this.tvTranslations.Size = new System.Drawing.Size(406, 160);
            this.tvTranslations.TabIndex = 0;
            this.tvTranslations.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvTranslations_AfterSelect);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(124, 26);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.deleteToolStripMenuItem.Text = "Delete Row(s)";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // imlIcons
            // 
            this.imlIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlIcons.ImageStream")));
            this.imlIcons.TransparentColor = System.Drawing.Color.Empty;
            this.imlIcons.Images.SetKeyName(0, null);
            this.imlIcons.Images.SetKeyName(1, null);
            this.imlIcons.Images.SetKeyName(2, null);
            this.imlIcons.Images.SetKeyName(3, null);
            this.imlIcons.Images.SetKeyName(4, null);
            this.imlIcons.Images.SetKeyName(5, null);
            this.imlIcons.Images.SetKeyName(6, null);
            this.imlIcons.Images.SetKeyName(7, null);
            this.imlIcons.Images.SetKeyName(8, null);
            this.imlIcons.Images.SetKeyName(9, null);
            this.imlIcons.Images.SetKeyName(10, null);
            this.imlIcons.Images.SetKeyName(11, null);
            this.imlIcons.Images.SetKeyName(12, null);
            this.imlIcons.Images.SetKeyName(13, null);
            this.imlIcons.Images.SetKeyName(14, null);
            this.imlIcons.Images.SetKeyName(15, null);
            this.imlIcons.Images.SetKeyName(16, null);
            this.imlIcons.Images.SetKeyName(17, null);
            this.imlIcons.Images.SetKeyName(18, null);
            this.imlIcons.Images.SetKeyName(19, null);
            this.imlIcons.Images.SetKeyName(20, null);
            // 
            // btnApplyTrans
            // 
            this.btnApplyTrans.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplyTrans.Location = new System.Drawing.Point(265, 24);
            this.btnApplyTrans.Name = "btnApplyTrans";
            this.btnApplyTrans.Size = new System.Drawing.Size(136, 23);
            this.btnApplyTrans.TabIndex = 2;
            this.btnApplyTrans.Text = "Apply Translations...";
            this.btnApplyTrans.Click += new System.EventHandler(this.btnApplyTrans_Click);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(106, 24);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(95, 23);
            this.btnReset.TabIndex = 1;
            this.btnReset.Text = "Reset";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(5, 24);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(95, 23);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // pnlValues
            // 
            this.pnlValues.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlValues.AutoScroll = true;
            this.pnlValues.Controls.Add(this.grpText1);
            this.pnlValues.Controls.Add(this.grpList1);
            this.pnlValues.Controls.Add(this.grpIcon);
            this.pnlValues.Controls.Add(this.grpText2);
            this.pnlValues.Controls.Add(this.grpText3);
            this.pnlValues.Controls.Add(this.grpMemo1);
            this.pnlValues.Controls.Add(this.grpMemo2);
            this.pnlValues.Controls.Add(this.grpMemo3);
            this.pnlValues.Controls.Add(this.grpList2);
            this.pnlValues.Controls.Add(this.grpText4);
            this.pnlValues.Controls.Add(this.grpImage);
            this.pnlValues.Location = new System.Drawing.Point(2, 69);
            this.pnlValues.Margin = new System.Windows.Forms.Padding(0);
            this.pnlValues.Name = "pnlValues";
            this.pnlValues.Size = new System.Drawing.Size(357, 385);
            this.pnlValues.TabIndex = 4;
            this.pnlValues.Resize += new System.EventHandler(this.pnlValues_Resize);
            // 
            // grpText1
            // 
            this.grpText1.Controls.Add(this.txtValue1);
            this.grpText1.Controls.Add(this.lblValue1);
            this.grpText1.Controls.Add(this.lblKey1);
            this.grpText1.Controls.Add(this.txtKey1);
            this.grpText1.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpText1.Location = new System.Drawing.Point(3, 3);
            this.grpText1.Name = "grpText1";
            this.grpText1.Size = new System.Drawing.Size(330, 70);
            this.grpText1.TabIndex = 0;
            this.grpText1.Text = "Text";
            this.grpText1.Visible = false;
            // 
            // txtValue1
            // 
            this.txtValue1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValue1.Location = new System.Drawing.Point(85, 46);
            this.txtValue1.Name = "txtValue1";
            this.txtValue1.Size = new System.Drawing.Size(241, 20);
            this.txtValue1.TabIndex = 3;
            this.txtValue1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValue_KeyPress);
            // 
            // lblValue1
            // 
            this.lblValue1.Location = new System.Drawing.Point(2, 45);
            this.lblValue1.Margin = new System.Windows.Forms.Padding(0);
            this.lblValue1.Name = "lblValue1";
            this.lblValue1.Size = new System.Drawing.Size(80, 20);
            this.lblValue1.TabIndex = 2;
            this.lblValue1.Text = "Translation";
            this.lblValue1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKey1
            // 
            this.lblKey1.Location = new System.Drawing.Point(2, 22);
            this.lblKey1.Margin = new System.Windows.Forms.Padding(0);
            this.lblKey1.Name = "lblKey1";
            this.lblKey1.Size = new System.Drawing.Size(80, 20);
            this.lblKey1.TabIndex = 0;
            this.lblKey1.Text = "String";
            this.lblKey1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtKey1
            // 
            this.txtKey1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKey1.Location = new System.Drawing.Point(85, 23);
            this.txtKey1.Name = "txtKey1";
            this.txtKey1.Properties.ReadOnly = true;
            this.txtKey1.Size = new System.Drawing.Size(241, 20);
            this.txtKey1.TabIndex = 1;
            // 
            // grpList1
            // 
            this.grpList1.Controls.Add(this.cboValue2);
            this.grpList1.Controls.Add(this.txtKey2);
            this.grpList1.Controls.Add(this.lblValue2);
            this.grpList1.Controls.Add(this.lblKey2);
            this.grpList1.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpList1.Location = new System.Drawing.Point(3, 79);
            this.grpList1.Name = "grpList1";
            this.grpList1.Size = new System.Drawing.Size(330, 74);
            this.grpList1.TabIndex = 1;
            this.grpList1.Text = "List";
            this.grpList1.Visible = false;
            // 
            // cboValue2
            // 
            this.cboValue2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cboValue2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboValue2.FormattingEnabled = true;
            this.cboValue2.Items.AddRange(new object[] {
            "Item 1",
            "Item 2",
            "Item 3"});
            this.cboValue2.Location = new System.Drawing.Point(85, 48);
            this.cboValue2.Margin = new System.Windows.Forms.Padding(0);
            this.cboValue2.Name = "cboValue2";
            this.cboValue2.Size = new System.Drawing.Size(241, 21);
            this.cboValue2.TabIndex = 3;
            // 
            // txtKey2
            // 
            this.txtKey2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKey2.Location = new System.Drawing.Point(85, 24);
            this.txtKey2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txtKey2.Name = "txtKey2";
            this.txtKey2.ReadOnly = true;
            this.txtKey2.Size = new System.Drawing.Size(240, 21);
            this.txtKey2.TabIndex = 1;
            this.txtKey2.TabStop = false;
            // 
            // lblValue2
            // 
            this.lblValue2.Location = new System.Drawing.Point(3, 48);
            this.lblValue2.Margin = new System.Windows.Forms.Padding(0);
            this.lblValue2.Name = "lblValue2";
            this.lblValue2.Size = new System.Drawing.Size(80, 20);
            this.lblValue2.TabIndex = 2;
            this.lblValue2.Text = "Translation";
            this.lblValue2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKey2
            // 
            this.lblKey2.Location = new System.Drawing.Point(2, 24);
            this.lblKey2.Margin = new System.Windows.Forms.Padding(0);
            this.lblKey2.Name = "lblKey2";
            this.lblKey2.Size = new System.Drawing.Size(80, 20);
            this.lblKey2.TabIndex = 0;
            this.lblKey2.Text = "String";
            this.lblKey2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpIcon
            // 
            this.grpIcon.Controls.Add(this.btnBrowseIcon);
            this.grpIcon.Controls.Add(this.picValue3);
            this.grpIcon.Controls.Add(this.picKey3);
            this.grpIcon.Controls.Add(this.lblValue3);
            this.grpIcon.Controls.Add(this.lblKey3);
            this.grpIcon.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpIcon.Location = new System.Drawing.Point(3, 159);
            this.grpIcon.Name = "grpIcon";
            this.grpIcon.Size = new System.Drawing.Size(330, 72);
            this.grpIcon.TabIndex = 1;
            this.grpIcon.Text = "Icon";
            this.grpIcon.Visible = false;
            // 
            // btnBrowseIcon
            // 
            this.btnBrowseIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseIcon.Location = new System.Drawing.Point(243, 48);
            this.btnBrowseIcon.Name = "btnBrowseIcon";
            this.btnBrowseIcon.Size = new System.Drawing.Size(83, 20);
            this.btnBrowseIcon.TabIndex = 2;
            this.btnBrowseIcon.Text = "Browse...";
            this.btnBrowseIcon.Click += new System.EventHandler(this.btnBrowseIcon_Click);
            // 
            // picValue3
            // 
            this.picValue3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.picValue3.Location = new System.Drawing.Point(85, 48);
            this.picValue3.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.picValue3.Name = "picValue3";
            this.picValue3.Size = new System.Drawing.Size(155, 20);
            this.picValue3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picValue3.TabIndex = 9;
            this.picValue3.TabStop = false;
            // 
            // picKey3
            // 
            this.picKey3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.picKey3.Location = new System.Drawing.Point(85, 23);
            this.picKey3.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.picKey3.Name = "picKey3";
            this.picKey3.Size = new System.Drawing.Size(155, 21);
            this.picKey3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picKey3.TabIndex = 8;
            this.picKey3.TabStop = false;
            // 
            // lblValue3
            // 
            this.lblValue3.Location = new System.Drawing.Point(2, 48);
            this.lblValue3.Margin = new System.Windows.Forms.Padding(0);
            this.lblValue3.Name = "lblValue3";
            this.lblValue3.Size = new System.Drawing.Size(80, 20);
            this.lblValue3.TabIndex = 1;
            this.lblValue3.Text = "Translation";
            this.lblValue3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKey3
            // 
            this.lblKey3.Location = new System.Drawing.Point(2, 24);
            this.lblKey3.Margin = new System.Windows.Forms.Padding(0);
            this.lblKey3.Name = "lblKey3";
            this.lblKey3.Size = new System.Drawing.Size(80, 20);
            this.lblKey3.TabIndex = 0;
            this.lblKey3.Text = "String";
            this.lblKey3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpText2
            // 
            this.grpText2.Controls.Add(this.txtValue4);
            this.grpText2.Controls.Add(this.txtKey4);
            this.grpText2.Controls.Add(this.lblValue4);
            this.grpText2.Controls.Add(this.lblKey4);
            this.grpText2.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpText2.Location = new System.Drawing.Point(3, 237);
            this.grpText2.Name = "grpText2";
            this.grpText2.Size = new System.Drawing.Size(330, 71);
            this.grpText2.TabIndex = 3;
            this.grpText2.Text = "Short Text";
            this.grpText2.Visible = false;
            // 
            // txtValue4
            // 
            this.txtValue4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValue4.Location = new System.Drawing.Point(85, 47);
            this.txtValue4.Name = "txtValue4";
            this.txtValue4.Size = new System.Drawing.Size(241, 20);
            this.txtValue4.TabIndex = 3;
            this.txtValue4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValue_KeyPress);
            // 
            // txtKey4
            // 
            this.txtKey4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKey4.Location = new System.Drawing.Point(85, 24);
            this.txtKey4.Name = "txtKey4";
            this.txtKey4.Properties.ReadOnly = true;
            this.txtKey4.Size = new System.Drawing.Size(241, 20);
            this.txtKey4.TabIndex = 1;
            // 
            // lblValue4
            // 
            this.lblValue4.Location = new System.Drawing.Point(2, 44);
            this.lblValue4.Margin = new System.Windows.Forms.Padding(0);
            this.lblValue4.Name = "lblValue4";
            this.lblValue4.Size = new System.Drawing.Size(80, 20);
            this.lblValue4.TabIndex = 2;
            this.lblValue4.Text = "Translation";
            this.lblValue4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKey4
            // 
            this.lblKey4.Location = new System.Drawing.Point(2, 24);
            this.lblKey4.Margin = new System.Windows.Forms.Padding(0);
            this.lblKey4.Name = "lblKey4";
            this.lblKey4.Size = new System.Drawing.Size(80, 20);
            this.lblKey4.TabIndex = 0;
            this.lblKey4.Text = "String";
            this.lblKey4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpText3
            // 
            this.grpText3.Controls.Add(this.txtValue5);
            this.grpText3.Controls.Add(this.txtKey5);
            this.grpText3.Controls.Add(this.lblValue5);
            this.grpText3.Controls.Add(this.lblKey5);
            this.grpText3.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpText3.Location = new System.Drawing.Point(3, 314);
            this.grpText3.Name = "grpText3";
            this.grpText3.Size = new System.Drawing.Size(330, 70);
            this.grpText3.TabIndex = 4;
            this.grpText3.Text = "Label";
            this.grpText3.Visible = false;
            // 
            // txtValue5
            // 
            this.txtValue5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValue5.Location = new System.Drawing.Point(84, 46);
            this.txtValue5.Name = "txtValue5";
            this.txtValue5.Size = new System.Drawing.Size(242, 20);
            this.txtValue5.TabIndex = 3;
            this.txtValue5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValue_KeyPress);
            // 
            // txtKey5
            // 
            this.txtKey5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKey5.Location = new System.Drawing.Point(84, 23);
            this.txtKey5.Name = "txtKey5";
            this.txtKey5.Properties.ReadOnly = true;
            this.txtKey5.Size = new System.Drawing.Size(242, 20);
            this.txtKey5.TabIndex = 1;
            // 
            // lblValue5
            // 
            this.lblValue5.Location = new System.Drawing.Point(2, 43);
            this.lblValue5.Margin = new System.Windows.Forms.Padding(0);
            this.lblValue5.Name = "lblValue5";
            this.lblValue5.Size = new System.Drawing.Size(80, 20);
            this.lblValue5.TabIndex = 2;
            this.lblValue5.Text = "Translation";
            this.lblValue5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKey5
            // 
            this.lblKey5.Location = new System.Drawing.Point(2, 23);
            this.lblKey5.Margin = new System.Windows.Forms.Padding(0);
            this.lblKey5.Name = "lblKey5";
            this.lblKey5.Size = new System.Drawing.Size(80, 20);
            this.lblKey5.TabIndex = 0;
            this.lblKey5.Text = "String";
            this.lblKey5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpMemo1
            // 
            this.grpMemo1.Controls.Add(this.memValue6);
            this.grpMemo1.Controls.Add(this.memKey6);
            this.grpMemo1.Controls.Add(this.lblValue6);
            this.grpMemo1.Controls.Add(this.lblKey6);
            this.grpMemo1.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpMemo1.Location = new System.Drawing.Point(3, 390);
            this.grpMemo1.Name = "grpMemo1";
            this.grpMemo1.Size = new System.Drawing.Size(330, 141);
            this.grpMemo1.TabIndex = 5;
            this.grpMemo1.Text = "Multiline Text";
            this.grpMemo1.Visible = false;
            // 
            // memValue6
            // 
            this.memValue6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.memValue6.Location = new System.Drawing.Point(85, 82);
            this.memValue6.Name = "memValue6";
            this.memValue6.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.memValue6.Properties.WordWrap = false;
            this.memValue6.Size = new System.Drawing.Size(241, 56);
            this.memValue6.TabIndex = 3;
            this.memValue6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValue_KeyPress);
            // 
            // memKey6
            // 
            this.memKey6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.memKey6.Location = new System.Drawing.Point(85, 24);
            this.memKey6.Name = "memKey6";
            this.memKey6.Properties.ReadOnly = true;
            this.memKey6.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.memKey6.Properties.WordWrap = false;
            this.memKey6.Size = new System.Drawing.Size(241, 56);
            this.memKey6.TabIndex = 1;
            // 
            // lblValue6
            // 
            this.lblValue6.Location = new System.Drawing.Point(2, 81);
            this.lblValue6.Margin = new System.Windows.Forms.Padding(0);
            this.lblValue6.Name = "lblValue6";
            this.lblValue6.Size = new System.Drawing.Size(80, 20);
            this.lblValue6.TabIndex = 2;
            this.lblValue6.Text = "Translation";
            this.lblValue6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKey6
            // 
            this.lblKey6.Location = new System.Drawing.Point(2, 21);
            this.lblKey6.Margin = new System.Windows.Forms.Padding(0);
            this.lblKey6.Name = "lblKey6";
            this.lblKey6.Size = new System.Drawing.Size(80, 20);
            this.lblKey6.TabIndex = 0;
            this.lblKey6.Text = "String";
            this.lblKey6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpMemo2
            // 
            this.grpMemo2.Controls.Add(this.memValue7);
            this.grpMemo2.Controls.Add(this.memKey7);
            this.grpMemo2.Controls.Add(this.lblValue7);
            this.grpMemo2.Controls.Add(this.lblKey7);
            this.grpMemo2.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpMemo2.Location = new System.Drawing.Point(3, 537);
            this.grpMemo2.Name = "grpMemo2";
            this.grpMemo2.Size = new System.Drawing.Size(330, 242);
            this.grpMemo2.TabIndex = 6;
            this.grpMemo2.Text = "Long Text";
            this.grpMemo2.Visible = false;
            // 
            // memValue7
            // 
            this.memValue7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.memValue7.Location = new System.Drawing.Point(85, 131);
            this.memValue7.Name = "memValue7";
            this.memValue7.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.memValue7.Properties.WordWrap = false;
            this.memValue7.Size = new System.Drawing.Size(241, 106);
            this.memValue7.TabIndex = 3;
            this.memValue7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValue_KeyPress);
            // 
            // memKey7
            // 
            this.memKey7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.memKey7.Location = new System.Drawing.Point(85, 24);
            this.memKey7.Name = "memKey7";
            this.memKey7.Properties.ReadOnly = true;
            this.memKey7.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.memKey7.Properties.WordWrap = false;
            this.memKey7.Size = new System.Drawing.Size(241, 106);
            this.memKey7.TabIndex = 1;
            // 
            // lblValue7
            // 
            this.lblValue7.Location = new System.Drawing.Point(1, 130);
            this.lblValue7.Margin = new System.Windows.Forms.Padding(0);
            this.lblValue7.Name = "lblValue7";
            this.lblValue7.Size = new System.Drawing.Size(80, 20);
            this.lblValue7.TabIndex = 2;
            this.lblValue7.Text = "Translation";
            this.lblValue7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKey7
            // 
            this.lblKey7.Location = new System.Drawing.Point(2, 23);
            this.lblKey7.Margin = new System.Windows.Forms.Padding(0);
            this.lblKey7.Name = "lblKey7";
            this.lblKey7.Size = new System.Drawing.Size(80, 20);
            this.lblKey7.TabIndex = 0;
            this.lblKey7.Text = "String";
            this.lblKey7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpMemo3
            // 
            this.grpMemo3.Controls.Add(this.memValue8);
            this.grpMemo3.Controls.Add(this.memKey8);
            this.grpMemo3.Controls.Add(this.lblValue8);
            this.grpMemo3.Controls.Add(this.lblKey8);
            this.grpMemo3.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpMemo3.Location = new System.Drawing.Point(3, 785);
            this.grpMemo3.Name = "grpMemo3";
            this.grpMemo3.Size = new System.Drawing.Size(330, 143);
            this.grpMemo3.TabIndex = 7;
            this.grpMemo3.Text = "Note";
            this.grpMemo3.Visible = false;
            // 
            // memValue8
            // 
            this.memValue8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.memValue8.Location = new System.Drawing.Point(85, 82);
            this.memValue8.Name = "memValue8";
            this.memValue8.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.memValue8.Properties.WordWrap = false;
            this.memValue8.Size = new System.Drawing.Size(241, 56);
            this.memValue8.TabIndex = 3;
            this.memValue8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValue_KeyPress);
            // 
            // memKey8
            // 
            this.memKey8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.memKey8.Location = new System.Drawing.Point(85, 24);
            this.memKey8.Name = "memKey8";
            this.memKey8.Properties.ReadOnly = true;
            this.memKey8.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.memKey8.Properties.WordWrap = false;
            this.memKey8.Size = new System.Drawing.Size(241, 56);
            this.memKey8.TabIndex = 1;
            // 
            // lblValue8
            // 
            this.lblValue8.Location = new System.Drawing.Point(2, 81);
            this.lblValue8.Margin = new System.Windows.Forms.Padding(0);
            this.lblValue8.Name = "lblValue8";
            this.lblValue8.Size = new System.Drawing.Size(80, 20);
            this.lblValue8.TabIndex = 2;
            this.lblValue8.Text = "Translation";
            this.lblValue8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKey8
            // 
            this.lblKey8.Location = new System.Drawing.Point(2, 21);
            this.lblKey8.Margin = new System.Windows.Forms.Padding(0);
            this.lblKey8.Name = "lblKey8";
            this.lblKey8.Size = new System.Drawing.Size(80, 20);
            this.lblKey8.TabIndex = 0;
            this.lblKey8.Text = "String";
            this.lblKey8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpList2
            // 
            this.grpList2.Controls.Add(this.cboValue9);
            this.grpList2.Controls.Add(this.lblValue9);
            this.grpList2.Controls.Add(this.lblKey9);
            this.grpList2.Controls.Add(this.txtKey9);
            this.grpList2.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpList2.Location = new System.Drawing.Point(3, 934);
            this.grpList2.Name = "grpList2";
            this.grpList2.Size = new System.Drawing.Size(330, 71);
            this.grpList2.TabIndex = 14;
            this.grpList2.Text = "Choice";
            this.grpList2.Visible = false;
            // 
            // cboValue9
            // 
            this.cboValue9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cboValue9.FormattingEnabled = true;
            this.cboValue9.Location = new System.Drawing.Point(85, 46);
            this.cboValue9.Margin = new System.Windows.Forms.Padding(0);
            this.cboValue9.MaxDropDownItems = 16;
            this.cboValue9.Name = "cboValue9";
            this.cboValue9.Size = new System.Drawing.Size(242, 21);
            this.cboValue9.TabIndex = 3;
            // 
            // lblValue9
            // 
            this.lblValue9.Location = new System.Drawing.Point(2, 46);
            this.lblValue9.Margin = new System.Windows.Forms.Padding(0);
            this.lblValue9.Name = "lblValue9";
            this.lblValue9.Size = new System.Drawing.Size(80, 20);
            this.lblValue9.TabIndex = 2;
            this.lblValue9.Text = "Translation";
            this.lblValue9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKey9
            // 
            this.lblKey9.Location = new System.Drawing.Point(2, 26);
            this.lblKey9.Margin = new System.Windows.Forms.Padding(0);
            this.lblKey9.Name = "lblKey9";
            this.lblKey9.Size = new System.Drawing.Size(80, 20);
            this.lblKey9.TabIndex = 0;
            this.lblKey9.Text = "String";
            this.lblKey9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtKey9
            // 
            this.txtKey9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKey9.Location = new System.Drawing.Point(85, 23);
            this.txtKey9.Name = "txtKey9";
            this.txtKey9.Properties.ReadOnly = true;
            this.txtKey9.Size = new System.Drawing.Size(242, 20);
            this.txtKey9.TabIndex = 1;
            // 
            // grpText4
            // 
            this.grpText4.Controls.Add(this.txtValue10);
            this.grpText4.Controls.Add(this.lblValue10);
            this.grpText4.Controls.Add(this.lblKey10);
            this.grpText4.Controls.Add(this.txtKey10);
            this.grpText4.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpText4.Location = new System.Drawing.Point(3, 1011);
            this.grpText4.Name = "grpText4";
            this.grpText4.Size = new System.Drawing.Size(330, 70);
            this.grpText4.TabIndex = 15;
            this.grpText4.Text = "Format";
            this.grpText4.Visible = false;
            // 
            // txtValue10
            // 
            this.txtValue10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValue10.Location = new System.Drawing.Point(85, 46);
            this.txtValue10.Name = "txtValue10";
            this.txtValue10.Size = new System.Drawing.Size(241, 20);
            this.txtValue10.TabIndex = 3;
            this.txtValue10.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValue_KeyPress);
            // 
            // lblValue10
            // 
            this.lblValue10.Location = new System.Drawing.Point(2, 45);
            this.lblValue10.Margin = new System.Windows.Forms.Padding(0);
            this.lblValue10.Name = "lblValue10";
            this.lblValue10.Size = new System.Drawing.Size(80, 20);
            this.lblValue10.TabIndex = 2;
            this.lblValue10.Text = "Translation";
            this.lblValue10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKey10
            // 
            this.lblKey10.Location = new System.Drawing.Point(2, 22);
            this.lblKey10.Margin = new System.Windows.Forms.Padding(0);
            this.lblKey10.Name = "lblKey10";
            this.lblKey10.Size = new System.Drawing.Size(80, 20);
            this.lblKey10.TabIndex = 0;
            this.lblKey10.Text = "String";
            this.lblKey10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtKey10
            // 
            this.txtKey10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKey10.Location = new System.Drawing.Point(85, 23);
            this.txtKey10.Name = "txtKey10";
            this.txtKey10.Properties.ReadOnly = true;
            this.txtKey10.Size = new System.Drawing.Size(241, 20);
            this.txtKey10.TabIndex = 1;
            // 
            // grpImage
            // 
            this.grpImage.Controls.Add(this.btnBrowseImage);
            this.grpImage.Controls.Add(this.picValue11);
            this.grpImage.Controls.Add(this.picKey11);
            this.grpImage.Controls.Add(this.lblValue11);
            this.grpImage.Controls.Add(this.lblKey11);
            this.grpImage.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpImage.Location = new System.Drawing.Point(3, 1087);
            this.grpImage.Name = "grpImage";
            this.grpImage.Size = new System.Drawing.Size(330, 143);
            this.grpImage.TabIndex = 16;
            this.grpImage.Text = "Image";
            this.grpImage.Visible = false;
            // 
            // btnBrowseImage
            // 
            this.btnBrowseImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseImage.Location = new System.Drawing.Point(242, 119);
            this.btnBrowseImage.Name = "btnBrowseImage";
            this.btnBrowseImage.Size = new System.Drawing.Size(83, 20);
            this.btnBrowseImage.TabIndex = 2;
            this.btnBrowseImage.Text = "Browse...";
            this.btnBrowseImage.Click += new System.EventHandler(this.btnBrowseImage_Click);
            // 
            // picValue11
            // 
            this.picValue11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.picValue11.Location = new System.Drawing.Point(84, 83);
            this.picValue11.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.picValue11.Name = "picValue11";
            this.picValue11.Size = new System.Drawing.Size(155, 56);
            this.picValue11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picValue11.TabIndex = 9;
            this.picValue11.TabStop = false;
            // 
            // picKey11
            // 
            this.picKey11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.picKey11.Location = new System.Drawing.Point(84, 24);
            this.picKey11.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.picKey11.Name = "picKey11";
            this.picKey11.Size = new System.Drawing.Size(155, 56);
            this.picKey11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picKey11.TabIndex = 8;
            this.picKey11.TabStop = false;
            // 
            // lblValue11
            // 
            this.lblValue11.Location = new System.Drawing.Point(2, 83);
            this.lblValue11.Margin = new System.Windows.Forms.Padding(0);
            this.lblValue11.Name = "lblValue11";
            this.lblValue11.Size = new System.Drawing.Size(80, 20);
            this.lblValue11.TabIndex = 1;
            this.lblValue11.Text = "Translation";
            this.lblValue11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKey11
            // 
            this.lblKey11.Location = new System.Drawing.Point(2, 24);
            this.lblKey11.Margin = new System.Windows.Forms.Padding(0);
            this.lblKey11.Name = "lblKey11";
            this.lblKey11.Size = new System.Drawing.Size(80, 20);
            this.lblKey11.TabIndex = 0;
            this.lblKey11.Text = "String";
            this.lblKey11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dlgOpenFile
            // 
            this.dlgOpenFile.RestoreDirectory = true;
            // 
            // grpTranslation
            // 
            this.grpTranslation.Controls.Add(this.lblInfo);
            this.grpTranslation.Controls.Add(this.pnlValues);
            this.grpTranslation.Controls.Add(this.ddlDump);
            this.grpTranslation.Controls.Add(this.chkDump);
            this.grpTranslation.Controls.Add(this.lblTranslations);
            this.grpTranslation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpTranslation.Location = new System.Drawing.Point(0, 0);
            this.grpTranslation.Name = "grpTranslation";
            this.grpTranslation.Size = new System.Drawing.Size(360, 457);
            this.grpTranslation.TabIndex = 5;
            this.grpTranslation.Text = "Translation";
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(163, 21);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(190, 20);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ddlDump
            // 
            this.ddlDump.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ddlDump.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlDump.Enabled = false;
            this.ddlDump.FormattingEnabled = true;
            this.ddlDump.Location = new System.Drawing.Point(190, 42);
            this.ddlDump.Margin = new System.Windows.Forms.Padding(0);
            this.ddlDump.MaxDropDownItems = 16;
            this.ddlDump.Name = "ddlDump";
            this.ddlDump.Size = new System.Drawing.Size(149, 21);
            this.ddlDump.TabIndex = 3;
            this.ddlDump.SelectedIndexChanged += new System.EventHandler(this.ddlDump_SelectedIndexChanged);
            // 
            // chkDump
            // 
            this.chkDump.Location = new System.Drawing.Point(2, 44);
            this.chkDump.Name = "chkDump";
            this.chkDump.Properties.Caption = "Dump";
            this.chkDump.Size = new System.Drawing.Size(184, 19);
            this.chkDump.TabIndex = 2;
            this.chkDump.CheckedChanged += new System.EventHandler(this.chkDump_CheckedChanged);
            // 
            // lblTranslations
            // 
            this.lblTranslations.Location = new System.Drawing.Point(5, 25);
            this.lblTranslations.Margin = new System.Windows.Forms.Padding(0);
            this.lblTranslations.Name = "lblTranslations";
            this.lblTranslations.Size = new System.Drawing.Size(112, 13);
            this.lblTranslations.TabIndex = 0;
            this.lblTranslations.Text = "String Translations";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(626, 10);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 21);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(712, 10);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(81, 21);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // grpSearch
            // 
            this.grpSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSearch.Controls.Add(this.grpOptions);
            this.grpSearch.Controls.Add(this.grpFilter);
            this.grpSearch.Controls.Add(this.rbFilter4);
            this.grpSearch.Controls.Add(this.txtSearch);
            this.grpSearch.Controls.Add(this.rbFilter3);
            this.grpSearch.Controls.Add(this.rbFilter2);
            this.grpSearch.Controls.Add(this.rbFilter1);
            this.grpSearch.Controls.Add(this.btnApplyTrans);
            this.grpSearch.Controls.Add(this.btnReset);
            this.grpSearch.Controls.Add(this.btnSearch);
            this.grpSearch.Location = new System.Drawing.Point(5, 189);
            this.grpSearch.Name = "grpSearch";
            this.grpSearch.Size = new System.Drawing.Size(406, 263);
            this.grpSearch.TabIndex = 1;
            this.grpSearch.Text = "Search";
            // 
            // grpOptions
            // 
            this.grpOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpOptions.Controls.Add(this.chkOption3);
            this.grpOptions.Controls.Add(this.chkOption2);
            this.grpOptions.Controls.Add(this.chkOption1);
            this.grpOptions.Location = new System.Drawing.Point(213, 146);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(190, 113);
            this.grpOptions.TabIndex = 9;
            this.grpOptions.Text = "Options";
            // 
            // chkOption3
            // 
            this.chkOption3.Location = new System.Drawing.Point(7, 68);
            this.chkOption3.Name = "chkOption3";
            this.chkOption3.Properties.AutoWidth = true;
            this.chkOption3.Properties.Caption = "Option 3";
            this.chkOption3.Size = new System.Drawing.Size(141, 19);
            this.chkOption3.TabIndex = 2;
            // 
            // chkOption2
            // 
            this.chkOption2.Location = new System.Drawing.Point(7, 46);
            this.chkOption2.Name = "chkOption2";
            this.chkOption2.Properties.AutoWidth = true;
            this.chkOption2.Properties.Caption = "Option 2";
            this.chkOption2.Size = new System.Drawing.Size(109, 19);
            this.chkOption2.TabIndex = 1;
            // 
            // chkOption1
            // 
            this.chkOption1.Location = new System.Drawing.Point(7, 24);
            this.chkOption1.Name = "chkOption1";
            this.chkOption1.Properties.AutoWidth = true;
            this.chkOption1.Properties.Caption = "Option 1";
            this.chkOption1.Size = new System.Drawing.Size(76, 19);
            this.chkOption1.TabIndex = 0;
            // 
            // grpFilter
            // 
            this.grpFilter.Controls.Add(this.chkFilter4);
            this.grpFilter.Controls.Add(this.chkFilter3);
            this.grpFilter.Controls.Add(this.chkFilter2);
            this.grpFilter.Controls.Add(this.chkFilter1);
            this.grpFilter.Location = new System.Drawing.Point(7, 146);
            this.grpFilter.Name = "grpFilter";
            this.grpFilter.Size = new System.Drawing.Size(200, 113);
            this.grpFilter.TabIndex = 8;
            this.grpFilter.Text = "Filter";
            // 
            // chkFilter4
            // 
            this.chkFilter4.Location = new System.Drawing.Point(7, 88);
            this.chkFilter4.Name = "chkFilter4";
            this.chkFilter4.Properties.AutoWidth = true;
            this.chkFilter4.Properties.Caption = "Filter 4";
            this.chkFilter4.Size = new System.Drawing.Size(98, 19);
            this.chkFilter4.TabIndex = 3;
            this.chkFilter4.CheckedChanged += new System.EventHandler(this.filter_Changed);
            // 
            // chkFilter3
            // 
            this.chkFilter3.Location = new System.Drawing.Point(7, 66);
            this.chkFilter3.Name = "chkFilter3";
            this.chkFilter3.Properties.AutoWidth = true;
            this.chkFilter3.Properties.Caption = "Filter 3";
            this.chkFilter3.Size = new System.Drawing.Size(81, 19);
            this.chkFilter3.TabIndex = 2;
            this.chkFilter3.CheckedChanged += new System.EventHandler(this.filter_Changed);
            // 
            // chkFilter2
            // 
            this.chkFilter2.Location = new System.Drawing.Point(7, 44);
            this.chkFilter2.Name = "chkFilter2";
            this.chkFilter2.Properties.AutoWidth = true;
            this.chkFilter2.Properties.Caption = "Filter 2";
            this.chkFilter2.Size = new System.Drawing.Size(94, 19);
            this.chkFilter2.TabIndex = 1;
            this.chkFilter2.CheckedChanged += new System.EventHandler(this.filter_Changed);
            // 
            // chkFilter1
            // 
            this.chkFilter1.Location = new System.Drawing.Point(7, 22);
            this.chkFilter1.Name = "chkFilter1";
            this.chkFilter1.Properties.AutoWidth = true;
            this.chkFilter1.Properties.Caption = "Filter 1";
            this.chkFilter1.Size = new System.Drawing.Size(81, 19);
            this.chkFilter1.TabIndex = 0;
            this.chkFilter1.CheckedChanged += new System.EventHandler(this.filter_Changed);
            // 
            // rbFilter4
            // 
            this.rbFilter4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rbFilter4.Location = new System.Drawing.Point(5, 121);
            this.rbFilter4.Name = "rbFilter4";
            this.rbFilter4.Properties.Caption = "Modified";
            this.rbFilter4.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbFilter4.Properties.RadioGroupIndex = 33;
            this.rbFilter4.Size = new System.Drawing.Size(397, 19);
            this.rbFilter4.TabIndex = 7;
            this.rbFilter4.TabStop = false;
            this.rbFilter4.Tag = "3";
            this.rbFilter4.CheckedChanged += new System.EventHandler(this.filterMode_CheckedChanged);
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearch.Enabled = false;
            this.txtSearch.Location = new System.Drawing.Point(70, 99);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(331, 20);
            this.txtSearch.TabIndex = 6;
            this.txtSearch.EditValueChanged += new System.EventHandler(this.filter_Changed);
            this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
            // 
            // rbFilter3
            // 
            this.rbFilter3.Location = new System.Drawing.Point(5, 99);
            this.rbFilter3.Name = "rbFilter3";
            this.rbFilter3.Properties.Caption = "Text:";
            this.rbFilter3.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbFilter3.Properties.RadioGroupIndex = 33;
            this.rbFilter3.Size = new System.Drawing.Size(60, 19);
            this.rbFilter3.TabIndex = 5;
            this.rbFilter3.TabStop = false;
            this.rbFilter3.Tag = "2";
            this.rbFilter3.CheckedChanged += new System.EventHandler(this.filterMode_CheckedChanged);
            // 
            // rbFilter2
            // 
            this.rbFilter2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rbFilter2.Location = new System.Drawing.Point(5, 77);
            this.rbFilter2.Name = "rbFilter2";
            this.rbFilter2.Properties.Caption = "Untranslated";
            this.rbFilter2.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbFilter2.Properties.RadioGroupIndex = 33;
            this.rbFilter2.Size = new System.Drawing.Size(397, 19);
            this.rbFilter2.TabIndex = 4;
            this.rbFilter2.TabStop = false;
            this.rbFilter2.Tag = "1";
            this.rbFilter2.CheckedChanged += new System.EventHandler(this.filterMode_CheckedChanged);
            // 
            // rbFilter1
            // 
            this.rbFilter1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rbFilter1.EditValue = true;
            this.rbFilter1.Location = new System.Drawing.Point(5, 55);
            this.rbFilter1.Name = "rbFilter1";
            this.rbFilter1.Properties.Caption = "All";
            this.rbFilter1.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbFilter1.Properties.RadioGroupIndex = 33;
            this.rbFilter1.Size = new System.Drawing.Size(396, 19);
            this.rbFilter1.TabIndex = 3;
            this.rbFilter1.Tag = "0";
            this.rbFilter1.CheckedChanged += new System.EventHandler(this.filterMode_CheckedChanged);
            // 
            // grpControls
            // 
            this.grpControls.Controls.Add(this.ppLoading);
            this.grpControls.Controls.Add(this.grpSearch);
            this.grpControls.Controls.Add(this.tvTranslations);
            this.grpControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpControls.Location = new System.Drawing.Point(0, 0);
            this.grpControls.Name = "grpControls";
            this.grpControls.Size = new System.Drawing.Size(416, 457);
            this.grpControls.TabIndex = 4;
            this.grpControls.Text = "Translation Rules";
            // 
            // ppLoading
            // 
            this.ppLoading.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ppLoading.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ppLoading.Appearance.Options.UseBackColor = true;
            this.ppLoading.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F);
            this.ppLoading.AppearanceCaption.Options.UseFont = true;
            this.ppLoading.AppearanceDescription.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ppLoading.AppearanceDescription.Options.UseFont = true;
            this.ppLoading.BarAnimationElementThickness = 2;
            this.ppLoading.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.ppLoading.Caption = "Loading...";
            this.ppLoading.ImageHorzOffset = 20;
            this.ppLoading.Location = new System.Drawing.Point(121, 89);
            this.ppLoading.Name = "ppLoading";
            this.ppLoading.ShowDescription = false;
            this.ppLoading.Size = new System.Drawing.Size(160, 39);
            this.ppLoading.TabIndex = 6;
            this.ppLoading.Visible = false;
            // 
            // lueLanguage
            // 
            this.lueLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lueLanguage.Location = new System.Drawing.Point(64, 11);
            this.lueLanguage.Name = "lueLanguage";
            this.lueLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueLanguage.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "Code"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Language", 40, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.lueLanguage.Properties.DisplayMember = "Value";
            this.lueLanguage.Properties.DropDownRows = 20;
            this.lueLanguage.Properties.NullText = "";
            this.lueLanguage.Properties.ShowHeader = false;
            this.lueLanguage.Properties.ValueMember = "Key";
            this.lueLanguage.Size = new System.Drawing.Size(556, 20);
            this.lueLanguage.TabIndex = 1;
            this.lueLanguage.EditValueChanged += new System.EventHandler(this.lueLanguage_EditValueChanged);
            this.lueLanguage.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lueLanguage_EditValueChanging);
            // 
            // dlgOpenImage
            // 
            this.dlgOpenImage.RestoreDirectory = true;
            // 
            // bgwLoader
            // 
            this.bgwLoader.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLoader_DoWork);
            this.bgwLoader.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwLoader_RunWorkerCompleted);
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainer.Location = new System.Drawing.Point(12, 38);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.grpControls);
            this.splitContainer.Panel1.MinSize = 380;
            this.splitContainer.Panel2.Controls.Add(this.grpTranslation);
            this.splitContainer.Panel2.MinSize = 360;
            this.splitContainer.Size = new System.Drawing.Size(781, 457);
            this.splitContainer.SplitterPosition = 360;
            this.splitContainer.TabIndex = 4;
            // 
            // TranslatorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(801, 507);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lueLanguage);
            this.Controls.Add(this.lblLanguage);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(817, 425);
            this.Name = "TranslatorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Translator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TranslatorForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TranslatorForm_FormClosed);
            this.Load += new System.EventHandler(this.TranslatorForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TranslatorForm_KeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.pnlValues.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpText1)).EndInit();
            this.grpText1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtValue1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKey1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpList1)).EndInit();
            this.grpList1.ResumeLayout(false);
            this.grpList1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpIcon)).EndInit();
            this.grpIcon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picValue3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picKey3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpText2)).EndInit();
            this.grpText2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtValue4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKey4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpText3)).EndInit();
            this.grpText3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtValue5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKey5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpMemo1)).EndInit();
            this.grpMemo1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memValue6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memKey6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpMemo2)).EndInit();
            this.grpMemo2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memValue7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memKey7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpMemo3)).EndInit();
            this.grpMemo3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memValue8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memKey8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpList2)).EndInit();
            this.grpList2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtKey9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpText4)).EndInit();
            this.grpText4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtValue10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKey10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpImage)).EndInit();
            this.grpImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picValue11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picKey11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpTranslation)).EndInit();
            this.grpTranslation.ResumeLayout(false);
            this.grpTranslation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDump.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSearch)).EndInit();
            this.grpSearch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpOptions)).EndInit();
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkOption3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOption2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOption1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFilter)).EndInit();
            this.grpFilter.ResumeLayout(false);
            this.grpFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkFilter4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFilter3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFilter2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFilter1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbFilter4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbFilter3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbFilter2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbFilter1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpControls)).EndInit();
            this.grpControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lueLanguage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
