using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraWaitForm;
using System.Windows.Forms;
using USBDevices;
using DevExpress.Utils;
using ZennoDor.UI.Classes;

namespace ZennoDor.UI
{
    partial class TranslatorForm
    {
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranslatorForm));
			this.statusLabel = new System.Windows.Forms.Label();
			this.ElementTree = new System.Windows.Forms.TreeView();
			this.treeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.contextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.importMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.treeIcons = new System.Windows.Forms.ImageList(this.components);
			this.removeButton = new DevExpress.XtraEditors.SimpleButton();
			this.findNextButton = new DevExpress.XtraEditors.SimpleButton();
			this.moveDownButton = new DevExpress.XtraEditors.SimpleButton();
			this.imagePanel = new System.Windows.Forms.FlowLayoutPanel();
			this.titleGroup = new DevExpress.XtraEditors.GroupControl();
			this.titleEdit = new DevExpress.XtraEditors.TextEdit();
			this.titleLabel = new System.Windows.Forms.Label();
			this.titleHintLabel = new System.Windows.Forms.Label();
			this.sourceTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.filesGroup = new DevExpress.XtraEditors.GroupControl();
			this.languageCombo = new System.Windows.Forms.ComboBox();
			this.rightToLeftTextBox = new System.Windows.Forms.TextBox();
			this.searchLabel = new System.Windows.Forms.Label();
			this.modeLabel = new System.Windows.Forms.Label();
			this.fontsGroup = new DevExpress.XtraEditors.GroupControl();
			this.addButton = new DevExpress.XtraEditors.SimpleButton();
			this.imagePreview = new System.Windows.Forms.PictureBox();
			this.smallIconBox = new System.Windows.Forms.PictureBox();
			this.thumbnailLabel = new System.Windows.Forms.Label();
			this.previewLabel = new System.Windows.Forms.Label();
			this.reportsGroup = new DevExpress.XtraEditors.GroupControl();
			this.captionEdit = new DevExpress.XtraEditors.TextEdit();
			this.descriptionEdit = new DevExpress.XtraEditors.TextEdit();
			this.programNameLabel = new System.Windows.Forms.Label();
			this.programParametersLabel = new System.Windows.Forms.Label();
			this.programGroup = new DevExpress.XtraEditors.GroupControl();
			this.commentEdit = new DevExpress.XtraEditors.TextEdit();
			this.labelEdit = new DevExpress.XtraEditors.TextEdit();
			this.shellNameLabel = new System.Windows.Forms.Label();
			this.shellPathLabel = new System.Windows.Forms.Label();
			this.shellGroup = new DevExpress.XtraEditors.GroupControl();
			this.notesMemo = new DevExpress.XtraEditors.MemoEdit();
			this.shellNotesEdit = new DevExpress.XtraEditors.MemoEdit();
			this.shellDescriptionLabel = new System.Windows.Forms.Label();
			this.shellNotesLabel = new System.Windows.Forms.Label();
			this.textObjectsGroup = new DevExpress.XtraEditors.GroupControl();
			this.hintMemo = new DevExpress.XtraEditors.MemoEdit();
			this.remarksMemo = new DevExpress.XtraEditors.MemoEdit();
			this.valueLabel = new System.Windows.Forms.Label();
			this.valueNotesLabel = new System.Windows.Forms.Label();
			this.picturesGroup = new DevExpress.XtraEditors.GroupControl();
			this.descriptionEdit2 = new DevExpress.XtraEditors.MemoEdit();
			this.headerMemo = new DevExpress.XtraEditors.MemoEdit();
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.parametersMemoLabel = new System.Windows.Forms.Label();
			this.valuesGroup = new DevExpress.XtraEditors.GroupControl();
			this.alignmentCombo = new System.Windows.Forms.ComboBox();
			this.fontLabel = new System.Windows.Forms.Label();
			this.fontSizeLabel = new System.Windows.Forms.Label();
			this.fontNameEdit = new DevExpress.XtraEditors.TextEdit();
			this.localeGroup = new DevExpress.XtraEditors.GroupControl();
			this.localeEdit = new DevExpress.XtraEditors.TextEdit();
			this.localeLabel = new System.Windows.Forms.Label();
			this.localeNameLabel = new System.Windows.Forms.Label();
			this.keyEdit = new DevExpress.XtraEditors.TextEdit();
			this.buttonsGroup = new DevExpress.XtraEditors.GroupControl();
			this.importButton = new DevExpress.XtraEditors.SimpleButton();
			this.ImagePreview = new System.Windows.Forms.PictureBox();
			this.logoBox = new System.Windows.Forms.PictureBox();
			this.flagLabel = new System.Windows.Forms.Label();
			this.logoLabel = new System.Windows.Forms.Label();
			this.imageDialog = new System.Windows.Forms.OpenFileDialog();
			this.ActionGroup = new DevExpress.XtraEditors.GroupControl();
			this.infoLabel = new System.Windows.Forms.Label();
			this.FontCombo = new System.Windows.Forms.ComboBox();
			this.OriginalLanguageCheck = new DevExpress.XtraEditors.CheckEdit();
			this.StatusText = new DevExpress.XtraEditors.LabelControl();
			this.CreateButton = new DevExpress.XtraEditors.SimpleButton();
			this.DeleteButton = new DevExpress.XtraEditors.SimpleButton();
			this.parametersGroup = new DevExpress.XtraEditors.GroupControl();
			this.detailsGroup = new DevExpress.XtraEditors.GroupControl();
			this.IgnoreAmpersandCheck = new DevExpress.XtraEditors.CheckEdit();
			this.MatchWholeWordCheck = new DevExpress.XtraEditors.CheckEdit();
			this.MatchCaseCheck = new DevExpress.XtraEditors.CheckEdit();
			this.advancedGroup = new DevExpress.XtraEditors.GroupControl();
			this.TranslationPropertiesCheck = new DevExpress.XtraEditors.CheckEdit();
			this.OriginalPropertiesCheck = new DevExpress.XtraEditors.CheckEdit();
			this.ElementNamesCheck = new DevExpress.XtraEditors.CheckEdit();
			this.ClassNamesCheck = new DevExpress.XtraEditors.CheckEdit();
			this.FindModeThreeCheck = new DevExpress.XtraEditors.CheckEdit();
			this.FindTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.FindModeTwoCheck = new DevExpress.XtraEditors.CheckEdit();
			this.FindModeOneCheck = new DevExpress.XtraEditors.CheckEdit();
			this.FindModeZeroCheck = new DevExpress.XtraEditors.CheckEdit();
			this.LanguageGroup = new DevExpress.XtraEditors.GroupControl();
			this.ProgressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
			this.LanguageLookUp = new DevExpress.XtraEditors.LookUpEdit();
			this.ImageOpenDialog = new System.Windows.Forms.OpenFileDialog();
			this.TreeLoadWorker = new GarraTix.UI.BackgroundWorkerWithToken();
			this.ContentSplitter = new DevExpress.XtraEditors.SplitContainerControl();
			this.ExcelSaveDialog = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.treeContextMenu.SuspendLayout();
			this.imagePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.titleGroup)).BeginInit();
			this.titleGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.titleEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.filesGroup)).BeginInit();
			this.filesGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fontsGroup)).BeginInit();
			this.fontsGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imagePreview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.smallIconBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reportsGroup)).BeginInit();
			this.reportsGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.captionEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.descriptionEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.programGroup)).BeginInit();
			this.programGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.commentEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shellGroup)).BeginInit();
			this.shellGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.notesMemo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shellNotesEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textObjectsGroup)).BeginInit();
			this.textObjectsGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.hintMemo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.remarksMemo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picturesGroup)).BeginInit();
			this.picturesGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.descriptionEdit2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.headerMemo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.valuesGroup)).BeginInit();
			this.valuesGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fontNameEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.localeGroup)).BeginInit();
			this.localeGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.localeEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.keyEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonsGroup)).BeginInit();
			this.buttonsGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ImagePreview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.logoBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ActionGroup)).BeginInit();
			this.ActionGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.OriginalLanguageCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parametersGroup)).BeginInit();
			this.parametersGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.detailsGroup)).BeginInit();
			this.detailsGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.IgnoreAmpersandCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MatchWholeWordCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MatchCaseCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.advancedGroup)).BeginInit();
			this.advancedGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TranslationPropertiesCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.OriginalPropertiesCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ElementNamesCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ClassNamesCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FindModeThreeCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FindTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FindModeTwoCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FindModeOneCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FindModeZeroCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LanguageGroup)).BeginInit();
			this.LanguageGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.LanguageLookUp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ContentSplitter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ContentSplitter.Panel1)).BeginInit();
			this.ContentSplitter.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ContentSplitter.Panel2)).BeginInit();
			this.ContentSplitter.Panel2.SuspendLayout();
			this.ContentSplitter.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusLabel
			// 
			this.statusLabel.Location = new System.Drawing.Point(9, 10);
			this.statusLabel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 10);
			this.statusLabel.Name = "label1";
			this.statusLabel.Size = new System.Drawing.Size(52, 21);
			this.statusLabel.TabIndex = 0;
			this.statusLabel.Text = "Schemes";
			this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ElementTree
			// 
			this.ElementTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ElementTree.ContextMenuStrip = this.treeContextMenu;
			this.ElementTree.HideSelection = false;
			this.ElementTree.ImageIndex = 0;
			this.ElementTree.ImageList = this.treeIcons;
			this.ElementTree.Location = new System.Drawing.Point(5, 24);
			this.ElementTree.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
			this.ElementTree.Name = "treeView1";
			this.ElementTree.RightToLeftLayout = true;
			this.ElementTree.SelectedImageIndex = 0;
			this.ElementTree.Size = new System.Drawing.Size(401, 160);
			this.ElementTree.TabIndex = 0;
			this.ElementTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewAfterSelect);
			// 
			// treeContextMenu
			// 
			this.treeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItem,
            this.exportMenuItem,
            this.importMenuItem});
			this.treeContextMenu.Name = "contextMenuStrip";
			this.treeContextMenu.ShowImageMargin = false;
			this.treeContextMenu.Size = new System.Drawing.Size(161, 70);
			// 
			// contextMenuItem
			// 
			this.contextMenuItem.Name = "waitToolStripMenuItem";
			this.contextMenuItem.Size = new System.Drawing.Size(160, 22);
			this.contextMenuItem.Text = "Check new message";
			this.contextMenuItem.Click += new System.EventHandler(this.OnSaveSampleClick);
			// 
			// exportMenuItem
			// 
			this.exportMenuItem.Name = "importupToolStripMenuItem";
			this.exportMenuItem.Size = new System.Drawing.Size(160, 22);
			this.exportMenuItem.Text = "Import fail";
			this.exportMenuItem.Click += new System.EventHandler(this.OnExportClick);
			// 
			// importMenuItem
			// 
			this.importMenuItem.Name = "scrapToolStripMenuItem";
			this.importMenuItem.Size = new System.Drawing.Size(160, 22);
			this.importMenuItem.Text = "Device";
			this.importMenuItem.Click += new System.EventHandler(this.ImportWorkbook);
			// 
			// treeIcons
			// 
			this.treeIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.treeIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.treeIcons.TransparentColor = System.Drawing.Color.Empty;
			this.treeIcons.Images.SetKeyName(0, "Ok_16x16.png");
			this.treeIcons.Images.SetKeyName(1, "Device_40x40.png");
			this.treeIcons.Images.SetKeyName(2, "CustomerModuleProfile_16x16.png");
			this.treeIcons.Images.SetKeyName(3, "Component.png");
			this.treeIcons.Images.SetKeyName(4, "Security_2.png");
			this.treeIcons.Images.SetKeyName(5, "consignment.png");
			this.treeIcons.Images.SetKeyName(6, "Locking_40x40.png");
			this.treeIcons.Images.SetKeyName(7, "snapshaot_16x16.png");
			this.treeIcons.Images.SetKeyName(8, "SubModule.png");
			this.treeIcons.Images.SetKeyName(9, "Warning.png");
			this.treeIcons.Images.SetKeyName(10, "Log_2.png");
			this.treeIcons.Images.SetKeyName(11, "Folder1.png");
			this.treeIcons.Images.SetKeyName(12, "Folder2.png");
			this.treeIcons.Images.SetKeyName(13, "disk.png");
			this.treeIcons.Images.SetKeyName(14, "User-Profiles-.Settings-icon.png");
			this.treeIcons.Images.SetKeyName(15, "wrench.png");
			this.treeIcons.Images.SetKeyName(16, "pin_16x16.png");
			this.treeIcons.Images.SetKeyName(17, "apply.png");
			this.treeIcons.Images.SetKeyName(18, "abusedrpc_6386.ico");
			this.treeIcons.Images.SetKeyName(19, "Check.ico");
			this.treeIcons.Images.SetKeyName(20, "New_folder_icon.svg.png");
			// 
			// removeButton
			// 
			this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.removeButton.Location = new System.Drawing.Point(260, 24);
			this.removeButton.Name = "simpleButton3";
			this.removeButton.Size = new System.Drawing.Size(136, 23);
			this.removeButton.TabIndex = 2;
			this.removeButton.Click += new System.EventHandler(this.ToggleViewMode);
			// 
			// findNextButton
			// 
			this.findNextButton.Location = new System.Drawing.Point(106, 24);
			this.findNextButton.Name = "simpleButton2";
			this.findNextButton.Size = new System.Drawing.Size(95, 23);
			this.findNextButton.TabIndex = 1;
			this.findNextButton.Text = "Load file";
			this.findNextButton.Click += new System.EventHandler(this.SelectNextMatch);
			// 
			// moveDownButton
			// 
			this.moveDownButton.Location = new System.Drawing.Point(5, 24);
			this.moveDownButton.Name = "simpleButton1";
			this.moveDownButton.Size = new System.Drawing.Size(95, 23);
			this.moveDownButton.TabIndex = 0;
			this.moveDownButton.Text = "Save file";
			this.moveDownButton.Click += new System.EventHandler(this.SelectPreviousMatch);
			// 
			// imagePanel
			// 
			this.imagePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.imagePanel.AutoScroll = true;
			this.imagePanel.Controls.Add(this.titleGroup);
			this.imagePanel.Controls.Add(this.filesGroup);
			this.imagePanel.Controls.Add(this.fontsGroup);
			this.imagePanel.Controls.Add(this.reportsGroup);
			this.imagePanel.Controls.Add(this.programGroup);
			this.imagePanel.Controls.Add(this.shellGroup);
			this.imagePanel.Controls.Add(this.textObjectsGroup);
			this.imagePanel.Controls.Add(this.picturesGroup);
			this.imagePanel.Controls.Add(this.valuesGroup);
			this.imagePanel.Controls.Add(this.localeGroup);
			this.imagePanel.Controls.Add(this.buttonsGroup);
			this.imagePanel.Location = new System.Drawing.Point(2, 69);
			this.imagePanel.Margin = new System.Windows.Forms.Padding(0);
			this.imagePanel.Name = "DirectoriesSection";
			this.imagePanel.Size = new System.Drawing.Size(357, 385);
			this.imagePanel.TabIndex = 4;
			this.imagePanel.Resize += new System.EventHandler(this.OnPanelResize);
			// 
			// titleGroup
			// 
			this.titleGroup.Controls.Add(this.titleEdit);
			this.titleGroup.Controls.Add(this.titleLabel);
			this.titleGroup.Controls.Add(this.titleHintLabel);
			this.titleGroup.Controls.Add(this.sourceTextEdit);
			this.titleGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.titleGroup.Location = new System.Drawing.Point(3, 3);
			this.titleGroup.Name = "FleetSaveSection";
			this.titleGroup.Size = new System.Drawing.Size(330, 70);
			this.titleGroup.TabIndex = 0;
			this.titleGroup.Text = "Fleet Save info";
			this.titleGroup.Visible = false;
			// 
			// titleEdit
			// 
			this.titleEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.titleEdit.Location = new System.Drawing.Point(85, 46);
			this.titleEdit.Name = "FleetFolderPath";
			this.titleEdit.Size = new System.Drawing.Size(241, 20);
			this.titleEdit.TabIndex = 3;
			this.titleEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleCtrlEnterKeyClick);
			// 
			// titleLabel
			// 
			this.titleLabel.Location = new System.Drawing.Point(2, 45);
			this.titleLabel.Margin = new System.Windows.Forms.Padding(0);
			this.titleLabel.Name = "FleetFileLabel";
			this.titleLabel.Size = new System.Drawing.Size(80, 20);
			this.titleLabel.TabIndex = 2;
			this.titleLabel.Text = "File Name";
			this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// titleHintLabel
			// 
			this.titleHintLabel.Location = new System.Drawing.Point(2, 22);
			this.titleHintLabel.Margin = new System.Windows.Forms.Padding(0);
			this.titleHintLabel.Name = "FleetPathLabel";
			this.titleHintLabel.Size = new System.Drawing.Size(80, 20);
			this.titleHintLabel.TabIndex = 0;
			this.titleHintLabel.Text = "Directory";
			this.titleHintLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sourceTextEdit
			// 
			this.sourceTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sourceTextEdit.Location = new System.Drawing.Point(85, 23);
			this.sourceTextEdit.Name = "FleetFileName";
			this.sourceTextEdit.Properties.ReadOnly = true;
			this.sourceTextEdit.Size = new System.Drawing.Size(241, 20);
			this.sourceTextEdit.TabIndex = 1;
			// 
			// filesGroup
			// 
			this.filesGroup.Controls.Add(this.languageCombo);
			this.filesGroup.Controls.Add(this.rightToLeftTextBox);
			this.filesGroup.Controls.Add(this.searchLabel);
			this.filesGroup.Controls.Add(this.modeLabel);
			this.filesGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.filesGroup.Location = new System.Drawing.Point(3, 79);
			this.filesGroup.Name = "NeedUploadSchemes";
			this.filesGroup.Size = new System.Drawing.Size(330, 74);
			this.filesGroup.TabIndex = 1;
			this.filesGroup.Text = "Needs upload scheme file";
			this.filesGroup.Visible = false;
			// 
			// languageCombo
			// 
			this.languageCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.languageCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.languageCombo.FormattingEnabled = true;
			this.languageCombo.Items.AddRange(new object[] {
            "Select One",
            "Select All",
            "Clean"});
			this.languageCombo.Location = new System.Drawing.Point(85, 48);
			this.languageCombo.Margin = new System.Windows.Forms.Padding(0);
			this.languageCombo.Name = "lblDevicesCount";
			this.languageCombo.Size = new System.Drawing.Size(241, 21);
			this.languageCombo.TabIndex = 3;
			// 
			// rightToLeftTextBox
			// 
			this.rightToLeftTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.rightToLeftTextBox.Location = new System.Drawing.Point(85, 24);
			this.rightToLeftTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.rightToLeftTextBox.Name = "FleetServerUrl";
			this.rightToLeftTextBox.ReadOnly = true;
			this.rightToLeftTextBox.Size = new System.Drawing.Size(240, 21);
			this.rightToLeftTextBox.TabIndex = 1;
			this.rightToLeftTextBox.TabStop = false;
			// 
			// searchLabel
			// 
			this.searchLabel.Location = new System.Drawing.Point(3, 48);
			this.searchLabel.Margin = new System.Windows.Forms.Padding(0);
			this.searchLabel.Name = "FleetServerUrlLabel";
			this.searchLabel.Size = new System.Drawing.Size(80, 20);
			this.searchLabel.TabIndex = 2;
			this.searchLabel.Text = "Select One";
			this.searchLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// modeLabel
			// 
			this.modeLabel.Location = new System.Drawing.Point(2, 24);
			this.modeLabel.Margin = new System.Windows.Forms.Padding(0);
			this.modeLabel.Name = "FleetServerUrlSelectDevice";
			this.modeLabel.Size = new System.Drawing.Size(80, 20);
			this.modeLabel.TabIndex = 0;
			this.modeLabel.Text = "Server URL";
			this.modeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fontsGroup
			// 
			this.fontsGroup.Controls.Add(this.addButton);
			this.fontsGroup.Controls.Add(this.imagePreview);
			this.fontsGroup.Controls.Add(this.smallIconBox);
			this.fontsGroup.Controls.Add(this.thumbnailLabel);
			this.fontsGroup.Controls.Add(this.previewLabel);
			this.fontsGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.fontsGroup.Location = new System.Drawing.Point(3, 159);
			this.fontsGroup.Name = "FleetCheckboxesSection";
			this.fontsGroup.Size = new System.Drawing.Size(330, 72);
			this.fontsGroup.TabIndex = 1;
			this.fontsGroup.Text = "Additional checkboxes";
			this.fontsGroup.Visible = false;
			// 
			// addButton
			// 
			this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addButton.Location = new System.Drawing.Point(243, 48);
			this.addButton.Name = ResourceStrings.Decrypt("", 59671);
			this.addButton.Size = new System.Drawing.Size(83, 20);
			this.addButton.TabIndex = 2;
			this.addButton.Text = ResourceStrings.Decrypt("", 60900);
			this.addButton.Click += new System.EventHandler(this.BrowseImage);
			// 
			// imagePreview
			// 
			this.imagePreview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.imagePreview.Location = new System.Drawing.Point(85, 48);
			this.imagePreview.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.imagePreview.Name = "UpdateParametersOnHost";
			this.imagePreview.Size = new System.Drawing.Size(155, 20);
			this.imagePreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.imagePreview.TabIndex = 9;
			this.imagePreview.TabStop = false;
			// 
			// smallIconBox
			// 
			this.smallIconBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.smallIconBox.Location = new System.Drawing.Point(85, 23);
			this.smallIconBox.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
			this.smallIconBox.Name = "ExcludePasswords";
			this.smallIconBox.Size = new System.Drawing.Size(155, 21);
			this.smallIconBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.smallIconBox.TabIndex = 8;
			this.smallIconBox.TabStop = false;
			// 
			// thumbnailLabel
			// 
			this.thumbnailLabel.Location = new System.Drawing.Point(2, 48);
			this.thumbnailLabel.Margin = new System.Windows.Forms.Padding(0);
			this.thumbnailLabel.Name = "FleetCheckboxUploadFirmware";
			this.thumbnailLabel.Size = new System.Drawing.Size(80, 20);
			this.thumbnailLabel.TabIndex = 1;
			this.thumbnailLabel.Text = "Include";
			this.thumbnailLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// previewLabel
			// 
			this.previewLabel.Location = new System.Drawing.Point(2, 24);
			this.previewLabel.Margin = new System.Windows.Forms.Padding(0);
			this.previewLabel.Name = "FleetCheckboxExcludePasswords";
			this.previewLabel.Size = new System.Drawing.Size(80, 20);
			this.previewLabel.TabIndex = 0;
			this.previewLabel.Text = "Exclude";
			this.previewLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// reportsGroup
			// 
			this.reportsGroup.Controls.Add(this.captionEdit);
			this.reportsGroup.Controls.Add(this.descriptionEdit);
			this.reportsGroup.Controls.Add(this.programNameLabel);
			this.reportsGroup.Controls.Add(this.programParametersLabel);
			this.reportsGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.reportsGroup.Location = new System.Drawing.Point(3, 237);
			this.reportsGroup.Name = "FleetDirectorySection";
			this.reportsGroup.Size = new System.Drawing.Size(330, 71);
			this.reportsGroup.TabIndex = 3;
			this.reportsGroup.Text = "Select Directory";
			this.reportsGroup.Visible = false;
			// 
			// captionEdit
			// 
			this.captionEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.captionEdit.Location = new System.Drawing.Point(85, 47);
			this.captionEdit.Name = "TextFolderOpenSchema";
			this.captionEdit.Size = new System.Drawing.Size(241, 20);
			this.captionEdit.TabIndex = 3;
			this.captionEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleCtrlEnterKeyClick);
			// 
			// descriptionEdit
			// 
			this.descriptionEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.descriptionEdit.Location = new System.Drawing.Point(85, 24);
			this.descriptionEdit.Name = "FleetFolderName";
			this.descriptionEdit.Properties.ReadOnly = true;
			this.descriptionEdit.Size = new System.Drawing.Size(241, 20);
			this.descriptionEdit.TabIndex = 1;
			// 
			// programNameLabel
			// 
			this.programNameLabel.Location = new System.Drawing.Point(2, 44);
			this.programNameLabel.Margin = new System.Windows.Forms.Padding(0);
			this.programNameLabel.Name = "FleetFolderLabel";
			this.programNameLabel.Size = new System.Drawing.Size(80, 20);
			this.programNameLabel.TabIndex = 2;
			this.programNameLabel.Text = "Directory";
			this.programNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// programParametersLabel
			// 
			this.programParametersLabel.Location = new System.Drawing.Point(2, 24);
			this.programParametersLabel.Margin = new System.Windows.Forms.Padding(0);
			this.programParametersLabel.Name = "FleetPanelLabel";
			this.programParametersLabel.Size = new System.Drawing.Size(80, 20);
			this.programParametersLabel.TabIndex = 0;
			this.programParametersLabel.Text = "Select One";
			this.programParametersLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// programGroup
			// 
			this.programGroup.Controls.Add(this.commentEdit);
			this.programGroup.Controls.Add(this.labelEdit);
			this.programGroup.Controls.Add(this.shellNameLabel);
			this.programGroup.Controls.Add(this.shellPathLabel);
			this.programGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.programGroup.Location = new System.Drawing.Point(3, 314);
			this.programGroup.Name = "FleetInfoSection";
			this.programGroup.Size = new System.Drawing.Size(330, 70);
			this.programGroup.TabIndex = 4;
			this.programGroup.Text = "Additional Info Fleet Page";
			this.programGroup.Visible = false;
			// 
			// commentEdit
			// 
			this.commentEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.commentEdit.Location = new System.Drawing.Point(84, 46);
			this.commentEdit.Name = "Owner";
			this.commentEdit.Size = new System.Drawing.Size(242, 20);
			this.commentEdit.TabIndex = 3;
			this.commentEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleCtrlEnterKeyClick);
			// 
			// labelEdit
			// 
			this.labelEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelEdit.Location = new System.Drawing.Point(84, 23);
			this.labelEdit.Name = "Device";
			this.labelEdit.Properties.ReadOnly = true;
			this.labelEdit.Size = new System.Drawing.Size(242, 20);
			this.labelEdit.TabIndex = 1;
			// 
			// shellNameLabel
			// 
			this.shellNameLabel.Location = new System.Drawing.Point(2, 43);
			this.shellNameLabel.Margin = new System.Windows.Forms.Padding(0);
			this.shellNameLabel.Name = "Project";
			this.shellNameLabel.Size = new System.Drawing.Size(80, 20);
			this.shellNameLabel.TabIndex = 2;
			this.shellNameLabel.Text = "Project";
			this.shellNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// shellPathLabel
			// 
			this.shellPathLabel.Location = new System.Drawing.Point(2, 23);
			this.shellPathLabel.Margin = new System.Windows.Forms.Padding(0);
			this.shellPathLabel.Name = "Auto";
			this.shellPathLabel.Size = new System.Drawing.Size(80, 20);
			this.shellPathLabel.TabIndex = 0;
			this.shellPathLabel.Text = "Owner";
			this.shellPathLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// shellGroup
			// 
			this.shellGroup.Controls.Add(this.notesMemo);
			this.shellGroup.Controls.Add(this.shellNotesEdit);
			this.shellGroup.Controls.Add(this.shellDescriptionLabel);
			this.shellGroup.Controls.Add(this.shellNotesLabel);
			this.shellGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.shellGroup.Location = new System.Drawing.Point(3, 390);
			this.shellGroup.Name = ResourceStrings.Decrypt("", 61057);
			this.shellGroup.Size = new System.Drawing.Size(330, 141);
			this.shellGroup.TabIndex = 5;
			this.shellGroup.Text = ResourceStrings.Decrypt("", 58540);
			this.shellGroup.Visible = false;
			// 
			// notesMemo
			// 
			this.notesMemo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.notesMemo.Location = new System.Drawing.Point(85, 82);
			this.notesMemo.Name = ResourceStrings.Decrypt("", 60648);
			this.notesMemo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.notesMemo.Properties.WordWrap = false;
			this.notesMemo.Size = new System.Drawing.Size(241, 56);
			this.notesMemo.TabIndex = 3;
			this.notesMemo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleCtrlEnterKeyClick);
			// 
			// shellNotesEdit
			// 
			this.shellNotesEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.shellNotesEdit.Location = new System.Drawing.Point(85, 24);
			this.shellNotesEdit.Name = ResourceStrings.Decrypt("", 58352);
			this.shellNotesEdit.Properties.ReadOnly = true;
			this.shellNotesEdit.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.shellNotesEdit.Properties.WordWrap = false;
			this.shellNotesEdit.Size = new System.Drawing.Size(241, 56);
			this.shellNotesEdit.TabIndex = 1;
			// 
			// shellDescriptionLabel
			// 
			this.shellDescriptionLabel.Location = new System.Drawing.Point(2, 81);
			this.shellDescriptionLabel.Margin = new System.Windows.Forms.Padding(0);
			this.shellDescriptionLabel.Name = ResourceStrings.Decrypt("", 59424);
			this.shellDescriptionLabel.Size = new System.Drawing.Size(80, 20);
			this.shellDescriptionLabel.TabIndex = 2;
			this.shellDescriptionLabel.Text = ResourceStrings.Decrypt("", 59740);
			this.shellDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// shellNotesLabel
			// 
			this.shellNotesLabel.Location = new System.Drawing.Point(2, 21);
			this.shellNotesLabel.Margin = new System.Windows.Forms.Padding(0);
			this.shellNotesLabel.Name = ResourceStrings.Decrypt("", 63060);
			this.shellNotesLabel.Size = new System.Drawing.Size(80, 20);
			this.shellNotesLabel.TabIndex = 0;
			this.shellNotesLabel.Text = ResourceStrings.Decrypt("", 60752);
			this.shellNotesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textObjectsGroup
			// 
			this.textObjectsGroup.Controls.Add(this.hintMemo);
			this.textObjectsGroup.Controls.Add(this.remarksMemo);
			this.textObjectsGroup.Controls.Add(this.valueLabel);
			this.textObjectsGroup.Controls.Add(this.valueNotesLabel);
			this.textObjectsGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.textObjectsGroup.Location = new System.Drawing.Point(3, 537);
			this.textObjectsGroup.Name = ResourceStrings.Decrypt("", 60731);
			this.textObjectsGroup.Size = new System.Drawing.Size(330, 242);
			this.textObjectsGroup.TabIndex = 6;
			this.textObjectsGroup.Text = ResourceStrings.Decrypt("", 62164);
			this.textObjectsGroup.Visible = false;
			// 
			// hintMemo
			// 
			this.hintMemo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.hintMemo.Location = new System.Drawing.Point(85, 131);
			this.hintMemo.Name = ResourceStrings.Decrypt("", 58522);
			this.hintMemo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.hintMemo.Properties.WordWrap = false;
			this.hintMemo.Size = new System.Drawing.Size(241, 106);
			this.hintMemo.TabIndex = 3;
			this.hintMemo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleCtrlEnterKeyClick);
			// 
			// remarksMemo
			// 
			this.remarksMemo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.remarksMemo.Location = new System.Drawing.Point(85, 24);
			this.remarksMemo.Name = ResourceStrings.Decrypt("", 57706);
			this.remarksMemo.Properties.ReadOnly = true;
			this.remarksMemo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.remarksMemo.Properties.WordWrap = false;
			this.remarksMemo.Size = new System.Drawing.Size(241, 106);
			this.remarksMemo.TabIndex = 1;
			// 
			// valueLabel
			// 
			this.valueLabel.Location = new System.Drawing.Point(1, 130);
			this.valueLabel.Margin = new System.Windows.Forms.Padding(0);
			this.valueLabel.Name = ResourceStrings.Decrypt("", 60314);
			this.valueLabel.Size = new System.Drawing.Size(80, 20);
			this.valueLabel.TabIndex = 2;
			this.valueLabel.Text = ResourceStrings.Decrypt("", 59740);
			this.valueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// valueNotesLabel
			// 
			this.valueNotesLabel.Location = new System.Drawing.Point(2, 23);
			this.valueNotesLabel.Margin = new System.Windows.Forms.Padding(0);
			this.valueNotesLabel.Name = ResourceStrings.Decrypt("", 60989);
			this.valueNotesLabel.Size = new System.Drawing.Size(80, 20);
			this.valueNotesLabel.TabIndex = 0;
			this.valueNotesLabel.Text = ResourceStrings.Decrypt("", 60752);
			this.valueNotesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// picturesGroup
			// 
			this.picturesGroup.Controls.Add(this.descriptionEdit2);
			this.picturesGroup.Controls.Add(this.headerMemo);
			this.picturesGroup.Controls.Add(this.descriptionLabel);
			this.picturesGroup.Controls.Add(this.parametersMemoLabel);
			this.picturesGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.picturesGroup.Location = new System.Drawing.Point(3, 785);
			this.picturesGroup.Name = ResourceStrings.Decrypt("", 63039);
			this.picturesGroup.Size = new System.Drawing.Size(330, 143);
			this.picturesGroup.TabIndex = 7;
			this.picturesGroup.Text = ResourceStrings.Decrypt("", 58609);
			this.picturesGroup.Visible = false;
			// 
			// descriptionEdit2
			// 
			this.descriptionEdit2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.descriptionEdit2.Location = new System.Drawing.Point(85, 82);
			this.descriptionEdit2.Name = ResourceStrings.Decrypt("", 60897);
			this.descriptionEdit2.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.descriptionEdit2.Properties.WordWrap = false;
			this.descriptionEdit2.Size = new System.Drawing.Size(241, 56);
			this.descriptionEdit2.TabIndex = 3;
			this.descriptionEdit2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleCtrlEnterKeyClick);
			// 
			// headerMemo
			// 
			this.headerMemo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.headerMemo.Location = new System.Drawing.Point(85, 24);
			this.headerMemo.Name = ResourceStrings.Decrypt("", 61125);
			this.headerMemo.Properties.ReadOnly = true;
			this.headerMemo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.headerMemo.Properties.WordWrap = false;
			this.headerMemo.Size = new System.Drawing.Size(241, 56);
			this.headerMemo.TabIndex = 1;
			// 
			// descriptionLabel
			// 
			this.descriptionLabel.Location = new System.Drawing.Point(2, 81);
			this.descriptionLabel.Margin = new System.Windows.Forms.Padding(0);
			this.descriptionLabel.Name = ResourceStrings.Decrypt("", 63177);
			this.descriptionLabel.Size = new System.Drawing.Size(80, 20);
			this.descriptionLabel.TabIndex = 2;
			this.descriptionLabel.Text = ResourceStrings.Decrypt("", 59740);
			this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// parametersMemoLabel
			// 
			this.parametersMemoLabel.Location = new System.Drawing.Point(2, 21);
			this.parametersMemoLabel.Margin = new System.Windows.Forms.Padding(0);
			this.parametersMemoLabel.Name = ResourceStrings.Decrypt("", 58558);
			this.parametersMemoLabel.Size = new System.Drawing.Size(80, 20);
			this.parametersMemoLabel.TabIndex = 0;
			this.parametersMemoLabel.Text = ResourceStrings.Decrypt("", 60752);
			this.parametersMemoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// valuesGroup
			// 
			this.valuesGroup.Controls.Add(this.alignmentCombo);
			this.valuesGroup.Controls.Add(this.fontLabel);
			this.valuesGroup.Controls.Add(this.fontSizeLabel);
			this.valuesGroup.Controls.Add(this.fontNameEdit);
			this.valuesGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.valuesGroup.Location = new System.Drawing.Point(3, 934);
			this.valuesGroup.Name = ResourceStrings.Decrypt("", 58524);
			this.valuesGroup.Size = new System.Drawing.Size(330, 71);
			this.valuesGroup.TabIndex = 14;
			this.valuesGroup.Text = ResourceStrings.Decrypt("", 57542);
			this.valuesGroup.Visible = false;
			// 
			// alignmentCombo
			// 
			this.alignmentCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.alignmentCombo.FormattingEnabled = true;
			this.alignmentCombo.Location = new System.Drawing.Point(85, 46);
			this.alignmentCombo.Margin = new System.Windows.Forms.Padding(0);
			this.alignmentCombo.MaxDropDownItems = 16;
			this.alignmentCombo.Name = ResourceStrings.Decrypt("", 63360);
			this.alignmentCombo.Size = new System.Drawing.Size(242, 21);
			this.alignmentCombo.TabIndex = 3;
			// 
			// fontLabel
			// 
			this.fontLabel.Location = new System.Drawing.Point(2, 46);
			this.fontLabel.Margin = new System.Windows.Forms.Padding(0);
			this.fontLabel.Name = ResourceStrings.Decrypt("", 59245);
			this.fontLabel.Size = new System.Drawing.Size(80, 20);
			this.fontLabel.TabIndex = 2;
			this.fontLabel.Text = ResourceStrings.Decrypt("", 59740);
			this.fontLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fontSizeLabel
			// 
			this.fontSizeLabel.Location = new System.Drawing.Point(2, 26);
			this.fontSizeLabel.Margin = new System.Windows.Forms.Padding(0);
			this.fontSizeLabel.Name = ResourceStrings.Decrypt("", 63412);
			this.fontSizeLabel.Size = new System.Drawing.Size(80, 20);
			this.fontSizeLabel.TabIndex = 0;
			this.fontSizeLabel.Text = ResourceStrings.Decrypt("", 60752);
			this.fontSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fontNameEdit
			// 
			this.fontNameEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.fontNameEdit.Location = new System.Drawing.Point(85, 23);
			this.fontNameEdit.Name = ResourceStrings.Decrypt("", 62277);
			this.fontNameEdit.Properties.ReadOnly = true;
			this.fontNameEdit.Size = new System.Drawing.Size(242, 20);
			this.fontNameEdit.TabIndex = 1;
			// 
			// localeGroup
			// 
			this.localeGroup.Controls.Add(this.localeEdit);
			this.localeGroup.Controls.Add(this.localeLabel);
			this.localeGroup.Controls.Add(this.localeNameLabel);
			this.localeGroup.Controls.Add(this.keyEdit);
			this.localeGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.localeGroup.Location = new System.Drawing.Point(3, 1011);
			this.localeGroup.Name = ResourceStrings.Decrypt("", 57763);
			this.localeGroup.Size = new System.Drawing.Size(330, 70);
			this.localeGroup.TabIndex = 15;
			this.localeGroup.Text = ResourceStrings.Decrypt("", 62304);
			this.localeGroup.Visible = false;
			// 
			// localeEdit
			// 
			this.localeEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.localeEdit.Location = new System.Drawing.Point(85, 46);
			this.localeEdit.Name = ResourceStrings.Decrypt("", 58929);
			this.localeEdit.Size = new System.Drawing.Size(241, 20);
			this.localeEdit.TabIndex = 3;
			this.localeEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleCtrlEnterKeyClick);
			// 
			// localeLabel
			// 
			this.localeLabel.Location = new System.Drawing.Point(2, 45);
			this.localeLabel.Margin = new System.Windows.Forms.Padding(0);
			this.localeLabel.Name = ResourceStrings.Decrypt("", 62045);
			this.localeLabel.Size = new System.Drawing.Size(80, 20);
			this.localeLabel.TabIndex = 2;
			this.localeLabel.Text = ResourceStrings.Decrypt("", 59740);
			this.localeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// localeNameLabel
			// 
			this.localeNameLabel.Location = new System.Drawing.Point(2, 22);
			this.localeNameLabel.Margin = new System.Windows.Forms.Padding(0);
			this.localeNameLabel.Name = ResourceStrings.Decrypt("", 61283);
			this.localeNameLabel.Size = new System.Drawing.Size(80, 20);
			this.localeNameLabel.TabIndex = 0;
			this.localeNameLabel.Text = ResourceStrings.Decrypt("", 60752);
			this.localeNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// keyEdit
			// 
			this.keyEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.keyEdit.Location = new System.Drawing.Point(85, 23);
			this.keyEdit.Name = ResourceStrings.Decrypt("", 58806);
			this.keyEdit.Properties.ReadOnly = true;
			this.keyEdit.Size = new System.Drawing.Size(241, 20);
			this.keyEdit.TabIndex = 1;
			// 
			// buttonsGroup
			// 
			this.buttonsGroup.Controls.Add(this.importButton);
			this.buttonsGroup.Controls.Add(this.ImagePreview);
			this.buttonsGroup.Controls.Add(this.logoBox);
			this.buttonsGroup.Controls.Add(this.flagLabel);
			this.buttonsGroup.Controls.Add(this.logoLabel);
			this.buttonsGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonsGroup.Location = new System.Drawing.Point(3, 1087);
			this.buttonsGroup.Name = "FleetCopySection";
			this.buttonsGroup.Size = new System.Drawing.Size(330, 143);
			this.buttonsGroup.TabIndex = 16;
			this.buttonsGroup.Text = "Copy Info";
			this.buttonsGroup.Visible = false;
			// 
			// importButton
			// 
			this.importButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.importButton.Location = new System.Drawing.Point(242, 119);
			this.importButton.Name = "btnCopyToClipboard";
			this.importButton.Size = new System.Drawing.Size(83, 20);
			this.importButton.TabIndex = 2;
			this.importButton.Text = "Copy";
			this.importButton.Click += new System.EventHandler(this.OnBrowseImageClick);
			// 
			// ImagePreview
			// 
			this.ImagePreview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ImagePreview.Location = new System.Drawing.Point(84, 83);
			this.ImagePreview.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.ImagePreview.Name = "imagetClipbordershema";
			this.ImagePreview.Size = new System.Drawing.Size(155, 56);
			this.ImagePreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.ImagePreview.TabIndex = 9;
			this.ImagePreview.TabStop = false;
			// 
			// logoBox
			// 
			this.logoBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.logoBox.Location = new System.Drawing.Point(84, 24);
			this.logoBox.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
			this.logoBox.Name = "ImageClipboard";
			this.logoBox.Size = new System.Drawing.Size(155, 56);
			this.logoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.logoBox.TabIndex = 8;
			this.logoBox.TabStop = false;
			// 
			// flagLabel
			// 
			this.flagLabel.Location = new System.Drawing.Point(2, 83);
			this.flagLabel.Margin = new System.Windows.Forms.Padding(0);
			this.flagLabel.Name = "FleetTextCleanClibpoard";
			this.flagLabel.Size = new System.Drawing.Size(80, 20);
			this.flagLabel.TabIndex = 1;
			this.flagLabel.Text = "Schema";
			this.flagLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// logoLabel
			// 
			this.logoLabel.Location = new System.Drawing.Point(2, 24);
			this.logoLabel.Margin = new System.Windows.Forms.Padding(0);
			this.logoLabel.Name = "label1CleanClibpoard";
			this.logoLabel.Size = new System.Drawing.Size(80, 20);
			this.logoLabel.TabIndex = 0;
			this.logoLabel.Text = "Model";
			this.logoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// imageDialog
			// 
			this.imageDialog.RestoreDirectory = true;
			// 
			// ActionGroup
			// 
			this.ActionGroup.Controls.Add(this.infoLabel);
			this.ActionGroup.Controls.Add(this.imagePanel);
			this.ActionGroup.Controls.Add(this.FontCombo);
			this.ActionGroup.Controls.Add(this.OriginalLanguageCheck);
			this.ActionGroup.Controls.Add(this.StatusText);
			this.ActionGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ActionGroup.Location = new System.Drawing.Point(0, 0);
			this.ActionGroup.Name = ResourceStrings.Decrypt("", 63066);
			this.ActionGroup.Size = new System.Drawing.Size(360, 457);
			this.ActionGroup.TabIndex = 5;
			this.ActionGroup.Text = ResourceStrings.Decrypt("", 60884);
			// 
			// infoLabel
			// 
			this.infoLabel.Location = new System.Drawing.Point(163, 21);
			this.infoLabel.Margin = new System.Windows.Forms.Padding(0);
			this.infoLabel.Name = ResourceStrings.Decrypt("", 59452);
			this.infoLabel.Size = new System.Drawing.Size(190, 20);
			this.infoLabel.TabIndex = 1;
			this.infoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FontCombo
			// 
			this.FontCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.FontCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FontCombo.Enabled = false;
			this.FontCombo.FormattingEnabled = true;
			this.FontCombo.Location = new System.Drawing.Point(190, 42);
			this.FontCombo.Margin = new System.Windows.Forms.Padding(0);
			this.FontCombo.MaxDropDownItems = 16;
			this.FontCombo.Name = ResourceStrings.Decrypt("", 58623);
			this.FontCombo.Size = new System.Drawing.Size(149, 21);
			this.FontCombo.TabIndex = 3;
			this.FontCombo.SelectedIndexChanged += new System.EventHandler(this.ReloadTranslation);
			// 
			// OriginalLanguageCheck
			// 
			this.OriginalLanguageCheck.Location = new System.Drawing.Point(2, 44);
			this.OriginalLanguageCheck.Name = ResourceStrings.Decrypt("", 57512);
			this.OriginalLanguageCheck.Properties.Caption = ResourceStrings.Decrypt("", 58234);
			this.OriginalLanguageCheck.Size = new System.Drawing.Size(184, 20);
			this.OriginalLanguageCheck.TabIndex = 2;
			this.OriginalLanguageCheck.CheckedChanged += new System.EventHandler(this.OnEnableCheckChanged);
			// 
			// StatusText
			// 
			this.StatusText.Location = new System.Drawing.Point(5, 25);
			this.StatusText.Margin = new System.Windows.Forms.Padding(0);
			this.StatusText.Name = ResourceStrings.Decrypt("", 59269);
			this.StatusText.Size = new System.Drawing.Size(112, 13);
			this.StatusText.TabIndex = 0;
			this.StatusText.Text = ResourceStrings.Decrypt("", 58090);
			// 
			// CreateButton
			// 
			this.CreateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.CreateButton.Location = new System.Drawing.Point(626, 10);
			this.CreateButton.Name = "btnUpdateFleet";
			this.CreateButton.Size = new System.Drawing.Size(80, 21);
			this.CreateButton.TabIndex = 2;
			this.CreateButton.Text = "Update Fleet";
			this.CreateButton.Click += new System.EventHandler(this.OnSaveClick);
			// 
			// DeleteButton
			// 
			this.DeleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.DeleteButton.Location = new System.Drawing.Point(712, 10);
			this.DeleteButton.Name = "simpleButton4";
			this.DeleteButton.Size = new System.Drawing.Size(81, 21);
			this.DeleteButton.TabIndex = 3;
			this.DeleteButton.Text = "Fleet Options";
			this.DeleteButton.Click += new System.EventHandler(this.OnDeleteClick);
			// 
			// parametersGroup
			// 
			this.parametersGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.parametersGroup.Controls.Add(this.detailsGroup);
			this.parametersGroup.Controls.Add(this.advancedGroup);
			this.parametersGroup.Controls.Add(this.FindModeThreeCheck);
			this.parametersGroup.Controls.Add(this.FindTextEdit);
			this.parametersGroup.Controls.Add(this.FindModeTwoCheck);
			this.parametersGroup.Controls.Add(this.FindModeOneCheck);
			this.parametersGroup.Controls.Add(this.FindModeZeroCheck);
			this.parametersGroup.Controls.Add(this.removeButton);
			this.parametersGroup.Controls.Add(this.findNextButton);
			this.parametersGroup.Controls.Add(this.moveDownButton);
			this.parametersGroup.Location = new System.Drawing.Point(5, 189);
			this.parametersGroup.Name = "FleetPlatformOptionsSection";
			this.parametersGroup.Size = new System.Drawing.Size(401, 263);
			this.parametersGroup.TabIndex = 1;
			this.parametersGroup.Text = "Requested Fleet Platform Options";
			// 
			// detailsGroup
			// 
			this.detailsGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.detailsGroup.Controls.Add(this.IgnoreAmpersandCheck);
			this.detailsGroup.Controls.Add(this.MatchWholeWordCheck);
			this.detailsGroup.Controls.Add(this.MatchCaseCheck);
			this.detailsGroup.Location = new System.Drawing.Point(213, 146);
			this.detailsGroup.Name = ResourceStrings.Decrypt("", 59074);
			this.detailsGroup.Size = new System.Drawing.Size(185, 113);
			this.detailsGroup.TabIndex = 9;
			this.detailsGroup.Text = ResourceStrings.Decrypt("", 62489);
			// 
			// IgnoreAmpersandCheck
			// 
			this.IgnoreAmpersandCheck.Location = new System.Drawing.Point(7, 68);
			this.IgnoreAmpersandCheck.Name = ResourceStrings.Decrypt("", 60352);
			this.IgnoreAmpersandCheck.Properties.AutoWidth = true;
			this.IgnoreAmpersandCheck.Properties.Caption = ResourceStrings.Decrypt("", 60210);
			this.IgnoreAmpersandCheck.Size = new System.Drawing.Size(142, 20);
			this.IgnoreAmpersandCheck.TabIndex = 2;
			// 
			// MatchWholeWordCheck
			// 
			this.MatchWholeWordCheck.Location = new System.Drawing.Point(7, 46);
			this.MatchWholeWordCheck.Name = ResourceStrings.Decrypt("", 59579);
			this.MatchWholeWordCheck.Properties.AutoWidth = true;
			this.MatchWholeWordCheck.Properties.Caption = ResourceStrings.Decrypt("", 60255);
			this.MatchWholeWordCheck.Size = new System.Drawing.Size(110, 20);
			this.MatchWholeWordCheck.TabIndex = 1;
			// 
			// MatchCaseCheck
			// 
			this.MatchCaseCheck.Location = new System.Drawing.Point(7, 24);
			this.MatchCaseCheck.Name = ResourceStrings.Decrypt("", 62017);
			this.MatchCaseCheck.Properties.AutoWidth = true;
			this.MatchCaseCheck.Properties.Caption = ResourceStrings.Decrypt("", 57994);
			this.MatchCaseCheck.Size = new System.Drawing.Size(77, 20);
			this.MatchCaseCheck.TabIndex = 0;
			// 
			// advancedGroup
			// 
			this.advancedGroup.Controls.Add(this.TranslationPropertiesCheck);
			this.advancedGroup.Controls.Add(this.OriginalPropertiesCheck);
			this.advancedGroup.Controls.Add(this.ElementNamesCheck);
			this.advancedGroup.Controls.Add(this.ClassNamesCheck);
			this.advancedGroup.Location = new System.Drawing.Point(7, 146);
			this.advancedGroup.Name = "panelControl2";
			this.advancedGroup.Size = new System.Drawing.Size(200, 113);
			this.advancedGroup.TabIndex = 8;
			this.advancedGroup.Text = "Options";
			// 
			// TranslationPropertiesCheck
			// 
			this.TranslationPropertiesCheck.Location = new System.Drawing.Point(7, 88);
			this.TranslationPropertiesCheck.Name = "CheckboxFleetDownloadToTheDevice";
			this.TranslationPropertiesCheck.Properties.AutoWidth = true;
			this.TranslationPropertiesCheck.Properties.Caption = "Download To The Device";
			this.TranslationPropertiesCheck.Size = new System.Drawing.Size(99, 20);
			this.TranslationPropertiesCheck.TabIndex = 3;
			this.TranslationPropertiesCheck.CheckedChanged += new System.EventHandler(this.UpdateControlStates);
			// 
			// OriginalPropertiesCheck
			// 
			this.OriginalPropertiesCheck.Location = new System.Drawing.Point(7, 66);
			this.OriginalPropertiesCheck.Name = "CheckboxFleetDownloadToTheServer";
			this.OriginalPropertiesCheck.Properties.AutoWidth = true;
			this.OriginalPropertiesCheck.Properties.Caption = "Download To The Server";
			this.OriginalPropertiesCheck.Size = new System.Drawing.Size(82, 20);
			this.OriginalPropertiesCheck.TabIndex = 2;
			this.OriginalPropertiesCheck.CheckedChanged += new System.EventHandler(this.UpdateControlStates);
			// 
			// ElementNamesCheck
			// 
			this.ElementNamesCheck.Location = new System.Drawing.Point(7, 44);
			this.ElementNamesCheck.Name = "CheckboxFleetUploadToTheDevice";
			this.ElementNamesCheck.Properties.AutoWidth = true;
			this.ElementNamesCheck.Properties.Caption = "Upload To The Device";
			this.ElementNamesCheck.Size = new System.Drawing.Size(95, 20);
			this.ElementNamesCheck.TabIndex = 1;
			this.ElementNamesCheck.CheckedChanged += new System.EventHandler(this.UpdateControlStates);
			// 
			// ClassNamesCheck
			// 
			this.ClassNamesCheck.Location = new System.Drawing.Point(7, 22);
			this.ClassNamesCheck.Name = "CheckboxFleetUploadToTheServer";
			this.ClassNamesCheck.Properties.AutoWidth = true;
			this.ClassNamesCheck.Properties.Caption = "Upload To The Server";
			this.ClassNamesCheck.Size = new System.Drawing.Size(82, 20);
			this.ClassNamesCheck.TabIndex = 0;
			this.ClassNamesCheck.CheckedChanged += new System.EventHandler(this.UpdateControlStates);
			// 
			// FindModeThreeCheck
			// 
			this.FindModeThreeCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.FindModeThreeCheck.Location = new System.Drawing.Point(5, 121);
			this.FindModeThreeCheck.Name = "chkSecondScheme";
			this.FindModeThreeCheck.Properties.Caption = "Second Scheme";
			this.FindModeThreeCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.FindModeThreeCheck.Properties.RadioGroupIndex = 33;
			this.FindModeThreeCheck.Size = new System.Drawing.Size(392, 20);
			this.FindModeThreeCheck.TabIndex = 7;
			this.FindModeThreeCheck.TabStop = false;
			this.FindModeThreeCheck.Tag = ResourceStrings.Decrypt("", 59712);
			this.FindModeThreeCheck.CheckedChanged += new System.EventHandler(this.OnFindModeChanged);
			// 
			// FindTextEdit
			// 
			this.FindTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.FindTextEdit.Enabled = false;
			this.FindTextEdit.Location = new System.Drawing.Point(70, 99);
			this.FindTextEdit.Name = ResourceStrings.Decrypt("", 59680);
			this.FindTextEdit.Size = new System.Drawing.Size(326, 20);
			this.FindTextEdit.TabIndex = 6;
			this.FindTextEdit.TextChanged += new System.EventHandler(this.UpdateControlStates);
			this.FindTextEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleEnterKeyClick);
			// 
			// FindModeTwoCheck
			// 
			this.FindModeTwoCheck.Location = new System.Drawing.Point(5, 99);
			this.FindModeTwoCheck.Name = ResourceStrings.Decrypt("", 57463);
			this.FindModeTwoCheck.Properties.Caption = ResourceStrings.Decrypt("", 60208);
			this.FindModeTwoCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.FindModeTwoCheck.Properties.RadioGroupIndex = 33;
			this.FindModeTwoCheck.Size = new System.Drawing.Size(60, 20);
			this.FindModeTwoCheck.TabIndex = 5;
			this.FindModeTwoCheck.TabStop = false;
			this.FindModeTwoCheck.Tag = ResourceStrings.Decrypt("", 61491);
			this.FindModeTwoCheck.CheckedChanged += new System.EventHandler(this.OnFindModeChanged);
			// 
			// FindModeOneCheck
			// 
			this.FindModeOneCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.FindModeOneCheck.Location = new System.Drawing.Point(5, 77);
			this.FindModeOneCheck.Name = ResourceStrings.Decrypt("", 61424);
			this.FindModeOneCheck.Properties.Caption = ResourceStrings.Decrypt("", 59240);
			this.FindModeOneCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.FindModeOneCheck.Properties.RadioGroupIndex = 33;
			this.FindModeOneCheck.Size = new System.Drawing.Size(392, 20);
			this.FindModeOneCheck.TabIndex = 4;
			this.FindModeOneCheck.TabStop = false;
			this.FindModeOneCheck.Tag = ResourceStrings.Decrypt("", 59777);
			this.FindModeOneCheck.CheckedChanged += new System.EventHandler(this.OnFindModeChanged);
			// 
			// FindModeZeroCheck
			// 
			this.FindModeZeroCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.FindModeZeroCheck.EditValue = true;
			this.FindModeZeroCheck.Location = new System.Drawing.Point(5, 55);
			this.FindModeZeroCheck.Name = ResourceStrings.Decrypt("", 58648);
			this.FindModeZeroCheck.Properties.Caption = ResourceStrings.Decrypt("", 59355);
			this.FindModeZeroCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.FindModeZeroCheck.Properties.RadioGroupIndex = 33;
			this.FindModeZeroCheck.Size = new System.Drawing.Size(391, 20);
			this.FindModeZeroCheck.TabIndex = 3;
			this.FindModeZeroCheck.Tag = ResourceStrings.Decrypt("", 61129);
			this.FindModeZeroCheck.CheckedChanged += new System.EventHandler(this.OnFindModeChanged);
			// 
			// LanguageGroup
			// 
			this.LanguageGroup.Controls.Add(this.ProgressPanel);
			this.LanguageGroup.Controls.Add(this.parametersGroup);
			this.LanguageGroup.Controls.Add(this.ElementTree);
			this.LanguageGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LanguageGroup.Location = new System.Drawing.Point(0, 0);
			this.LanguageGroup.Name = ResourceStrings.Decrypt("", 61684);
			this.LanguageGroup.Size = new System.Drawing.Size(411, 457);
			this.LanguageGroup.TabIndex = 4;
			this.LanguageGroup.Text = ResourceStrings.Decrypt("", 61802);
			// 
			// ProgressPanel
			// 
			this.ProgressPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.ProgressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.ProgressPanel.Appearance.Options.UseBackColor = true;
			this.ProgressPanel.AppearanceCaption.Font = new System.Drawing.Font(ResourceStrings.Decrypt("", 62922), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.ProgressPanel.AppearanceCaption.Options.UseFont = true;
			this.ProgressPanel.AppearanceDescription.Font = new System.Drawing.Font(ResourceStrings.Decrypt("", 62922), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.ProgressPanel.AppearanceDescription.Options.UseFont = true;
			this.ProgressPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.ProgressPanel.Description = ResourceStrings.Decrypt("", 60273);
			this.ProgressPanel.ImageHorzOffset = 20;
			this.ProgressPanel.Location = new System.Drawing.Point(118, 89);
			this.ProgressPanel.Name = ResourceStrings.Decrypt("", 62519);
			this.ProgressPanel.ShowCaption = false;
			this.ProgressPanel.Size = new System.Drawing.Size(160, 39);
			this.ProgressPanel.TabIndex = 6;
			this.ProgressPanel.Visible = false;
			// 
			// LanguageLookUp
			// 
			this.LanguageLookUp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.LanguageLookUp.Location = new System.Drawing.Point(64, 11);
			this.LanguageLookUp.Name = "NeedUploadSchemesList";
			this.LanguageLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.LanguageLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("fileName", "fileName"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Valid", "Valid", 40, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
			this.LanguageLookUp.Properties.DisplayMember = "fileName";
			this.LanguageLookUp.Properties.DropDownRows = 20;
			this.LanguageLookUp.Properties.NullText = "";
			this.LanguageLookUp.Properties.ShowFooter = false;
			this.LanguageLookUp.Properties.ValueMember = "fileName";
			this.LanguageLookUp.Size = new System.Drawing.Size(556, 20);
			this.LanguageLookUp.TabIndex = 1;
			this.LanguageLookUp.EditValueChanged += new System.EventHandler(this.OnLoadStarted);
			this.LanguageLookUp.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnLanguageChanging);
			// 
			// ImageOpenDialog
			// 
			this.ImageOpenDialog.RestoreDirectory = true;
			// 
			// TreeLoadWorker
			// 
			this.TreeLoadWorker.WorkerReportsProgress = false;
			this.TreeLoadWorker.WorkerSupportsCancellation = false;
			this.TreeLoadWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.LoadTreeWork);
			this.TreeLoadWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnLoadTreeCompleted);
			// 
			// ContentSplitter
			// 
			this.ContentSplitter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ContentSplitter.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
			this.ContentSplitter.Location = new System.Drawing.Point(12, 38);
			this.ContentSplitter.Name = ResourceStrings.Decrypt("", 60470);
			this.ContentSplitter.Panel1.Controls.Add(this.LanguageGroup);
			this.ContentSplitter.Panel1.MinSize = 380;
			this.ContentSplitter.Panel2.Controls.Add(this.ActionGroup);
			this.ContentSplitter.Panel2.MinSize = 360;
			this.ContentSplitter.Size = new System.Drawing.Size(781, 457);
			this.ContentSplitter.SplitterPosition = 360;
			this.ContentSplitter.TabIndex = 4;
			// 
			// openFileDialog
			// 
			this.openFileDialog.FileName = ResourceStrings.Decrypt("", 62505);
			// 
			// TranslatorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(801, 507);
			this.Controls.Add(this.ContentSplitter);
			this.Controls.Add(this.DeleteButton);
			this.Controls.Add(this.CreateButton);
			this.Controls.Add(this.LanguageLookUp);
			this.Controls.Add(this.statusLabel);
			this.IconOptions.ShowIcon = false;
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(803, 425);
			this.Name = "Form1";
			this.ShowInTaskbar = false;
			this.Text = "Fleet";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
			this.Load += new System.EventHandler(this.LoadLanguages);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleSearchShortcut);
			this.treeContextMenu.ResumeLayout(false);
			this.imagePanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.titleGroup)).EndInit();
			this.titleGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.titleEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.filesGroup)).EndInit();
			this.filesGroup.ResumeLayout(false);
			this.filesGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fontsGroup)).EndInit();
			this.fontsGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imagePreview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.smallIconBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reportsGroup)).EndInit();
			this.reportsGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.captionEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.descriptionEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.programGroup)).EndInit();
			this.programGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.commentEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shellGroup)).EndInit();
			this.shellGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.notesMemo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shellNotesEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textObjectsGroup)).EndInit();
			this.textObjectsGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.hintMemo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.remarksMemo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picturesGroup)).EndInit();
			this.picturesGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.descriptionEdit2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.headerMemo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valuesGroup)).EndInit();
			this.valuesGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fontNameEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.localeGroup)).EndInit();
			this.localeGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.localeEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.keyEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonsGroup)).EndInit();
			this.buttonsGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ImagePreview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.logoBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ActionGroup)).EndInit();
			this.ActionGroup.ResumeLayout(false);
			this.ActionGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.OriginalLanguageCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parametersGroup)).EndInit();
			this.parametersGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.detailsGroup)).EndInit();
			this.detailsGroup.ResumeLayout(false);
			this.detailsGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.IgnoreAmpersandCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MatchWholeWordCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MatchCaseCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.advancedGroup)).EndInit();
			this.advancedGroup.ResumeLayout(false);
			this.advancedGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.TranslationPropertiesCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.OriginalPropertiesCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ElementNamesCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ClassNamesCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FindModeThreeCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FindTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FindModeTwoCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FindModeOneCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FindModeZeroCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LanguageGroup)).EndInit();
			this.LanguageGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.LanguageLookUp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ContentSplitter.Panel1)).EndInit();
			this.ContentSplitter.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ContentSplitter.Panel2)).EndInit();
			this.ContentSplitter.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ContentSplitter)).EndInit();
			this.ContentSplitter.ResumeLayout(false);
			this.ResumeLayout(false);

        }
    }
}
