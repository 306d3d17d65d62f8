using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarraTix.UI;

namespace ZennoDor.UI
{
	public partial class TranslatorForm : XtraForm
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranslatorForm));
			this.statusLabel = new System.Windows.Forms.Label();
			this.nodeTree = new System.Windows.Forms.TreeView();
			this.treeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.importMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.removeButton = new DevExpress.XtraEditors.SimpleButton();
			this.exportButton = new DevExpress.XtraEditors.SimpleButton();
			this.importButton = new DevExpress.XtraEditors.SimpleButton();
			this.itemsPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.textGroup = new DevExpress.XtraEditors.GroupControl();
			this.textValueEdit = new DevExpress.XtraEditors.TextEdit();
			this.textNameLabel = new System.Windows.Forms.Label();
			this.textValueLabel = new System.Windows.Forms.Label();
			this.tooltipEdit = new DevExpress.XtraEditors.TextEdit();
			this.tooltipGroup = new DevExpress.XtraEditors.GroupControl();
			this.fontComboBox = new System.Windows.Forms.ComboBox();
			this.fontSizeBox = new System.Windows.Forms.TextBox();
			this.fontLabel = new System.Windows.Forms.Label();
			this.fontSizeLabel = new System.Windows.Forms.Label();
			this.fontGroup = new DevExpress.XtraEditors.GroupControl();
			this.addButton = new DevExpress.XtraEditors.SimpleButton();
			this.iconPreview = new System.Windows.Forms.PictureBox();
			this.imagePreview = new System.Windows.Forms.PictureBox();
			this.imageLabel = new System.Windows.Forms.Label();
			this.imageNameLabel = new System.Windows.Forms.Label();
			this.iconGroup = new DevExpress.XtraEditors.GroupControl();
			this.imageNameEdit = new DevExpress.XtraEditors.TextEdit();
			this.captionEdit = new DevExpress.XtraEditors.TextEdit();
			this.imageSizeLabel = new System.Windows.Forms.Label();
			this.imageWidthLabel = new System.Windows.Forms.Label();
			this.pageGroup = new DevExpress.XtraEditors.GroupControl();
			this.labelEdit = new DevExpress.XtraEditors.TextEdit();
			this.hintEdit = new DevExpress.XtraEditors.TextEdit();
			this.pageNameLabel = new System.Windows.Forms.Label();
			this.pageTitleLabel = new System.Windows.Forms.Label();
			this.descriptionGroup = new DevExpress.XtraEditors.GroupControl();
			this.descriptionMemo = new DevExpress.XtraEditors.MemoEdit();
			this.descriptionTextMemo = new DevExpress.XtraEditors.MemoEdit();
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.descriptionTextLabel = new System.Windows.Forms.Label();
			this.sampleGroup = new DevExpress.XtraEditors.GroupControl();
			this.commentMemo = new DevExpress.XtraEditors.MemoEdit();
			this.parametersTextMemo = new DevExpress.XtraEditors.MemoEdit();
			this.parametersLabel = new System.Windows.Forms.Label();
			this.parametersTextLabel = new System.Windows.Forms.Label();
			this.programGroup = new DevExpress.XtraEditors.GroupControl();
			this.closingMemo = new DevExpress.XtraEditors.MemoEdit();
			this.remarksMemo = new DevExpress.XtraEditors.MemoEdit();
			this.valueLabel = new System.Windows.Forms.Label();
			this.valueTextLabel = new System.Windows.Forms.Label();
			this.parametersGroup = new DevExpress.XtraEditors.GroupControl();
			this.fontFamilyCombo = new System.Windows.Forms.ComboBox();
			this.fontFamilyLabel = new System.Windows.Forms.Label();
			this.fontNoteLabel = new System.Windows.Forms.Label();
			this.fontSampleEdit = new DevExpress.XtraEditors.TextEdit();
			this.sourceGroup = new DevExpress.XtraEditors.GroupControl();
			this.secondValueEdit = new DevExpress.XtraEditors.TextEdit();
			this.sourceLabel = new System.Windows.Forms.Label();
			this.sourceNameLabel = new System.Windows.Forms.Label();
			this.targetEdit = new DevExpress.XtraEditors.TextEdit();
			this.connectionGroup = new DevExpress.XtraEditors.GroupControl();
			this.connectButton = new DevExpress.XtraEditors.SimpleButton();
			this.flagPicture = new System.Windows.Forms.PictureBox();
			this.flagPreview = new System.Windows.Forms.PictureBox();
			this.flagLabel = new System.Windows.Forms.Label();
			this.flagNameLabel = new System.Windows.Forms.Label();
			this.containerGroup = new DevExpress.XtraEditors.GroupControl();
			this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
			this.attributeLookup = new DevExpress.XtraEditors.LookUpEdit();
			this.imageDialog2 = new System.Windows.Forms.OpenFileDialog();
			this.loadWorker = new BackgroundWorkerWithToken();
			this.mainSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
			this.exportDialog = new System.Windows.Forms.SaveFileDialog();
			this.openDialog = new System.Windows.Forms.OpenFileDialog();
			this.imageDialog = new System.Windows.Forms.OpenFileDialog();
			this.languageGroup = new DevExpress.XtraEditors.GroupControl();
			this.loadLabel = new System.Windows.Forms.Label();
			this.LanguageCombo = new System.Windows.Forms.ComboBox();
			this.OverrideCheck = new DevExpress.XtraEditors.CheckEdit();
			this.statusText = new DevExpress.XtraEditors.LabelControl();
			this.saveButton = new DevExpress.XtraEditors.SimpleButton();
			this.loadButton = new DevExpress.XtraEditors.SimpleButton();
			this.mainGroup = new DevExpress.XtraEditors.GroupControl();
			this.optionsGroup = new DevExpress.XtraEditors.GroupControl();
			this.boldCheck = new DevExpress.XtraEditors.CheckEdit();
			this.italicCheck = new DevExpress.XtraEditors.CheckEdit();
			this.searchRegexCheck = new DevExpress.XtraEditors.CheckEdit();
			this.filterGroup = new DevExpress.XtraEditors.GroupControl();
			this.rtlCheck = new DevExpress.XtraEditors.CheckEdit();
			this.searchSourceCheck = new DevExpress.XtraEditors.CheckEdit();
			this.matchNameCheck = new DevExpress.XtraEditors.CheckEdit();
			this.enabledCheck = new DevExpress.XtraEditors.CheckEdit();
			this.targetCheck = new DevExpress.XtraEditors.CheckEdit();
			this.searchEdit = new DevExpress.XtraEditors.TextEdit();
			this.enableFilterCheck = new DevExpress.XtraEditors.CheckEdit();
			this.autoTranslateCheck = new DevExpress.XtraEditors.CheckEdit();
			this.ignoreCaseCheck = new DevExpress.XtraEditors.CheckEdit();
			this.treeContextMenu.SuspendLayout();
			this.itemsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textGroup)).BeginInit();
			this.textGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textValueEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tooltipEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tooltipGroup)).BeginInit();
			this.tooltipGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fontGroup)).BeginInit();
			this.fontGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.iconPreview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imagePreview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.iconGroup)).BeginInit();
			this.iconGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imageNameEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.captionEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pageGroup)).BeginInit();
			this.pageGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hintEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.descriptionGroup)).BeginInit();
			this.descriptionGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.descriptionMemo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.descriptionTextMemo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleGroup)).BeginInit();
			this.sampleGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.commentMemo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parametersTextMemo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.programGroup)).BeginInit();
			this.programGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.closingMemo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.remarksMemo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parametersGroup)).BeginInit();
			this.parametersGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fontSampleEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceGroup)).BeginInit();
			this.sourceGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.secondValueEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.targetEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.connectionGroup)).BeginInit();
			this.connectionGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.flagPicture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flagPreview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.containerGroup)).BeginInit();
			this.containerGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.attributeLookup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
			this.mainSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer.Panel1)).BeginInit();
			this.mainSplitContainer.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer.Panel2)).BeginInit();
			this.mainSplitContainer.Panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.languageGroup)).BeginInit();
			this.languageGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.OverrideCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainGroup)).BeginInit();
			this.mainGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.optionsGroup)).BeginInit();
			this.optionsGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.boldCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.italicCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.searchRegexCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.filterGroup)).BeginInit();
			this.filterGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rtlCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.searchSourceCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.matchNameCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.enabledCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.targetCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.searchEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.enableFilterCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.autoTranslateCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ignoreCaseCheck.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// statusLabel
			// 
			this.statusLabel.Location = new System.Drawing.Point(9, 10);
			this.statusLabel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 10);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(52, 21);
			this.statusLabel.TabIndex = 0;
			this.statusLabel.Text = "Projects";
			this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nodeTree
			// 
			this.nodeTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.nodeTree.ContextMenuStrip = this.treeContextMenu;
			this.nodeTree.HideSelection = false;
			this.nodeTree.ImageIndex = 0;
			this.nodeTree.ImageList = this.imageList;
			this.nodeTree.Location = new System.Drawing.Point(5, 24);
			this.nodeTree.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
			this.nodeTree.Name = "nodeTree";
			this.nodeTree.RightToLeftLayout = true;
			this.nodeTree.SelectedImageIndex = 0;
			this.nodeTree.Size = new System.Drawing.Size(401, 160);
			this.nodeTree.TabIndex = 0;
			this.nodeTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeNodeSelected);
			// 
			// treeContextMenu
			// 
			this.treeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteMenuItem,
            this.exportMenuItem,
            this.importMenuItem});
			this.treeContextMenu.Name = "treeContextMenu";
			this.treeContextMenu.ShowImageMargin = false;
			this.treeContextMenu.Size = new System.Drawing.Size(161, 70);
			// 
			// deleteMenuItem
			// 
			this.deleteMenuItem.Name = "deleteMenuItem";
			this.deleteMenuItem.Size = new System.Drawing.Size(160, 22);
			this.deleteMenuItem.Text = "Add Project";
			this.deleteMenuItem.Click += new System.EventHandler(this.SaveSampleLanguage);
			// 
			// exportMenuItem
			// 
			this.exportMenuItem.Name = "exportMenuItem";
			this.exportMenuItem.Size = new System.Drawing.Size(160, 22);
			this.exportMenuItem.Text = "Add Subfolder";
			this.exportMenuItem.Click += new System.EventHandler(this.ExportToExcel);
			// 
			// importMenuItem
			// 
			this.importMenuItem.Name = "importMenuItem";
			this.importMenuItem.Size = new System.Drawing.Size(160, 22);
			this.importMenuItem.Text = "Build Default Config";
			this.importMenuItem.Click += new System.EventHandler(this.ImportFromExcel);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("edi.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Empty;
			this.imageList.Images.SetKeyName(0, "folders (1).png");
			this.imageList.Images.SetKeyName(1, "folder_add.png");
			this.imageList.Images.SetKeyName(2, "folder_open_txt.png");
			this.imageList.Images.SetKeyName(3, "report3.png");
			this.imageList.Images.SetKeyName(4, "report3_sel.png");
			this.imageList.Images.SetKeyName(5, "report4.png");
			this.imageList.Images.SetKeyName(6, "report4_sel.png");
			this.imageList.Images.SetKeyName(7, "legend.png");
			this.imageList.Images.SetKeyName(8, "legend_sel.png");
			this.imageList.Images.SetKeyName(9, "symbols.png");
			this.imageList.Images.SetKeyName(10, "symbols_sel.png");
			this.imageList.Images.SetKeyName(11, "path.png");
			this.imageList.Images.SetKeyName(12, "path_sel.png");
			this.imageList.Images.SetKeyName(13, "entity.png");
			this.imageList.Images.SetKeyName(14, "entity_sel.png");
			this.imageList.Images.SetKeyName(15, "graphmodel.png");
			this.imageList.Images.SetKeyName(16, "graphmodel_sel.png");
			this.imageList.Images.SetKeyName(17, "project.png");
			this.imageList.Images.SetKeyName(18, "project_sel.png");
			this.imageList.Images.SetKeyName(19, "section.png");
			this.imageList.Images.SetKeyName(20, "section_sel.png");
			// 
			// removeButton
			// 
			this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.removeButton.Location = new System.Drawing.Point(260, 24);
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new System.Drawing.Size(136, 23);
			this.removeButton.TabIndex = 2;
			this.removeButton.Click += new System.EventHandler(this.ToggleViewMode);
			// 
			// exportButton
			// 
			this.exportButton.Location = new System.Drawing.Point(106, 24);
			this.exportButton.Name = "exportButton";
			this.exportButton.Size = new System.Drawing.Size(95, 23);
			this.exportButton.TabIndex = 1;
			this.exportButton.Text = "Next";
			this.exportButton.Click += new System.EventHandler(this.SelectNextMatch);
			// 
			// importButton
			// 
			this.importButton.Location = new System.Drawing.Point(5, 24);
			this.importButton.Name = "importButton";
			this.importButton.Size = new System.Drawing.Size(95, 23);
			this.importButton.TabIndex = 0;
			this.importButton.Text = "Previous";
			this.importButton.Click += new System.EventHandler(this.SelectPreviousMatch);
			// 
			// itemsPanel
			// 
			this.itemsPanel.AutoScroll = true;
			this.itemsPanel.Controls.Add(this.textGroup);
			this.itemsPanel.Controls.Add(this.tooltipGroup);
			this.itemsPanel.Controls.Add(this.fontGroup);
			this.itemsPanel.Controls.Add(this.iconGroup);
			this.itemsPanel.Controls.Add(this.pageGroup);
			this.itemsPanel.Controls.Add(this.descriptionGroup);
			this.itemsPanel.Controls.Add(this.sampleGroup);
			this.itemsPanel.Controls.Add(this.programGroup);
			this.itemsPanel.Controls.Add(this.parametersGroup);
			this.itemsPanel.Controls.Add(this.sourceGroup);
			this.itemsPanel.Controls.Add(this.connectionGroup);
			this.itemsPanel.Margin = new System.Windows.Forms.Padding(0);
			this.itemsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
												| System.Windows.Forms.AnchorStyles.Left)
												| System.Windows.Forms.AnchorStyles.Right)));
			this.itemsPanel.Location = new System.Drawing.Point(2, 69);
			this.itemsPanel.Name = "itemsPanel";
			this.itemsPanel.Size = new System.Drawing.Size(357, 385);
			this.itemsPanel.TabIndex = 4;
			this.itemsPanel.Resize += new System.EventHandler(this.OnItemsPanelResize);
			// 
			// textGroup
			// 
			this.textGroup.Controls.Add(this.textValueEdit);
			this.textGroup.Controls.Add(this.textNameLabel);
			this.textGroup.Controls.Add(this.textValueLabel);
			this.textGroup.Controls.Add(this.tooltipEdit);
			this.textGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.textGroup.Location = new System.Drawing.Point(3, 3);
			this.textGroup.Name = "textGroup";
			this.textGroup.Size = new System.Drawing.Size(330, 70);
			this.textGroup.TabIndex = 0;
			this.textGroup.Text = "Project";
			this.textGroup.Visible = false;
			// 
			// textValueEdit
			// 
			this.textValueEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textValueEdit.Location = new System.Drawing.Point(85, 46);
			this.textValueEdit.Name = "textValueEdit";
			this.textValueEdit.Size = new System.Drawing.Size(241, 20);
			this.textValueEdit.TabIndex = 3;
			this.textValueEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleCtrlEnterKeyPress);
			// 
			// textNameLabel
			// 
			this.textNameLabel.Location = new System.Drawing.Point(2, 45);
			this.textNameLabel.Margin = new System.Windows.Forms.Padding(0);
			this.textNameLabel.Name = "textNameLabel";
			this.textNameLabel.Size = new System.Drawing.Size(80, 20);
			this.textNameLabel.TabIndex = 2;
			this.textNameLabel.Text = "Folder";
			this.textNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textValueLabel
			// 
			this.textValueLabel.Location = new System.Drawing.Point(2, 22);
			this.textValueLabel.Margin = new System.Windows.Forms.Padding(0);
			this.textValueLabel.Name = "textValueLabel";
			this.textValueLabel.Size = new System.Drawing.Size(80, 20);
			this.textValueLabel.TabIndex = 0;
			this.textValueLabel.Text = "Name";
			this.textValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tooltipEdit
			// 
			this.tooltipEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tooltipEdit.Location = new System.Drawing.Point(85, 23);
			this.tooltipEdit.Name = "tooltipEdit";
			this.tooltipEdit.Properties.ReadOnly = true;
			this.tooltipEdit.Size = new System.Drawing.Size(241, 20);
			this.tooltipEdit.TabIndex = 1;
			// 
			// tooltipGroup
			// 
			this.tooltipGroup.Controls.Add(this.fontComboBox);
			this.tooltipGroup.Controls.Add(this.fontSizeBox);
			this.tooltipGroup.Controls.Add(this.fontLabel);
			this.tooltipGroup.Controls.Add(this.fontSizeLabel);
			this.tooltipGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.tooltipGroup.Location = new System.Drawing.Point(3, 79);
			this.tooltipGroup.Name = "tooltipGroup";
			this.tooltipGroup.Size = new System.Drawing.Size(330, 74);
			this.tooltipGroup.TabIndex = 1;
			this.tooltipGroup.Text = "Section";
			this.tooltipGroup.Visible = false;
			// 
			// fontComboBox
			// 
			this.fontComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.fontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fontComboBox.FormattingEnabled = true;
			this.fontComboBox.Items.AddRange(new object[] {
            "0",
            "1",
            "2"});
			this.fontComboBox.Location = new System.Drawing.Point(85, 48);
			this.fontComboBox.Margin = new System.Windows.Forms.Padding(0);
			this.fontComboBox.Name = "fontComboBox";
			this.fontComboBox.Size = new System.Drawing.Size(241, 21);
			this.fontComboBox.TabIndex = 3;
			// 
			// fontSizeBox
			// 
			this.fontSizeBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.fontSizeBox.Location = new System.Drawing.Point(85, 24);
			this.fontSizeBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.fontSizeBox.Name = "fontSizeBox";
			this.fontSizeBox.ReadOnly = true;
			this.fontSizeBox.Size = new System.Drawing.Size(240, 21);
			this.fontSizeBox.TabIndex = 1;
			this.fontSizeBox.TabStop = false;
			// 
			// fontLabel
			// 
			this.fontLabel.Location = new System.Drawing.Point(3, 48);
			this.fontLabel.Margin = new System.Windows.Forms.Padding(0);
			this.fontLabel.Name = "fontLabel";
			this.fontLabel.Size = new System.Drawing.Size(80, 20);
			this.fontLabel.TabIndex = 2;
			this.fontLabel.Text = "Section";
			this.fontLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fontSizeLabel
			// 
			this.fontSizeLabel.Location = new System.Drawing.Point(2, 24);
			this.fontSizeLabel.Margin = new System.Windows.Forms.Padding(0);
			this.fontSizeLabel.Name = "fontSizeLabel";
			this.fontSizeLabel.Size = new System.Drawing.Size(80, 20);
			this.fontSizeLabel.TabIndex = 0;
			this.fontSizeLabel.Text = "Project";
			this.fontSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fontGroup
			// 
			this.fontGroup.Controls.Add(this.addButton);
			this.fontGroup.Controls.Add(this.iconPreview);
			this.fontGroup.Controls.Add(this.imagePreview);
			this.fontGroup.Controls.Add(this.imageLabel);
			this.fontGroup.Controls.Add(this.imageNameLabel);
			this.fontGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.fontGroup.Location = new System.Drawing.Point(3, 159);
			this.fontGroup.Name = "fontGroup";
			this.fontGroup.Size = new System.Drawing.Size(330, 72);
			this.fontGroup.TabIndex = 1;
			this.fontGroup.Text = "Symbols";
			this.fontGroup.Visible = false;
			// 
			// addButton
			// 
			this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addButton.Location = new System.Drawing.Point(243, 48);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(83, 20);
			this.addButton.TabIndex = 2;
			this.addButton.Text = "Browse...";
			this.addButton.Click += new System.EventHandler(this.OnBrowseImageClick);
			// 
			// iconPreview
			// 
			this.iconPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.iconPreview.Location = new System.Drawing.Point(85, 48);
			this.iconPreview.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.iconPreview.Name = "iconPreview";
			this.iconPreview.Size = new System.Drawing.Size(155, 20);
			this.iconPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.iconPreview.TabIndex = 9;
			this.iconPreview.TabStop = false;
			// 
			// imagePreview
			// 
			this.imagePreview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.imagePreview.Location = new System.Drawing.Point(85, 23);
			this.imagePreview.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
			this.imagePreview.Name = "imagePreview";
			this.imagePreview.Size = new System.Drawing.Size(155, 21);
			this.imagePreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.imagePreview.TabIndex = 8;
			this.imagePreview.TabStop = false;
			// 
			// imageLabel
			// 
			this.imageLabel.Location = new System.Drawing.Point(2, 48);
			this.imageLabel.Margin = new System.Windows.Forms.Padding(0);
			this.imageLabel.Name = "imageLabel";
			this.imageLabel.Size = new System.Drawing.Size(80, 20);
			this.imageLabel.TabIndex = 1;
			this.imageLabel.Text = "Image";
			this.imageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// imageNameLabel
			// 
			this.imageNameLabel.Location = new System.Drawing.Point(2, 24);
			this.imageNameLabel.Margin = new System.Windows.Forms.Padding(0);
			this.imageNameLabel.Name = "imageNameLabel";
			this.imageNameLabel.Size = new System.Drawing.Size(80, 20);
			this.imageNameLabel.TabIndex = 0;
			this.imageNameLabel.Text = "Name";
			this.imageNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// iconGroup
			// 
			this.iconGroup.Controls.Add(this.imageNameEdit);
			this.iconGroup.Controls.Add(this.captionEdit);
			this.iconGroup.Controls.Add(this.imageSizeLabel);
			this.iconGroup.Controls.Add(this.imageWidthLabel);
			this.iconGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.iconGroup.Location = new System.Drawing.Point(3, 237);
			this.iconGroup.Name = "iconGroup";
			this.iconGroup.Size = new System.Drawing.Size(330, 71);
			this.iconGroup.TabIndex = 3;
			this.iconGroup.Text = "Paths";
			this.iconGroup.Visible = false;
			// 
			// imageNameEdit
			// 
			this.imageNameEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.imageNameEdit.Location = new System.Drawing.Point(85, 47);
			this.imageNameEdit.Name = "imageNameEdit";
			this.imageNameEdit.Size = new System.Drawing.Size(241, 20);
			this.imageNameEdit.TabIndex = 3;
			this.imageNameEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleCtrlEnterKeyPress);
			// 
			// captionEdit
			// 
			this.captionEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.captionEdit.Location = new System.Drawing.Point(85, 24);
			this.captionEdit.Name = "captionEdit";
			this.captionEdit.Properties.ReadOnly = true;
			this.captionEdit.Size = new System.Drawing.Size(241, 20);
			this.captionEdit.TabIndex = 1;
			// 
			// imageSizeLabel
			// 
			this.imageSizeLabel.Location = new System.Drawing.Point(2, 44);
			this.imageSizeLabel.Margin = new System.Windows.Forms.Padding(0);
			this.imageSizeLabel.Name = "imageSizeLabel";
			this.imageSizeLabel.Size = new System.Drawing.Size(80, 20);
			this.imageSizeLabel.TabIndex = 2;
			this.imageSizeLabel.Text = "Folder";
			this.imageSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// imageWidthLabel
			// 
			this.imageWidthLabel.Location = new System.Drawing.Point(2, 24);
			this.imageWidthLabel.Margin = new System.Windows.Forms.Padding(0);
			this.imageWidthLabel.Name = "imageWidthLabel";
			this.imageWidthLabel.Size = new System.Drawing.Size(80, 20);
			this.imageWidthLabel.TabIndex = 0;
			this.imageWidthLabel.Text = "Section";
			this.imageWidthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pageGroup
			// 
			this.pageGroup.Controls.Add(this.labelEdit);
			this.pageGroup.Controls.Add(this.hintEdit);
			this.pageGroup.Controls.Add(this.pageNameLabel);
			this.pageGroup.Controls.Add(this.pageTitleLabel);
			this.pageGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.pageGroup.Location = new System.Drawing.Point(3, 314);
			this.pageGroup.Name = "pageGroup";
			this.pageGroup.Size = new System.Drawing.Size(330, 70);
			this.pageGroup.TabIndex = 4;
			this.pageGroup.Text = "Folder";
			this.pageGroup.Visible = false;
			// 
			// labelEdit
			// 
			this.labelEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelEdit.Location = new System.Drawing.Point(84, 46);
			this.labelEdit.Name = "labelEdit";
			this.labelEdit.Size = new System.Drawing.Size(242, 20);
			this.labelEdit.TabIndex = 3;
			this.labelEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleCtrlEnterKeyPress);
			// 
			// hintEdit
			// 
			this.hintEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.hintEdit.Location = new System.Drawing.Point(84, 23);
			this.hintEdit.Name = "hintEdit";
			this.hintEdit.Properties.ReadOnly = true;
			this.hintEdit.Size = new System.Drawing.Size(242, 20);
			this.hintEdit.TabIndex = 1;
			// 
			// pageNameLabel
			// 
			this.pageNameLabel.Location = new System.Drawing.Point(2, 43);
			this.pageNameLabel.Margin = new System.Windows.Forms.Padding(0);
			this.pageNameLabel.Name = "pageNameLabel";
			this.pageNameLabel.Size = new System.Drawing.Size(80, 20);
			this.pageNameLabel.TabIndex = 2;
			this.pageNameLabel.Text = "Folder";
			this.pageNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pageTitleLabel
			// 
			this.pageTitleLabel.Location = new System.Drawing.Point(2, 23);
			this.pageTitleLabel.Margin = new System.Windows.Forms.Padding(0);
			this.pageTitleLabel.Name = "pageTitleLabel";
			this.pageTitleLabel.Size = new System.Drawing.Size(80, 20);
			this.pageTitleLabel.TabIndex = 0;
			this.pageTitleLabel.Text = "Section";
			this.pageTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// descriptionGroup
			// 
			this.descriptionGroup.Controls.Add(this.descriptionMemo);
			this.descriptionGroup.Controls.Add(this.descriptionTextMemo);
			this.descriptionGroup.Controls.Add(this.descriptionLabel);
			this.descriptionGroup.Controls.Add(this.descriptionTextLabel);
			this.descriptionGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.descriptionGroup.Location = new System.Drawing.Point(3, 390);
			this.descriptionGroup.Name = "descriptionGroup";
			this.descriptionGroup.Size = new System.Drawing.Size(330, 141);
			this.descriptionGroup.TabIndex = 5;
			this.descriptionGroup.Text = "Path";
			this.descriptionGroup.Visible = false;
			// 
			// descriptionMemo
			// 
			this.descriptionMemo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.descriptionMemo.Location = new System.Drawing.Point(85, 82);
			this.descriptionMemo.Name = "descriptionMemo";
			this.descriptionMemo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.descriptionMemo.Properties.WordWrap = false;
			this.descriptionMemo.Size = new System.Drawing.Size(241, 56);
			this.descriptionMemo.TabIndex = 3;
			this.descriptionMemo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleCtrlEnterKeyPress);
			// 
			// descriptionTextMemo
			// 
			this.descriptionTextMemo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.descriptionTextMemo.Location = new System.Drawing.Point(85, 24);
			this.descriptionTextMemo.Name = "descriptionTextMemo";
			this.descriptionTextMemo.Properties.ReadOnly = true;
			this.descriptionTextMemo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.descriptionTextMemo.Properties.WordWrap = false;
			this.descriptionTextMemo.Size = new System.Drawing.Size(241, 56);
			this.descriptionTextMemo.TabIndex = 1;
			// 
			// descriptionLabel
			// 
			this.descriptionLabel.Location = new System.Drawing.Point(2, 81);
			this.descriptionLabel.Margin = new System.Windows.Forms.Padding(0);
			this.descriptionLabel.Name = "descriptionLabel";
			this.descriptionLabel.Size = new System.Drawing.Size(80, 20);
			this.descriptionLabel.TabIndex = 2;
			this.descriptionLabel.Text = "Folder";
			this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// descriptionTextLabel
			// 
			this.descriptionTextLabel.Location = new System.Drawing.Point(2, 21);
			this.descriptionTextLabel.Margin = new System.Windows.Forms.Padding(0);
			this.descriptionTextLabel.Name = "descriptionTextLabel";
			this.descriptionTextLabel.Size = new System.Drawing.Size(80, 20);
			this.descriptionTextLabel.TabIndex = 0;
			this.descriptionTextLabel.Text = "Name";
			this.descriptionTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sampleGroup
			// 
			this.sampleGroup.Controls.Add(this.commentMemo);
			this.sampleGroup.Controls.Add(this.parametersTextMemo);
			this.sampleGroup.Controls.Add(this.parametersLabel);
			this.sampleGroup.Controls.Add(this.parametersTextLabel);
			this.sampleGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.sampleGroup.Location = new System.Drawing.Point(3, 537);
			this.sampleGroup.Name = "sampleGroup";
			this.sampleGroup.Size = new System.Drawing.Size(330, 242);
			this.sampleGroup.TabIndex = 6;
			this.sampleGroup.Text = "Entitity";
			this.sampleGroup.Visible = false;
			// 
			// commentMemo
			// 
			this.commentMemo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.commentMemo.Location = new System.Drawing.Point(85, 131);
			this.commentMemo.Name = "commentMemo";
			this.commentMemo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.commentMemo.Properties.WordWrap = false;
			this.commentMemo.Size = new System.Drawing.Size(241, 106);
			this.commentMemo.TabIndex = 3;
			this.commentMemo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleCtrlEnterKeyPress);
			// 
			// parametersTextMemo
			// 
			this.parametersTextMemo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.parametersTextMemo.Location = new System.Drawing.Point(85, 24);
			this.parametersTextMemo.Name = "parametersTextMemo";
			this.parametersTextMemo.Properties.ReadOnly = true;
			this.parametersTextMemo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.parametersTextMemo.Properties.WordWrap = false;
			this.parametersTextMemo.Size = new System.Drawing.Size(241, 106);
			this.parametersTextMemo.TabIndex = 1;
			// 
			// parametersLabel
			// 
			this.parametersLabel.Location = new System.Drawing.Point(1, 130);
			this.parametersLabel.Margin = new System.Windows.Forms.Padding(0);
			this.parametersLabel.Name = "parametersLabel";
			this.parametersLabel.Size = new System.Drawing.Size(80, 20);
			this.parametersLabel.TabIndex = 2;
			this.parametersLabel.Text = "Folder";
			this.parametersLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// parametersTextLabel
			// 
			this.parametersTextLabel.Location = new System.Drawing.Point(2, 23);
			this.parametersTextLabel.Margin = new System.Windows.Forms.Padding(0);
			this.parametersTextLabel.Name = "parametersTextLabel";
			this.parametersTextLabel.Size = new System.Drawing.Size(80, 20);
			this.parametersTextLabel.TabIndex = 0;
			this.parametersTextLabel.Text = "Name";
			this.parametersTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// programGroup
			// 
			this.programGroup.Controls.Add(this.closingMemo);
			this.programGroup.Controls.Add(this.remarksMemo);
			this.programGroup.Controls.Add(this.valueLabel);
			this.programGroup.Controls.Add(this.valueTextLabel);
			this.programGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.programGroup.Location = new System.Drawing.Point(3, 785);
			this.programGroup.Name = "programGroup";
			this.programGroup.Size = new System.Drawing.Size(330, 143);
			this.programGroup.TabIndex = 7;
			this.programGroup.Text = "Legend";
			this.programGroup.Visible = false;
			// 
			// closingMemo
			// 
			this.closingMemo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.closingMemo.Location = new System.Drawing.Point(85, 82);
			this.closingMemo.Name = "closingMemo";
			this.closingMemo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.closingMemo.Properties.WordWrap = false;
			this.closingMemo.Size = new System.Drawing.Size(241, 56);
			this.closingMemo.TabIndex = 3;
			this.closingMemo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleCtrlEnterKeyPress);
			// 
			// remarksMemo
			// 
			this.remarksMemo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.remarksMemo.Location = new System.Drawing.Point(85, 24);
			this.remarksMemo.Name = "remarksMemo";
			this.remarksMemo.Properties.ReadOnly = true;
			this.remarksMemo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.remarksMemo.Properties.WordWrap = false;
			this.remarksMemo.Size = new System.Drawing.Size(241, 56);
			this.remarksMemo.TabIndex = 1;
			// 
			// valueLabel
			// 
			this.valueLabel.Location = new System.Drawing.Point(2, 81);
			this.valueLabel.Margin = new System.Windows.Forms.Padding(0);
			this.valueLabel.Name = "valueLabel";
			this.valueLabel.Size = new System.Drawing.Size(80, 20);
			this.valueLabel.TabIndex = 2;
			this.valueLabel.Text = "Folder";
			this.valueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// valueTextLabel
			// 
			this.valueTextLabel.Location = new System.Drawing.Point(2, 21);
			this.valueTextLabel.Margin = new System.Windows.Forms.Padding(0);
			this.valueTextLabel.Name = "valueTextLabel";
			this.valueTextLabel.Size = new System.Drawing.Size(80, 20);
			this.valueTextLabel.TabIndex = 0;
			this.valueTextLabel.Text = "Name";
			this.valueTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// parametersGroup
			// 
			this.parametersGroup.Controls.Add(this.fontFamilyCombo);
			this.parametersGroup.Controls.Add(this.fontFamilyLabel);
			this.parametersGroup.Controls.Add(this.fontNoteLabel);
			this.parametersGroup.Controls.Add(this.fontSampleEdit);
			this.parametersGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.parametersGroup.Location = new System.Drawing.Point(3, 934);
			this.parametersGroup.Name = "parametersGroup";
			this.parametersGroup.Size = new System.Drawing.Size(330, 71);
			this.parametersGroup.TabIndex = 14;
			this.parametersGroup.Text = "Model";
			this.parametersGroup.Visible = false;
			// 
			// fontFamilyCombo
			// 
			this.fontFamilyCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.fontFamilyCombo.FormattingEnabled = true;
			this.fontFamilyCombo.Location = new System.Drawing.Point(85, 46);
			this.fontFamilyCombo.Margin = new System.Windows.Forms.Padding(0);
			this.fontFamilyCombo.MaxDropDownItems = 16;
			this.fontFamilyCombo.Name = "fontFamilyCombo";
			this.fontFamilyCombo.Size = new System.Drawing.Size(242, 21);
			this.fontFamilyCombo.TabIndex = 3;
			// 
			// fontFamilyLabel
			// 
			this.fontFamilyLabel.Location = new System.Drawing.Point(2, 46);
			this.fontFamilyLabel.Margin = new System.Windows.Forms.Padding(0);
			this.fontFamilyLabel.Name = "fontFamilyLabel";
			this.fontFamilyLabel.Size = new System.Drawing.Size(80, 20);
			this.fontFamilyLabel.TabIndex = 2;
			this.fontFamilyLabel.Text = "Folder";
			this.fontFamilyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fontNoteLabel
			// 
			this.fontNoteLabel.Location = new System.Drawing.Point(2, 26);
			this.fontNoteLabel.Margin = new System.Windows.Forms.Padding(0);
			this.fontNoteLabel.Name = "fontNoteLabel";
			this.fontNoteLabel.Size = new System.Drawing.Size(80, 20);
			this.fontNoteLabel.TabIndex = 0;
			this.fontNoteLabel.Text = "Name";
			this.fontNoteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fontSampleEdit
			// 
			this.fontSampleEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.fontSampleEdit.Location = new System.Drawing.Point(85, 23);
			this.fontSampleEdit.Name = "fontSampleEdit";
			this.fontSampleEdit.Properties.ReadOnly = true;
			this.fontSampleEdit.Size = new System.Drawing.Size(242, 20);
			this.fontSampleEdit.TabIndex = 1;
			// 
			// sourceGroup
			// 
			this.sourceGroup.Controls.Add(this.secondValueEdit);
			this.sourceGroup.Controls.Add(this.sourceLabel);
			this.sourceGroup.Controls.Add(this.sourceNameLabel);
			this.sourceGroup.Controls.Add(this.targetEdit);
			this.sourceGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.sourceGroup.Location = new System.Drawing.Point(3, 1011);
			this.sourceGroup.Name = "sourceGroup";
			this.sourceGroup.Size = new System.Drawing.Size(330, 70);
			this.sourceGroup.TabIndex = 15;
			this.sourceGroup.Text = "Section";
			this.sourceGroup.Visible = false;
			// 
			// secondValueEdit
			// 
			this.secondValueEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.secondValueEdit.Location = new System.Drawing.Point(85, 46);
			this.secondValueEdit.Name = "secondValueEdit";
			this.secondValueEdit.Size = new System.Drawing.Size(241, 20);
			this.secondValueEdit.TabIndex = 3;
			this.secondValueEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleCtrlEnterKeyPress);
			// 
			// sourceLabel
			// 
			this.sourceLabel.Location = new System.Drawing.Point(2, 45);
			this.sourceLabel.Margin = new System.Windows.Forms.Padding(0);
			this.sourceLabel.Name = "sourceLabel";
			this.sourceLabel.Size = new System.Drawing.Size(80, 20);
			this.sourceLabel.TabIndex = 2;
			this.sourceLabel.Text = "Folder";
			this.sourceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sourceNameLabel
			// 
			this.sourceNameLabel.Location = new System.Drawing.Point(2, 22);
			this.sourceNameLabel.Margin = new System.Windows.Forms.Padding(0);
			this.sourceNameLabel.Name = "sourceNameLabel";
			this.sourceNameLabel.Size = new System.Drawing.Size(80, 20);
			this.sourceNameLabel.TabIndex = 0;
			this.sourceNameLabel.Text = "Name";
			this.sourceNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// targetEdit
			// 
			this.targetEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.targetEdit.Location = new System.Drawing.Point(85, 23);
			this.targetEdit.Name = "targetEdit";
			this.targetEdit.Properties.ReadOnly = true;
			this.targetEdit.Size = new System.Drawing.Size(241, 20);
			this.targetEdit.TabIndex = 1;
			// 
			// connectionGroup
			// 
			this.connectionGroup.Controls.Add(this.connectButton);
			this.connectionGroup.Controls.Add(this.flagPicture);
			this.connectionGroup.Controls.Add(this.flagPreview);
			this.connectionGroup.Controls.Add(this.flagLabel);
			this.connectionGroup.Controls.Add(this.flagNameLabel);
			this.connectionGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.connectionGroup.Location = new System.Drawing.Point(3, 1087);
			this.connectionGroup.Name = "connectionGroup";
			this.connectionGroup.Size = new System.Drawing.Size(330, 143);
			this.connectionGroup.TabIndex = 16;
			this.connectionGroup.Text = "Graph Model";
			this.connectionGroup.Visible = false;
			// 
			// connectButton
			// 
			this.connectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.connectButton.Location = new System.Drawing.Point(242, 119);
			this.connectButton.Name = "connectButton";
			this.connectButton.Size = new System.Drawing.Size(83, 20);
			this.connectButton.TabIndex = 2;
			this.connectButton.Text = "Browse...";
			this.connectButton.Click += new System.EventHandler(this.OnChooseImageClick);
			// 
			// flagPicture
			// 
			this.flagPicture.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.flagPicture.Location = new System.Drawing.Point(84, 83);
			this.flagPicture.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.flagPicture.Name = "flagPicture";
			this.flagPicture.Size = new System.Drawing.Size(155, 56);
			this.flagPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.flagPicture.TabIndex = 9;
			this.flagPicture.TabStop = false;
			// 
			// flagPreview
			// 
			this.flagPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.flagPreview.Location = new System.Drawing.Point(84, 24);
			this.flagPreview.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
			this.flagPreview.Name = "flagPreview";
			this.flagPreview.Size = new System.Drawing.Size(155, 56);
			this.flagPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.flagPreview.TabIndex = 8;
			this.flagPreview.TabStop = false;
			// 
			// flagLabel
			// 
			this.flagLabel.Location = new System.Drawing.Point(2, 83);
			this.flagLabel.Margin = new System.Windows.Forms.Padding(0);
			this.flagLabel.Name = "flagLabel";
			this.flagLabel.Size = new System.Drawing.Size(80, 20);
			this.flagLabel.TabIndex = 1;
			this.flagLabel.Text = "Path";
			this.flagLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// flagNameLabel
			// 
			this.flagNameLabel.Location = new System.Drawing.Point(2, 24);
			this.flagNameLabel.Margin = new System.Windows.Forms.Padding(0);
			this.flagNameLabel.Name = "flagNameLabel";
			this.flagNameLabel.Size = new System.Drawing.Size(80, 20);
			this.flagNameLabel.TabIndex = 0;
			this.flagNameLabel.Text = "Graph";
			this.flagNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// containerGroup
			// 
			this.containerGroup.Controls.Add(this.progressPanel);
			this.containerGroup.Controls.Add(this.mainGroup);
			this.containerGroup.Controls.Add(this.nodeTree);
			this.containerGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.containerGroup.Location = new System.Drawing.Point(0, 0);
			this.containerGroup.Name = "containerGroup";
			this.containerGroup.Size = new System.Drawing.Size(411, 457);
			this.containerGroup.TabIndex = 4;
			this.containerGroup.Text = "Items";
			// 
			// progressPanel
			// 
			this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.progressPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.progressPanel.Appearance.Options.UseBackColor = true;
			this.progressPanel.AppearanceCaption.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.progressPanel.AppearanceCaption.Options.UseFont = true;
			this.progressPanel.AppearanceDescription.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.progressPanel.AppearanceDescription.Options.UseFont = true;
			this.progressPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.progressPanel.Description = "Please wait...";
			this.progressPanel.ImageHorzOffset = 20;
			this.progressPanel.Location = new System.Drawing.Point(118, 89);
			this.progressPanel.Name = "progressPanel";
			this.progressPanel.ShowCaption = false;
			this.progressPanel.Size = new System.Drawing.Size(160, 39);
			this.progressPanel.TabIndex = 6;
			this.progressPanel.Visible = false;
			// 
			// attributeLookup
			// 
			this.attributeLookup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.attributeLookup.Location = new System.Drawing.Point(64, 11);
			this.attributeLookup.Name = "attributeLookup";
			this.attributeLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.attributeLookup.Properties.DropDownRows = 20;
			this.attributeLookup.Properties.ShowFooter = false;
			this.attributeLookup.Properties.ValueMember = "Key";
			this.attributeLookup.Size = new System.Drawing.Size(556, 20);
			this.attributeLookup.TabIndex = 1;
			this.attributeLookup.Properties.NullText = "";
			this.attributeLookup.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Key", "Key"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Item", 40, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
			this.attributeLookup.Properties.DisplayMember = "Text";
			this.attributeLookup.EditValueChanged += new System.EventHandler(this.OnLoadStarting);
			this.attributeLookup.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnLanguageChanging);
			// 
			// imageDialog2
			// 
			this.imageDialog2.RestoreDirectory = true;
			// 
			// loadWorker
			// 
			this.loadWorker.WorkerReportsProgress = false;
			this.loadWorker.WorkerSupportsCancellation = false;
			this.loadWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BuildTreeNodes);
			this.loadWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnTreeLoaded);
			// 
			// mainSplitContainer
			// 
			this.mainSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mainSplitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
			this.mainSplitContainer.Location = new System.Drawing.Point(12, 38);
			this.mainSplitContainer.Name = "mainSplitContainer";
			// 
			// mainSplitContainer.Panel1
			// 
			this.mainSplitContainer.Panel1.Controls.Add(this.containerGroup);
			this.mainSplitContainer.Panel1.MinSize = 380;
			// 
			// mainSplitContainer.Panel2
			// 
			this.mainSplitContainer.Panel2.Controls.Add(this.languageGroup);
			this.mainSplitContainer.Panel2.MinSize = 360;
			this.mainSplitContainer.Size = new System.Drawing.Size(781, 457);
			this.mainSplitContainer.SplitterPosition = 360;
			this.mainSplitContainer.TabIndex = 4;
			// 
			// openDialog
			// 
			this.openDialog.FileName = "";
			// 
			// imageDialog
			// 
			this.imageDialog.RestoreDirectory = true;
			// 
			// languageGroup
			// 
			this.languageGroup.Controls.Add(this.loadLabel);
			this.languageGroup.Controls.Add(this.itemsPanel);
			this.languageGroup.Controls.Add(this.LanguageCombo);
			this.languageGroup.Controls.Add(this.OverrideCheck);
			this.languageGroup.Controls.Add(this.statusText);
			this.languageGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.languageGroup.Location = new System.Drawing.Point(0, 0);
			this.languageGroup.Name = "languageGroup";
			this.languageGroup.Size = new System.Drawing.Size(360, 457);
			this.languageGroup.TabIndex = 5;
			this.languageGroup.Text = "Properties Value";
			// 
			// loadLabel
			// 
			this.loadLabel.Location = new System.Drawing.Point(163, 21);
			this.loadLabel.Margin = new System.Windows.Forms.Padding(0);
			this.loadLabel.Name = "loadLabel";
			this.loadLabel.Size = new System.Drawing.Size(190, 20);
			this.loadLabel.TabIndex = 1;
			this.loadLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LanguageCombo
			// 
			this.LanguageCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.LanguageCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LanguageCombo.Enabled = false;
			this.LanguageCombo.FormattingEnabled = true;
			this.LanguageCombo.Location = new System.Drawing.Point(190, 42);
			this.LanguageCombo.Margin = new System.Windows.Forms.Padding(0);
			this.LanguageCombo.MaxDropDownItems = 16;
			this.LanguageCombo.Name = "LanguageCombo";
			this.LanguageCombo.Size = new System.Drawing.Size(149, 21);
			this.LanguageCombo.TabIndex = 3;
			this.LanguageCombo.SelectedIndexChanged += new System.EventHandler(this.OnNodeSelected);
			// 
			// OverrideCheck
			// 
			this.OverrideCheck.Location = new System.Drawing.Point(2, 44);
			this.OverrideCheck.Name = "OverrideCheck";
			this.OverrideCheck.Properties.Caption = "+ / - Cumulative History";
			this.OverrideCheck.Size = new System.Drawing.Size(184, 20);
			this.OverrideCheck.TabIndex = 2;
			this.OverrideCheck.CheckedChanged += new System.EventHandler(this.OnNodeSelected);
			// 
			// statusText
			// 
			this.statusText.Location = new System.Drawing.Point(5, 25);
			this.statusText.Margin = new System.Windows.Forms.Padding(0);
			this.statusText.Name = "statusText";
			this.statusText.Size = new System.Drawing.Size(112, 13);
			this.statusText.TabIndex = 0;
			this.statusText.Text = "Property (Inherited from)";
			// 
			// saveButton
			// 
			this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.saveButton.Location = new System.Drawing.Point(626, 10);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(80, 21);
			this.saveButton.TabIndex = 2;
			this.saveButton.Text = "Save...";
			this.saveButton.Click += new System.EventHandler(this.OnSaveLanguageClicked);
			// 
			// loadButton
			// 
			this.loadButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.loadButton.Location = new System.Drawing.Point(712, 10);
			this.loadButton.Name = "loadButton";
			this.loadButton.Size = new System.Drawing.Size(81, 21);
			this.loadButton.TabIndex = 3;
			this.loadButton.Text = "Cancel";
			this.loadButton.Click += new System.EventHandler(this.OnDeleteLanguageClicked);
			// 
			// mainGroup
			// 
			this.mainGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mainGroup.Controls.Add(this.optionsGroup);
			this.mainGroup.Controls.Add(this.filterGroup);
			this.mainGroup.Controls.Add(this.targetCheck);
			this.mainGroup.Controls.Add(this.searchEdit);
			this.mainGroup.Controls.Add(this.enableFilterCheck);
			this.mainGroup.Controls.Add(this.autoTranslateCheck);
			this.mainGroup.Controls.Add(this.ignoreCaseCheck);
			this.mainGroup.Controls.Add(this.removeButton);
			this.mainGroup.Controls.Add(this.exportButton);
			this.mainGroup.Controls.Add(this.importButton);
			this.mainGroup.Location = new System.Drawing.Point(5, 189);
			this.mainGroup.Name = "mainGroup";
			this.mainGroup.Size = new System.Drawing.Size(401, 263);
			this.mainGroup.TabIndex = 1;
			this.mainGroup.Text = "Pre-Defined Layers";
			// 
			// optionsGroup
			// 
			this.optionsGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.optionsGroup.Controls.Add(this.boldCheck);
			this.optionsGroup.Controls.Add(this.italicCheck);
			this.optionsGroup.Controls.Add(this.searchRegexCheck);
			this.optionsGroup.Location = new System.Drawing.Point(213, 146);
			this.optionsGroup.Name = "optionsGroup";
			this.optionsGroup.Size = new System.Drawing.Size(185, 113);
			this.optionsGroup.TabIndex = 9;
			this.optionsGroup.Text = "Spectra Components";
			// 
			// boldCheck
			// 
			this.boldCheck.Location = new System.Drawing.Point(7, 68);
			this.boldCheck.Name = "boldCheck";
			this.boldCheck.Properties.AutoWidth = true;
			this.boldCheck.Properties.Caption = "+ / - Cumulative";
			this.boldCheck.Size = new System.Drawing.Size(142, 20);
			this.boldCheck.TabIndex = 2;
			// 
			// italicCheck
			// 
			this.italicCheck.Location = new System.Drawing.Point(7, 46);
			this.italicCheck.Name = "italicCheck";
			this.italicCheck.Properties.AutoWidth = true;
			this.italicCheck.Properties.Caption = "Positive igonred";
			this.italicCheck.Size = new System.Drawing.Size(110, 20);
			this.italicCheck.TabIndex = 1;
			// 
			// searchRegexCheck
			// 
			this.searchRegexCheck.Location = new System.Drawing.Point(7, 24);
			this.searchRegexCheck.Name = "searchRegexCheck";
			this.searchRegexCheck.Properties.AutoWidth = true;
			this.searchRegexCheck.Properties.Caption = "Ignored";
			this.searchRegexCheck.Size = new System.Drawing.Size(77, 20);
			this.searchRegexCheck.TabIndex = 0;
			// 
			// filterGroup
			// 
			this.filterGroup.Controls.Add(this.rtlCheck);
			this.filterGroup.Controls.Add(this.searchSourceCheck);
			this.filterGroup.Controls.Add(this.matchNameCheck);
			this.filterGroup.Controls.Add(this.enabledCheck);
			this.filterGroup.Location = new System.Drawing.Point(7, 146);
			this.filterGroup.Name = "filterGroup";
			this.filterGroup.Size = new System.Drawing.Size(200, 113);
			this.filterGroup.TabIndex = 8;
			this.filterGroup.Text = "AutoGRAPH Nodes";
			// 
			// rtlCheck
			// 
			this.rtlCheck.Location = new System.Drawing.Point(7, 88);
			this.rtlCheck.Name = "rtlCheck";
			this.rtlCheck.Properties.AutoWidth = true;
			this.rtlCheck.Properties.Caption = "Magnetic Fields";
			this.rtlCheck.Size = new System.Drawing.Size(99, 20);
			this.rtlCheck.TabIndex = 3;
			this.rtlCheck.CheckedChanged += new System.EventHandler(this.UpdateButtonStates);
			// 
			// searchSourceCheck
			// 
			this.searchSourceCheck.Location = new System.Drawing.Point(7, 66);
			this.searchSourceCheck.Name = "searchSourceCheck";
			this.searchSourceCheck.Properties.AutoWidth = true;
			this.searchSourceCheck.Properties.Caption = "Spectra";
			this.searchSourceCheck.Size = new System.Drawing.Size(82, 20);
			this.searchSourceCheck.TabIndex = 2;
			this.searchSourceCheck.CheckedChanged += new System.EventHandler(this.UpdateButtonStates);
			// 
			// matchNameCheck
			// 
			this.matchNameCheck.Location = new System.Drawing.Point(7, 44);
			this.matchNameCheck.Name = "matchNameCheck";
			this.matchNameCheck.Properties.AutoWidth = true;
			this.matchNameCheck.Properties.Caption = "Regular Nodes";
			this.matchNameCheck.Size = new System.Drawing.Size(95, 20);
			this.matchNameCheck.TabIndex = 1;
			this.matchNameCheck.CheckedChanged += new System.EventHandler(this.UpdateButtonStates);
			// 
			// enabledCheck
			// 
			this.enabledCheck.Location = new System.Drawing.Point(7, 22);
			this.enabledCheck.Name = "enabledCheck";
			this.enabledCheck.Properties.AutoWidth = true;
			this.enabledCheck.Properties.Caption = "Orange Nodes";
			this.enabledCheck.Size = new System.Drawing.Size(82, 20);
			this.enabledCheck.TabIndex = 0;
			this.enabledCheck.CheckedChanged += new System.EventHandler(this.UpdateButtonStates);
			// 
			// targetCheck
			// 
			this.targetCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.targetCheck.Location = new System.Drawing.Point(5, 121);
			this.targetCheck.Name = "targetCheck";
			this.targetCheck.Properties.Caption = "Custom";
			this.targetCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.targetCheck.Properties.RadioGroupIndex = 33;
			this.targetCheck.Size = new System.Drawing.Size(392, 20);
			this.targetCheck.TabIndex = 7;
			this.targetCheck.TabStop = false;
			this.targetCheck.Tag = "";
			this.targetCheck.CheckedChanged += new System.EventHandler(this.OnFindModeChanged);
			// 
			// searchEdit
			// 
			this.searchEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.searchEdit.Enabled = false;
			this.searchEdit.Location = new System.Drawing.Point(70, 99);
			this.searchEdit.Name = "searchEdit";
			this.searchEdit.Size = new System.Drawing.Size(326, 20);
			this.searchEdit.TabIndex = 6;
			this.searchEdit.TextChanged += new System.EventHandler(this.UpdateButtonStates);
			this.searchEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleEnterKeyPress);
			// 
			// enableFilterCheck
			// 
			this.enableFilterCheck.Location = new System.Drawing.Point(5, 99);
			this.enableFilterCheck.Name = "enableFilterCheck";
			this.enableFilterCheck.Properties.Caption = "Other";
			this.enableFilterCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.enableFilterCheck.Properties.RadioGroupIndex = 33;
			this.enableFilterCheck.Size = new System.Drawing.Size(60, 20);
			this.enableFilterCheck.TabIndex = 5;
			this.enableFilterCheck.TabStop = false;
			this.enableFilterCheck.Tag = "other";
			this.enableFilterCheck.CheckedChanged += new System.EventHandler(this.OnFindModeChanged);
			// 
			// autoTranslateCheck
			// 
			this.autoTranslateCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.autoTranslateCheck.Location = new System.Drawing.Point(5, 77);
			this.autoTranslateCheck.Name = "autoTranslateCheck";
			this.autoTranslateCheck.Properties.Caption = "[ - Heigan_History ]";
			this.autoTranslateCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.autoTranslateCheck.Properties.RadioGroupIndex = 33;
			this.autoTranslateCheck.Size = new System.Drawing.Size(392, 20);
			this.autoTranslateCheck.TabIndex = 4;
			this.autoTranslateCheck.TabStop = false;
			this.autoTranslateCheck.Tag = "-";
			this.autoTranslateCheck.CheckedChanged += new System.EventHandler(this.OnFindModeChanged);
			// 
			// ignoreCaseCheck
			// 
			this.ignoreCaseCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ignoreCaseCheck.EditValue = true;
			this.ignoreCaseCheck.Location = new System.Drawing.Point(5, 55);
			this.ignoreCaseCheck.Name = "ignoreCaseCheck";
			this.ignoreCaseCheck.Properties.Caption = "[ + Heigan_History ]";
			this.ignoreCaseCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.ignoreCaseCheck.Properties.RadioGroupIndex = 33;
			this.ignoreCaseCheck.Size = new System.Drawing.Size(391, 20);
			this.ignoreCaseCheck.TabIndex = 3;
			this.ignoreCaseCheck.Tag = "+";
			this.ignoreCaseCheck.CheckedChanged += new System.EventHandler(this.OnFindModeChanged);
			// 
			// TranslatorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(801, 507);
			this.Controls.Add(this.mainSplitContainer);
			this.Controls.Add(this.loadButton);
			this.Controls.Add(this.saveButton);
			this.Controls.Add(this.attributeLookup);
			this.Controls.Add(this.statusLabel);
			this.IconOptions.ShowIcon = false;
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(803, 425);
			this.Name = "TranslatorForm";
			this.ShowInTaskbar = false;
			this.Text = "TranslatorForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
			this.Load += new System.EventHandler(this.InitializeLanguageEditor);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleSearchKeyDown);
			this.treeContextMenu.ResumeLayout(false);
			this.itemsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textGroup)).EndInit();
			this.textGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textValueEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tooltipEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tooltipGroup)).EndInit();
			this.tooltipGroup.ResumeLayout(false);
			this.tooltipGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fontGroup)).EndInit();
			this.fontGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.iconPreview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imagePreview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.iconGroup)).EndInit();
			this.iconGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imageNameEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.captionEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pageGroup)).EndInit();
			this.pageGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.labelEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hintEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.descriptionGroup)).EndInit();
			this.descriptionGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.descriptionMemo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.descriptionTextMemo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleGroup)).EndInit();
			this.sampleGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.commentMemo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parametersTextMemo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.programGroup)).EndInit();
			this.programGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.closingMemo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.remarksMemo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parametersGroup)).EndInit();
			this.parametersGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fontSampleEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceGroup)).EndInit();
			this.sourceGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.secondValueEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.targetEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.connectionGroup)).EndInit();
			this.connectionGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.flagPicture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flagPreview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.languageGroup)).EndInit();
			this.languageGroup.ResumeLayout(false);
			this.languageGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.OverrideCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainGroup)).EndInit();
			this.mainGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.optionsGroup)).EndInit();
			this.optionsGroup.ResumeLayout(false);
			this.optionsGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.boldCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.italicCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.searchRegexCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.filterGroup)).EndInit();
			this.filterGroup.ResumeLayout(false);
			this.filterGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.rtlCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.searchSourceCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.matchNameCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.enabledCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.targetCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.searchEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.enableFilterCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.autoTranslateCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ignoreCaseCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.containerGroup)).EndInit();
			this.containerGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.attributeLookup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer.Panel1)).EndInit();
			this.mainSplitContainer.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer.Panel2)).EndInit();
			this.mainSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
			this.mainSplitContainer.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
