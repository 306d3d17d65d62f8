/*
 * Builds the element editing form through InitializeComponent. The method creates DevExpress bar
 * items, two popup menus, two tree lists, a layout control with two splitters, two background
 * workers, file dialogs and the bottom buttons, and binds their events to handlers in the other
 * part of the class. Each control sits between BeginInit/EndInit and SuspendLayout/ResumeLayout,
 * so its settings take effect as one batch. The bar manager owns the bar items and the image
 * collection, and both popup menus use that manager. The form's Load, Shown, KeyDown, FormClosing
 * and FormClosed events link its lifetime to the handlers, and KeyPreview lets the form see keys
 * before the child controls do.
 */
namespace ZennoDor.UI
{
    partial class ElementsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElementsForm));
            this.components = new System.ComponentModel.Container();
            this.ContextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.addElementItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteElementItem = new DevExpress.XtraBars.BarButtonItem();
            this.redoItem = new DevExpress.XtraBars.BarButtonItem();
            this.CopyItem = new DevExpress.XtraBars.BarButtonItem();
            this.DeleteItem = new DevExpress.XtraBars.BarButtonItem();
            this.PasteItem = new DevExpress.XtraBars.BarButtonItem();
            this.createItem = new DevExpress.XtraBars.BarButtonItem();
            this.importItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportSelectedItem = new DevExpress.XtraBars.BarButtonItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.topDock = new DevExpress.XtraBars.BarDockControl();
            this.bottomDock = new DevExpress.XtraBars.BarDockControl();
            this.leftDock = new DevExpress.XtraBars.BarDockControl();
            this.rightDock = new DevExpress.XtraBars.BarDockControl();
            this.defaultImages = new DevExpress.Utils.ImageCollection(this.components);
            this.copyButton = new DevExpress.XtraBars.BarButtonItem();
            this.pasteButton = new DevExpress.XtraBars.BarButtonItem();
            this.expandAllButton = new DevExpress.XtraBars.BarButtonItem();
            this.fileDialog = new System.Windows.Forms.OpenFileDialog();
            this.importWorker = new GarraTix.UI.BackgroundWorkerWithToken();
            this.saveDialog = new System.Windows.Forms.SaveFileDialog();
            this.backgroundWorker = new GarraTix.UI.BackgroundWorkerWithToken();
            this.ContextMenu2 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.optionsTree = new DevExpress.XtraTreeList.TreeList();
            this.nameColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.OptionsColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.checkEditRepository = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.detailsGroup = new DevExpress.XtraEditors.GroupControl();
            this.LoadingPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.messageLabel = new DevExpress.XtraEditors.LabelControl();
            this.moduleTabs = new DevExpress.XtraTab.XtraTabControl();
            this.groupLookUp = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.ProxyButton = new DevExpress.XtraEditors.SimpleButton();
            this.actionsDropDown = new DevExpress.XtraEditors.DropDownButton();
            this.elementTree = new DevExpress.XtraTreeList.TreeList();
            this.nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.LabelColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.DescriptionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.SerialNoColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ImageColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.spinEditRepository = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.textEditRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.searchEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.treeLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.firstSplitter = new DevExpress.XtraLayout.SplitterItem();
            this.secondSplitter = new DevExpress.XtraLayout.SplitterItem();
            this.buttonsLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.statusLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.searchLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.progressLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.bottomLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.enableCheck = new DevExpress.XtraEditors.CheckEdit();
            this.autosaveCheck = new DevExpress.XtraEditors.CheckEdit();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.exportButton = new DevExpress.XtraEditors.SimpleButton();
            this.closeButton2 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.ContextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContextMenu2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsGroup)).BeginInit();
            this.detailsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.moduleTabs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.elementTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enableCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autosaveCheck.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ContextMenu
            // 
            this.ContextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.addElementItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteElementItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.redoItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.CopyItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.DeleteItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.PasteItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.createItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.importItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.exportSelectedItem)});
            this.ContextMenu.Manager = this.barManager;
            this.ContextMenu.Name = "menuPopup";
            this.ContextMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.OnContextMenuOpening);
            // 
            // addElementItem
            // 
            this.addElementItem.Caption = "Новый список эталонов";
            this.addElementItem.Id = 0;
            this.addElementItem.ImageOptions.ImageIndex = 0;
            this.addElementItem.Name = "menuLoadFromClipboard";
            this.addElementItem.ShortcutKeyDisplayString = "Ctrl+N";
            this.addElementItem.Tag = "Group";
            this.addElementItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddGroupItemClick);
            // 
            // deleteElementItem
            // 
            this.deleteElementItem.Caption = "Скопировать в буфер";
            this.deleteElementItem.Id = 1;
            this.deleteElementItem.ImageOptions.ImageIndex = 2;
            this.deleteElementItem.Name = "menuSaveToClipboard";
            this.deleteElementItem.ShortcutKeyDisplayString = "Shift+C";
            this.deleteElementItem.Tag = "Element";
            this.deleteElementItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddGroupItemClick);
            // 
            // redoItem
            // 
            this.redoItem.Caption = "Удалить все эталоны";
            this.redoItem.Id = 13;
            this.redoItem.ImageOptions.ImageIndex = 7;
            this.redoItem.Name = "barButtonItem1";
            this.redoItem.ShortcutKeyDisplayString = "Shift+X";
            this.redoItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleMenuItemClick);
            // 
            // CopyItem
            // 
            this.CopyItem.Caption = "Развернуть все";
            this.CopyItem.Id = 9;
            this.CopyItem.ImageOptions.ImageIndex = 4;
            this.CopyItem.Name = "menuExpand";
            this.CopyItem.ShortcutKeyDisplayString = "Num+*";
            this.CopyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCopyItemClick);
            // 
            // DeleteItem
            // 
            this.DeleteItem.Caption = "Заменить новыми";
            this.DeleteItem.Id = 11;
            this.DeleteItem.ImageOptions.ImageIndex = 5;
            this.DeleteItem.Name = "menuRefreshFromVerifier";
            this.DeleteItem.ShortcutKeyDisplayString = "Shift+S";
            this.DeleteItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCopyAndCloseClick);
            // 
            // PasteItem
            // 
            this.PasteItem.Caption = "Свернуть все";
            this.PasteItem.Id = 10;
            this.PasteItem.ImageOptions.ImageIndex = 6;
            this.PasteItem.Name = "menuCollapse";
            this.PasteItem.ShortcutKeyDisplayString = "Num+/";
            this.PasteItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPasteItemClick);
            // 
            // createItem
            // 
            this.createItem.Caption = global::ResourceStrings.DecryptString("", 60273);
            this.createItem.Id = 7;
            this.createItem.ImageOptions.ImageIndex = 3;
            this.createItem.Name = global::ResourceStrings.DecryptString("", 62304);
            this.createItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BuildDeviceDisplayMap);
            // 
            // importItem
            // 
            this.importItem.Caption = "Обновить";
            this.importItem.Id = 6;
            this.importItem.ImageOptions.ImageIndex = 3;
            this.importItem.Name = "menuRefresh";
            this.importItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnImportFileClick);
            // 
            // exportSelectedItem
            // 
            this.exportSelectedItem.Caption = "Новый список эталонов";
            this.exportSelectedItem.Id = 8;
            this.exportSelectedItem.ImageOptions.ImageIndex = 3;
            this.exportSelectedItem.Name = "menuCopyToTree";
            this.exportSelectedItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportButtonClick);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.topDock);
            this.barManager.DockControls.Add(this.bottomDock);
            this.barManager.DockControls.Add(this.leftDock);
            this.barManager.DockControls.Add(this.rightDock);
            this.barManager.Form = this;
            this.barManager.Images = this.defaultImages;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.addElementItem,
            this.deleteElementItem,
            this.redoItem,
            this.CopyItem,
            this.DeleteItem,
            this.PasteItem,
            this.createItem,
            this.importItem,
            this.exportSelectedItem,
            this.copyButton,
            this.pasteButton,
            this.expandAllButton});
            this.barManager.MaxItemId = 17;
            // 
            // topDock
            // 
            this.topDock.CausesValidation = false;
            this.topDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.topDock.Location = new System.Drawing.Point(0, 0);
            this.topDock.Manager = this.barManager;
            this.topDock.Size = new System.Drawing.Size(792, 0);
            // 
            // bottomDock
            // 
            this.bottomDock.CausesValidation = false;
            this.bottomDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomDock.Location = new System.Drawing.Point(0, 478);
            this.bottomDock.Manager = this.barManager;
            this.bottomDock.Size = new System.Drawing.Size(792, 0);
            // 
            // leftDock
            // 
            this.leftDock.CausesValidation = false;
            this.leftDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftDock.Location = new System.Drawing.Point(0, 0);
            this.leftDock.Manager = this.barManager;
            this.leftDock.Size = new System.Drawing.Size(0, 478);
            // 
            // rightDock
            // 
            this.rightDock.CausesValidation = false;
            this.rightDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightDock.Location = new System.Drawing.Point(792, 0);
            this.rightDock.Manager = this.barManager;
            this.rightDock.Size = new System.Drawing.Size(0, 478);
            // 
            // defaultImages
            // 
            this.defaultImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("barManagerImageCollection.ImageStream")));
            this.defaultImages.Images.SetKeyName(0, "If_Copy_1208064.png");
            this.defaultImages.Images.SetKeyName(1, "X_16x16.png");
            this.defaultImages.Images.SetKeyName(2, "MapleFile.png");
            this.defaultImages.Images.SetKeyName(3, "Refresh_16x16.png");
            this.defaultImages.InsertGalleryImage("Action_Redo_32x32.png", "images/edit/redo_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/redo_32x32.png"), 4);
            this.defaultImages.Images.SetKeyName(4, "Action_Redo_32x32.png");
            this.defaultImages.InsertGalleryImage("Arrow_NextAndLast_16x16.png", "images/navigation/arrowdownfirst_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/navigation/arrowdownfirst_16x16.png"), 5);
            this.defaultImages.Images.SetKeyName(5, "Arrow_NextAndLast_16x16.png");
            this.defaultImages.InsertGalleryImage("Arrow_FirstAndLast_16x16.png", "images/navigation/arrowuplast_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/navigation/arrowuplast_16x16.png"), 6);
            this.defaultImages.Images.SetKeyName(6, "Arrow_FirstAndLast_16x16.png");
            this.defaultImages.InsertGalleryImage("Delete_16x16.png", "images/actions/cancel_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/cancel_16x16.png"), 7);
            this.defaultImages.Images.SetKeyName(7, "Delete_16x16.png");
            // 
            // copyButton
            // 
            this.copyButton.Caption = "Развернуть все";
            this.copyButton.Id = 14;
            this.copyButton.ImageOptions.ImageIndex = 4;
            this.copyButton.Name = "menuPaste";
            this.copyButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CopyOptions);
            // 
            // pasteButton
            // 
            this.pasteButton.Caption = "Свернуть все";
            this.pasteButton.Id = 15;
            this.pasteButton.ImageOptions.ImageIndex = 6;
            this.pasteButton.Name = global::ResourceStrings.DecryptString("", 57404);
            this.pasteButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPasteClick);
            // 
            // expandAllButton
            // 
            this.expandAllButton.Caption = global::ResourceStrings.DecryptString("", 59892);
            this.expandAllButton.Id = 16;
            this.expandAllButton.ImageOptions.ImageIndex = 7;
            this.expandAllButton.Name = global::ResourceStrings.DecryptString("", 59351);
            this.expandAllButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExpandAllClick);
            // 
            // fileDialog
            // 
            this.fileDialog.Multiselect = true;
            // 
            // importWorker
            // 
            this.importWorker.WorkerReportsProgress = true;
            this.importWorker.WorkerSupportsCancellation = true;
            this.importWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ImportElementsInBackground);
            this.importWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.OnImportProgressChanged);
            this.importWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnImportCompleted);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = false;
            this.backgroundWorker.WorkerSupportsCancellation = false;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SaveSchemeInBackground);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnSaveCompleted);
            // 
            // ContextMenu2
            // 
            this.ContextMenu2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.copyButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.pasteButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.expandAllButton, true)});
            this.ContextMenu2.Manager = this.barManager;
            this.ContextMenu2.Name = "treeListMenu";
            this.ContextMenu2.BeforePopup += new System.ComponentModel.CancelEventHandler(this.OnFormClosing);
            // 
            // optionsTree
            // 
            this.optionsTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.nameColumn2,
            this.OptionsColumn});
            this.optionsTree.Location = new System.Drawing.Point(222, 48);
            this.optionsTree.Name = global::ResourceStrings.DecryptString("", 59052);
            this.optionsTree.OptionsMenu.EnableColumnMenu = false;
            this.optionsTree.OptionsMenu.EnableFooterMenu = false;
            this.optionsTree.OptionsMenu.ShowExpandCollapseItems = false;
            this.optionsTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.optionsTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.optionsTree.OptionsView.ShowColumns = false;
            this.optionsTree.OptionsView.ShowHorzLines = false;
            this.optionsTree.OptionsView.ShowIndicator = false;
            this.optionsTree.OptionsView.ShowVertLines = false;
            this.optionsTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.checkEditRepository});
            this.optionsTree.SelectImageList = this.defaultImages;
            this.optionsTree.Size = new System.Drawing.Size(142, 376);
            this.optionsTree.TabIndex = 5;
            this.optionsTree.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.HandleCompareNodes);
            this.optionsTree.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.HandleCustomCellEdit);
            this.optionsTree.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.HandleBeforeFocusNode2);
            this.optionsTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.HandleFocusedNodeChanged);
            this.optionsTree.CellValueChanging += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.HandleCellValueChanged2);
            this.optionsTree.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.HandleMenuOpening);
            this.optionsTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleKeyDown);
            this.optionsTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ShowElementsContextMenu);
            // 
            // nameColumn2
            // 
            this.nameColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.nameColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.nameColumn2.FieldName = "Text";
            this.nameColumn2.MinWidth = 49;
            this.nameColumn2.Name = "treeListColumn6";
            this.nameColumn2.OptionsColumn.AllowEdit = false;
            this.nameColumn2.OptionsColumn.AllowFocus = false;
            this.nameColumn2.OptionsColumn.AllowMove = false;
            this.nameColumn2.OptionsColumn.AllowSize = false;
            this.nameColumn2.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.nameColumn2.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.nameColumn2.Visible = true;
            this.nameColumn2.VisibleIndex = 0;
            this.nameColumn2.Width = 140;
            // 
            // OptionsColumn
            // 
            this.OptionsColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.OptionsColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.OptionsColumn.ColumnEdit = this.checkEditRepository;
            this.OptionsColumn.FieldName = "Use";
            this.OptionsColumn.Name = "treeListColumn7";
            this.OptionsColumn.OptionsColumn.AllowMove = false;
            this.OptionsColumn.OptionsColumn.AllowSize = false;
            this.OptionsColumn.OptionsColumn.FixedWidth = true;
            this.OptionsColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.OptionsColumn.ToolTip = "Применить реверс";
            this.OptionsColumn.Visible = true;
            this.OptionsColumn.VisibleIndex = 1;
            this.OptionsColumn.Width = 20;
            // 
            // checkEditRepository
            // 
            this.checkEditRepository.Caption = "Применить справ. данные";
            this.checkEditRepository.Name = "repositoryItemCheckEdit";
            this.checkEditRepository.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnFocusedNodeChanging);
            // 
            // detailsGroup
            // 
            this.detailsGroup.Controls.Add(this.LoadingPanel);
            this.detailsGroup.Controls.Add(this.messageLabel);
            this.detailsGroup.Controls.Add(this.moduleTabs);
            this.detailsGroup.Location = new System.Drawing.Point(374, 0);
            this.detailsGroup.Name = "dataContainer";
            this.detailsGroup.Size = new System.Drawing.Size(400, 424);
            this.detailsGroup.TabIndex = 6;
            // 
            // LoadingPanel
            // 
            this.LoadingPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.LoadingPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.LoadingPanel.Appearance.Options.UseBackColor = true;
            this.LoadingPanel.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LoadingPanel.AppearanceCaption.Options.UseFont = true;
            this.LoadingPanel.AppearanceDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LoadingPanel.AppearanceDescription.Options.UseFont = true;
            this.LoadingPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.LoadingPanel.Description = "Пожалуйста подождите...";
            this.LoadingPanel.ImageHorzOffset = 20;
            this.LoadingPanel.Location = new System.Drawing.Point(120, 202);
            this.LoadingPanel.Name = "progressPanel";
            this.LoadingPanel.ShowCaption = false;
            this.LoadingPanel.Size = new System.Drawing.Size(160, 39);
            this.LoadingPanel.TabIndex = 2;
            this.LoadingPanel.Visible = false;
            // 
            // messageLabel
            // 
            this.messageLabel.Appearance.Options.UseTextOptions = true;
            this.messageLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.messageLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageLabel.Location = new System.Drawing.Point(2, 23);
            this.messageLabel.Name = "labelControl1";
            this.messageLabel.Size = new System.Drawing.Size(396, 399);
            this.messageLabel.TabIndex = 1;
            // 
            // moduleTabs
            // 
            this.moduleTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.moduleTabs.Location = new System.Drawing.Point(2, 23);
            this.moduleTabs.Name = "viewTabsContainer";
            this.moduleTabs.Padding = new System.Windows.Forms.Padding(8);
            this.moduleTabs.Size = new System.Drawing.Size(396, 399);
            this.moduleTabs.TabIndex = 0;
            this.moduleTabs.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.OnOptionsTabChanged);
            this.moduleTabs.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.OnTabPageChanging);
            // 
            // groupLookUp
            // 
            this.groupLookUp.Location = new System.Drawing.Point(272, 0);
            this.groupLookUp.MenuManager = this.barManager;
            this.groupLookUp.Name = "testParamsListBox";
            this.groupLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.groupLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name", "Name")});
            this.groupLookUp.Properties.DisplayMember = "name";
            this.groupLookUp.Properties.NullText = "";
            this.groupLookUp.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.groupLookUp.Properties.ShowFooter = false;
            this.groupLookUp.Properties.ShowHeader = false;
            this.groupLookUp.Properties.ValueMember = "id";
            this.groupLookUp.Size = new System.Drawing.Size(92, 20);
            this.groupLookUp.StyleController = this.layoutControl;
            this.groupLookUp.TabIndex = 3;
            this.groupLookUp.EditValueChanged += new System.EventHandler(this.OnSearchChanged);
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.layoutControl.Controls.Add(this.bottomPanel);
            this.layoutControl.Controls.Add(this.ProxyButton);
            this.layoutControl.Controls.Add(this.actionsDropDown);
            this.layoutControl.Controls.Add(this.elementTree);
            this.layoutControl.Controls.Add(this.searchEdit);
            this.layoutControl.Controls.Add(this.groupLookUp);
            this.layoutControl.Controls.Add(this.detailsGroup);
            this.layoutControl.Controls.Add(this.optionsTree);
            this.layoutControl.Location = new System.Drawing.Point(9, 9);
            this.layoutControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.layoutControl.Name = "etalonsLayoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1027, 12, 383, 564);
            this.layoutControl.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl.Root = this.layoutRoot;
            this.layoutControl.Size = new System.Drawing.Size(774, 424);
            this.layoutControl.TabIndex = 0;
            // 
            // bottomPanel
            // 
            this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPanel.Location = new System.Drawing.Point(190, 400);
            this.bottomPanel.MinimumSize = new System.Drawing.Size(20, 0);
            this.bottomPanel.Name = "panelControl1";
            this.bottomPanel.Size = new System.Drawing.Size(20, 22);
            this.bottomPanel.TabIndex = 7;
            // 
            // ProxyButton
            // 
            this.ProxyButton.Enabled = false;
            this.ProxyButton.Location = new System.Drawing.Point(106, 400);
            this.ProxyButton.Margin = new System.Windows.Forms.Padding(0);
            this.ProxyButton.MaximumSize = new System.Drawing.Size(80, 22);
            this.ProxyButton.MinimumSize = new System.Drawing.Size(80, 22);
            this.ProxyButton.Name = "okButton";
            this.ProxyButton.Size = new System.Drawing.Size(80, 22);
            this.ProxyButton.StyleController = this.layoutControl;
            this.ProxyButton.TabIndex = 2;
            this.ProxyButton.Text = "Удалить все эталоны";
            this.ProxyButton.Click += new System.EventHandler(this.DeleteSelectedElements);
            // 
            // actionsDropDown
            // 
            this.actionsDropDown.DropDownControl = this.ContextMenu;
            this.actionsDropDown.Location = new System.Drawing.Point(2, 400);
            this.actionsDropDown.Margin = new System.Windows.Forms.Padding(0);
            this.actionsDropDown.MaximumSize = new System.Drawing.Size(100, 22);
            this.actionsDropDown.MinimumSize = new System.Drawing.Size(100, 22);
            this.actionsDropDown.Name = "loadMenuButton";
            this.actionsDropDown.Size = new System.Drawing.Size(100, 22);
            this.actionsDropDown.StyleController = this.layoutControl;
            this.actionsDropDown.TabIndex = 1;
            this.actionsDropDown.Text = "Список";
            this.actionsDropDown.Click += new System.EventHandler(this.OnElementTypeChanged);
            // 
            // elementTree
            // 
            this.elementTree.AllowDrop = true;
            this.elementTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.nameColumn,
            this.LabelColumn,
            this.DescriptionColumn,
            this.SerialNoColumn,
            this.ImageColumn});
            this.elementTree.Location = new System.Drawing.Point(2, 2);
            this.elementTree.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.elementTree.Name = "etalonsTreeList";
            this.elementTree.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.elementTree.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
            this.elementTree.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Standard;
            this.elementTree.OptionsFind.AlwaysVisible = true;
            this.elementTree.OptionsFind.FindDelay = 100;
            this.elementTree.OptionsFind.FindMode = DevExpress.XtraTreeList.FindMode.Always;
            this.elementTree.OptionsFind.ShowClearButton = false;
            this.elementTree.OptionsFind.ShowCloseButton = false;
            this.elementTree.OptionsFind.ShowFindButton = false;
            this.elementTree.OptionsMenu.EnableColumnMenu = false;
            this.elementTree.OptionsMenu.EnableFooterMenu = false;
            this.elementTree.OptionsMenu.ShowExpandCollapseItems = false;
            this.elementTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.elementTree.OptionsSelection.MultiSelect = true;
            this.elementTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.elementTree.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.elementTree.OptionsView.ShowHorzLines = false;
            this.elementTree.OptionsView.ShowIndicator = false;
            this.elementTree.OptionsView.ShowSummaryFooter = true;
            this.elementTree.OptionsView.ShowVertLines = false;
            this.elementTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.spinEditRepository,
            this.textEditRepository});
            this.elementTree.SelectImageList = this.defaultImages;
            this.elementTree.Size = new System.Drawing.Size(208, 394);
            this.elementTree.TabIndex = 0;
            this.elementTree.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.CompareTreeNodes);
            this.elementTree.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.HandleFilterNode);
            this.elementTree.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.OnElementTreeCustomNodeCellEdit);
            this.elementTree.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(this.HandleBeforeCollapse);
            this.elementTree.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.OnBeforeDragNode);
            this.elementTree.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.HandleBeforeFocusNode);
            this.elementTree.AfterDragNode += new DevExpress.XtraTreeList.AfterDragNodeEventHandler(this.OnNodeActivated);
            this.elementTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.HandleFocusedNodeChanged);
            this.elementTree.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.ValidateNameEditor);
            this.elementTree.SelectionChanged += new System.EventHandler(this.UpdateSelectionState);
            this.elementTree.CustomDrawColumnHeader += new DevExpress.XtraTreeList.CustomDrawColumnHeaderEventHandler(this.DrawColumnHeader);
            this.elementTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.DrawNodeCellIcon);
            this.elementTree.CustomDrawFooterCell += new DevExpress.XtraTreeList.CustomDrawFooterCellEventHandler(this.UpdateFooterText);
            this.elementTree.CustomDrawNodeImages += new DevExpress.XtraTreeList.CustomDrawNodeImagesEventHandler(this.DrawNodeImages);
            this.elementTree.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.HandleCellValueChanged);
            this.elementTree.ColumnFilterChanged += new System.EventHandler(this.RefreshTreeState);
            this.elementTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.HandleElementsDragDrop);
            this.elementTree.DragOver += new System.Windows.Forms.DragEventHandler(this.HandleDragOver);
            this.elementTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnElementTreeKeyDown);
            this.elementTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ShowNodeContextMenu);
            // 
            // nameColumn
            // 
            this.nameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.nameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.nameColumn.FieldName = "Name";
            this.nameColumn.MinWidth = 34;
            this.nameColumn.Name = "treeListColumn1";
            this.nameColumn.OptionsColumn.AllowMove = false;
            this.nameColumn.OptionsFilter.AllowAutoFilter = false;
            this.nameColumn.OptionsFilter.AllowFilter = false;
            this.nameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.nameColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.nameColumn.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Custom;
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 0;
            // 
            // LabelColumn
            // 
            this.LabelColumn.AppearanceCell.Options.UseTextOptions = true;
            this.LabelColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.LabelColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.LabelColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.LabelColumn.Caption = "Value";
            this.LabelColumn.FieldName = "Number";
            this.LabelColumn.Name = "treeListColumn2";
            this.LabelColumn.OptionsColumn.AllowMove = false;
            this.LabelColumn.OptionsFilter.AllowAutoFilter = false;
            this.LabelColumn.OptionsFilter.AllowFilter = false;
            this.LabelColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.LabelColumn.Visible = true;
            this.LabelColumn.VisibleIndex = 1;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.AppearanceCell.Options.UseTextOptions = true;
            this.DescriptionColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.DescriptionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.DescriptionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DescriptionColumn.Caption = "Units";
            this.DescriptionColumn.FieldName = "Identifier";
            this.DescriptionColumn.Name = "treeListColumn4";
            this.DescriptionColumn.OptionsColumn.AllowMove = false;
            this.DescriptionColumn.OptionsColumn.AllowSize = false;
            this.DescriptionColumn.OptionsFilter.AllowAutoFilter = false;
            this.DescriptionColumn.OptionsFilter.AllowFilter = false;
            this.DescriptionColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.DescriptionColumn.Visible = true;
            this.DescriptionColumn.VisibleIndex = 2;
            // 
            // SerialNoColumn
            // 
            this.SerialNoColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.SerialNoColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.SerialNoColumn.FieldName = "SerialNo";
            this.SerialNoColumn.MaxWidth = 68;
            this.SerialNoColumn.MinWidth = 68;
            this.SerialNoColumn.Name = "treeListColumn5";
            this.SerialNoColumn.OptionsColumn.AllowMove = false;
            this.SerialNoColumn.OptionsColumn.AllowSize = false;
            this.SerialNoColumn.OptionsColumn.FixedWidth = true;
            this.SerialNoColumn.OptionsFilter.AllowAutoFilter = false;
            this.SerialNoColumn.OptionsFilter.AllowFilter = false;
            this.SerialNoColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.SerialNoColumn.Visible = true;
            this.SerialNoColumn.VisibleIndex = 3;
            this.SerialNoColumn.Width = 68;
            // 
            // ImageColumn
            // 
            this.ImageColumn.Name = "treeListColumn8";
            this.ImageColumn.OptionsColumn.AllowEdit = false;
            this.ImageColumn.OptionsColumn.AllowFocus = false;
            this.ImageColumn.OptionsColumn.AllowMove = false;
            this.ImageColumn.OptionsColumn.AllowSize = false;
            this.ImageColumn.OptionsColumn.AllowSort = false;
            this.ImageColumn.OptionsColumn.FixedWidth = true;
            this.ImageColumn.OptionsFilter.AllowAutoFilter = false;
            this.ImageColumn.OptionsFilter.AllowFilter = false;
            this.ImageColumn.Visible = true;
            this.ImageColumn.VisibleIndex = 4;
            this.ImageColumn.Width = 20;
            // 
            // spinEditRepository
            // 
            this.spinEditRepository.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.spinEditRepository.AutoHeight = false;
            this.spinEditRepository.DisplayFormat.FormatString = "0.#";
            this.spinEditRepository.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditRepository.EditFormat.FormatString = "0.#";
            this.spinEditRepository.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditRepository.IsFloatValue = false;
            this.spinEditRepository.Mask.EditMask = "0.#";
            this.spinEditRepository.MaxLength = 9;
            this.spinEditRepository.Name = "repositoryItemSpinEdit";
            this.spinEditRepository.NullText = "Not null";
            // 
            // textEditRepository
            // 
            this.textEditRepository.AutoHeight = false;
            this.textEditRepository.Name = "repositoryItemTextEdit";
            // 
            // searchEdit
            // 
            this.searchEdit.Location = new System.Drawing.Point(272, 24);
            this.searchEdit.MenuManager = this.barManager;
            this.searchEdit.Name = "loadFilterEdit";
            this.searchEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Search)});
            this.searchEdit.Properties.EditValueChangedDelay = 500;
            this.searchEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.searchEdit.Size = new System.Drawing.Size(92, 20);
            this.searchEdit.StyleController = this.layoutControl;
            this.searchEdit.TabIndex = 4;
            this.searchEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnSearchButtonPressed);
            this.searchEdit.EditValueChanged += new System.EventHandler(this.OnSearchChanged);
            this.searchEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnSearchEditValueChanging);
            // 
            // layoutRoot
            // 
            this.layoutRoot.CustomizationFormText = "Ethalon List";
            this.layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutRoot.GroupBordersVisible = false;
            this.layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.treeLayoutItem,
            this.firstSplitter,
            this.secondSplitter,
            this.buttonsLayoutItem,
            this.statusLayoutItem,
            this.searchLayoutItem,
            this.groupLayoutItem,
            this.tabLayoutItem,
            this.progressLayoutItem,
            this.bottomLayoutItem});
            this.layoutRoot.Name = "Ethalon List";
            this.layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutRoot.Size = new System.Drawing.Size(774, 424);
            this.layoutRoot.TextVisible = false;
            // 
            // treeLayoutItem
            // 
            this.treeLayoutItem.Control = this.detailsGroup;
            this.treeLayoutItem.CustomizationFormText = "Data Container";
            this.treeLayoutItem.Location = new System.Drawing.Point(374, 0);
            this.treeLayoutItem.MinSize = new System.Drawing.Size(400, 20);
            this.treeLayoutItem.Name = "Data Container";
            this.treeLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.treeLayoutItem.Size = new System.Drawing.Size(400, 424);
            this.treeLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.treeLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.treeLayoutItem.TextVisible = false;
            // 
            // firstSplitter
            // 
            this.firstSplitter.AllowHotTrack = true;
            this.firstSplitter.CustomizationFormText = "Tree Splitter";
            this.firstSplitter.Location = new System.Drawing.Point(212, 0);
            this.firstSplitter.Name = "Tree Splitter";
            this.firstSplitter.ResizeMode = DevExpress.XtraLayout.SplitterItemResizeMode.AllSiblings;
            this.firstSplitter.Size = new System.Drawing.Size(10, 424);
            // 
            // secondSplitter
            // 
            this.secondSplitter.AllowHotTrack = true;
            this.secondSplitter.CustomizationFormText = "Data Splitter";
            this.secondSplitter.Location = new System.Drawing.Point(364, 0);
            this.secondSplitter.Name = "Data Splitter";
            this.secondSplitter.ResizeMode = DevExpress.XtraLayout.SplitterItemResizeMode.AllSiblings;
            this.secondSplitter.Size = new System.Drawing.Size(10, 424);
            // 
            // buttonsLayoutItem
            // 
            this.buttonsLayoutItem.Control = this.optionsTree;
            this.buttonsLayoutItem.CustomizationFormText = global::ResourceStrings.DecryptString("", 57887);
            this.buttonsLayoutItem.Location = new System.Drawing.Point(222, 48);
            this.buttonsLayoutItem.Name = global::ResourceStrings.DecryptString("", 57887);
            this.buttonsLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.buttonsLayoutItem.Size = new System.Drawing.Size(142, 376);
            this.buttonsLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.buttonsLayoutItem.TextVisible = false;
            // 
            // statusLayoutItem
            // 
            this.statusLayoutItem.Control = this.groupLookUp;
            this.statusLayoutItem.Location = new System.Drawing.Point(222, 0);
            this.statusLayoutItem.Name = "layoutControlItem10";
            this.statusLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
            this.statusLayoutItem.Size = new System.Drawing.Size(142, 24);
            this.statusLayoutItem.Text = "Испытания";
            this.statusLayoutItem.TextSize = new System.Drawing.Size(38, 13);
            // 
            // searchLayoutItem
            // 
            this.searchLayoutItem.Control = this.searchEdit;
            this.searchLayoutItem.Location = new System.Drawing.Point(222, 24);
            this.searchLayoutItem.Name = "layoutControlItem9";
            this.searchLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
            this.searchLayoutItem.Size = new System.Drawing.Size(142, 24);
            this.searchLayoutItem.Text = "Поиск";
            this.searchLayoutItem.TextSize = new System.Drawing.Size(38, 13);
            // 
            // groupLayoutItem
            // 
            this.groupLayoutItem.Control = this.elementTree;
            this.groupLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.groupLayoutItem.Name = "Tree Control Item";
            this.groupLayoutItem.Size = new System.Drawing.Size(212, 398);
            this.groupLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.groupLayoutItem.TextVisible = false;
            // 
            // tabLayoutItem
            // 
            this.tabLayoutItem.Control = this.actionsDropDown;
            this.tabLayoutItem.Location = new System.Drawing.Point(0, 398);
            this.tabLayoutItem.Name = "layoutControlItem3";
            this.tabLayoutItem.Size = new System.Drawing.Size(104, 26);
            this.tabLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.tabLayoutItem.TextVisible = false;
            // 
            // progressLayoutItem
            // 
            this.progressLayoutItem.Control = this.ProxyButton;
            this.progressLayoutItem.Location = new System.Drawing.Point(104, 398);
            this.progressLayoutItem.Name = "layoutControlItem5";
            this.progressLayoutItem.Size = new System.Drawing.Size(84, 26);
            this.progressLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.progressLayoutItem.TextVisible = false;
            // 
            // bottomLayoutItem
            // 
            this.bottomLayoutItem.Control = this.bottomPanel;
            this.bottomLayoutItem.Location = new System.Drawing.Point(188, 398);
            this.bottomLayoutItem.Name = "layoutControlItem14";
            this.bottomLayoutItem.Size = new System.Drawing.Size(24, 26);
            this.bottomLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.bottomLayoutItem.TextVisible = false;
            // 
            // enableCheck
            // 
            this.enableCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.enableCheck.EditValue = true;
            this.enableCheck.Location = new System.Drawing.Point(9, 438);
            this.enableCheck.Margin = new System.Windows.Forms.Padding(0, 2, 9, 0);
            this.enableCheck.Name = "enableReverseBox";
            this.enableCheck.Properties.Caption = "Разрешить задавать применение реверса к эталонам";
            this.enableCheck.Size = new System.Drawing.Size(512, 20);
            this.enableCheck.TabIndex = 1;
            // 
            // autosaveCheck
            // 
            this.autosaveCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.autosaveCheck.EditValue = true;
            this.autosaveCheck.Location = new System.Drawing.Point(9, 457);
            this.autosaveCheck.Margin = new System.Windows.Forms.Padding(0, 0, 9, 2);
            this.autosaveCheck.Name = "enableResultCalcWindowBox";
            this.autosaveCheck.Properties.Caption = "Разрешить анализ результатов обработки испытания";
            this.autosaveCheck.Size = new System.Drawing.Size(512, 20);
            this.autosaveCheck.TabIndex = 2;
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.Location = new System.Drawing.Point(530, 446);
            this.closeButton.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.closeButton.Name = "printButton";
            this.closeButton.Size = new System.Drawing.Size(80, 23);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "Печать...";
            this.closeButton.Click += new System.EventHandler(this.HandleCommandClick);
            // 
            // exportButton
            // 
            this.exportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.exportButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.exportButton.Location = new System.Drawing.Point(614, 446);
            this.exportButton.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
            this.exportButton.Name = "closeButton";
            this.exportButton.Size = new System.Drawing.Size(80, 23);
            this.exportButton.TabIndex = 4;
            this.exportButton.Text = "Закрыть";
            // 
            // closeButton2
            // 
            this.closeButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton2.Location = new System.Drawing.Point(703, 446);
            this.closeButton2.Margin = new System.Windows.Forms.Padding(0);
            this.closeButton2.Name = "exportToExcelButton";
            this.closeButton2.Size = new System.Drawing.Size(80, 23);
            this.closeButton2.TabIndex = 5;
            this.closeButton2.Text = "Экспорт";
            this.closeButton2.Click += new System.EventHandler(this.HandleCommandClick);
            // 
            // ElementsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(792, 478);
            this.Controls.Add(this.closeButton2);
            this.Controls.Add(this.exportButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.autosaveCheck);
            this.Controls.Add(this.enableCheck);
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.leftDock);
            this.Controls.Add(this.rightDock);
            this.Controls.Add(this.bottomDock);
            this.Controls.Add(this.topDock);
            this.IconOptions.ShowIcon = false;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(794, 510);
            this.Name = "ElementsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfirmClose);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DisposeTabModules);
            this.Load += new System.EventHandler(this.LoadForm);
            this.Shown += new System.EventHandler(this.EnsureFocusedNodesVisible);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnFormKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ContextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContextMenu2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsGroup)).EndInit();
            this.detailsGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.moduleTabs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.elementTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstSplitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondSplitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enableCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autosaveCheck.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// The four dock strips have zero thickness and sit on each edge of the form, where the bar
        /// manager needs them to host bars.
        /// </summary>
        private DevExpress.XtraBars.BarDockControl topDock;
        private DevExpress.XtraBars.BarDockControl bottomDock;
        private DevExpress.XtraBars.BarDockControl leftDock;
        private DevExpress.XtraBars.BarDockControl rightDock;
        private DevExpress.XtraBars.BarButtonItem addElementItem;
        private DevExpress.XtraBars.BarButtonItem deleteElementItem;
        private DevExpress.XtraBars.BarButtonItem CopyItem;
        private DevExpress.XtraBars.BarButtonItem PasteItem;
        private DevExpress.XtraBars.BarButtonItem DeleteItem;
        private DevExpress.XtraBars.BarButtonItem copyButton;
        /// <summary>
        /// The manager owns every bar item, with ids up to 16. MaxItemId is 17, so new items get
        /// unused ids. It also supplies defaultImages, so each item's ImageIndex points into that
        /// collection.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager;
		/// <summary>
		/// This worker reports progress and supports cancellation. Its DoWork, ProgressChanged and
		/// RunWorkerCompleted events go to the import handlers.
		/// </summary>
		private GarraTix.UI.BackgroundWorkerWithToken importWorker;
		/// <summary>
		/// The edit fires EditValueChanged in buffered mode with a 500 ms delay, so OnSearchChanged
		/// runs only after typing pauses. groupLookUp calls the same handler.
		/// </summary>
		private DevExpress.XtraEditors.ButtonEdit searchEdit;
		/// <summary>
		/// Multiselect is on, so the code that reads this dialog must handle several file names.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog fileDialog;
		private DevExpress.Utils.ImageCollection defaultImages;
		/// <summary>
		/// This worker has neither progress reporting nor cancellation. It only runs the save
		/// handler and its completion callback.
		/// </summary>
		private GarraTix.UI.BackgroundWorkerWithToken backgroundWorker;
		private System.Windows.Forms.SaveFileDialog saveDialog;
        private DevExpress.XtraBars.BarButtonItem redoItem;
        private DevExpress.XtraBars.BarButtonItem exportSelectedItem;
        private DevExpress.XtraBars.BarButtonItem importItem;
        private DevExpress.XtraBars.BarButtonItem createItem;
        private DevExpress.XtraBars.BarButtonItem pasteButton;
        private DevExpress.XtraBars.BarButtonItem expandAllButton;
        /// <summary>
        /// This menu is the drop-down of actionsDropDown. Its BeforePopup event calls
        /// OnContextMenuOpening, which can cancel the menu.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu ContextMenu;
        private DevExpress.XtraBars.PopupMenu ContextMenu2;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        /// <summary>
        /// The tree allows multiple selection, dragging one node at a time, and a find panel that
        /// is always shown with a 100 ms delay. Its columns use Custom sorting, so CompareTreeNodes
        /// decides the node order.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList elementTree;
        private DevExpress.XtraTreeList.TreeList optionsTree;
        private DevExpress.XtraLayout.LayoutControlGroup layoutRoot;
        private DevExpress.XtraLayout.LayoutControlItem treeLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem groupLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem tabLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem progressLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem searchLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem buttonsLayoutItem;
        private DevExpress.XtraLayout.SplitterItem secondSplitter;
        private DevExpress.XtraLayout.SplitterItem firstSplitter;
        private DevExpress.XtraTreeList.Columns.TreeListColumn nameColumn;
        private DevExpress.XtraEditors.GroupControl detailsGroup;
        private DevExpress.XtraEditors.LabelControl messageLabel;
        /// <summary>
        /// This editor accepts whole numbers only, because IsFloatValue is false. It takes at most
        /// 9 characters and rejects null input.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinEditRepository;
        private DevExpress.XtraTreeList.Columns.TreeListColumn SerialNoColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn LabelColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkEditRepository;
        private DevExpress.XtraTreeList.Columns.TreeListColumn nameColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn OptionsColumn;
        private DevExpress.XtraTab.XtraTabControl moduleTabs;
        private DevExpress.XtraEditors.LookUpEdit groupLookUp;
        private DevExpress.XtraLayout.LayoutControlItem statusLayoutItem;
        /// <summary>
        /// The panel starts hidden. Anchor None keeps it centred inside detailsGroup, above the
        /// label and the tabs that fill that group.
        /// </summary>
        private DevExpress.XtraWaitForm.ProgressPanel LoadingPanel;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ImageColumn;
        private DevExpress.XtraEditors.PanelControl bottomPanel;
        private DevExpress.XtraEditors.DropDownButton actionsDropDown;
        private DevExpress.XtraEditors.SimpleButton ProxyButton;
        private DevExpress.XtraEditors.SimpleButton closeButton2;
        /// <summary>
        /// It has no Click handler. Clicking it sets the form's DialogResult to Cancel, which
        /// closes the form when it is shown modally.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton exportButton;
        private DevExpress.XtraEditors.SimpleButton closeButton;
        private DevExpress.XtraEditors.CheckEdit enableCheck;
        private DevExpress.XtraEditors.CheckEdit autosaveCheck;
        private DevExpress.XtraTreeList.Columns.TreeListColumn DescriptionColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEditRepository;
        private DevExpress.XtraLayout.LayoutControlItem bottomLayoutItem;
	}
}
