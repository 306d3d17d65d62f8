/*
 * Builds the form's controls, two popup menus, an element tree and an options tree, a settings tab
 * area, and import and export workers, then wires their events.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarraTix.UI;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraWaitForm;

namespace ZennoDor.UI
{
    public partial class ElementsForm : CustomSetupForm
    {
        /// <summary>
        /// Every control is created first and then put into BeginInit or SuspendLayout, so that the
        /// property settings below apply together; the matching EndInit and ResumeLayout calls,
        /// followed by PerformLayout, come last.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();

            // Get the resource manager
            ComponentResourceManager resources = new(typeof(ElementsForm));

            // Create the menus, bar items and workers
            NodeContextMenu = new PopupMenu(components);
            copyShortcutItem = new BarButtonItem();
            deleteItemButton = new BarButtonItem();
            deleteMenuItem = new BarButtonItem();
            EditButton = new BarButtonItem();
            DeleteButton = new BarButtonItem();
            PasteButton = new BarButtonItem();
            exportButton = new BarButtonItem();
            importButton = new BarButtonItem();
            exportAllButton = new BarButtonItem();
            barManager = new BarManager(components);
            barDockTop = new BarDockControl();
            barDockBottom = new BarDockControl();
            barDockLeft = new BarDockControl();
            barDockRight = new BarDockControl();
            defaultImages = new ImageCollection(components);
            copyButton = new BarButtonItem();
            pasteButton = new BarButtonItem();
            collapseAllButton = new BarButtonItem();
            openDialog = new OpenFileDialog();
            importWorker = new BackgroundWorkerWithToken();
            saveDialog = new SaveFileDialog();
            exportWorker = new BackgroundWorkerWithToken();
            ContextMenu = new PopupMenu(components);
            optionsTree = new TreeList();
            optionNameColumn = new TreeListColumn();
            optionValueColumn = new TreeListColumn();

            // Create the controls
            checkEditRepository = new RepositoryItemCheckEdit();
            propertiesGroup = new GroupControl();
            LoadingPanel = new ProgressPanel();
            noPagesLabel = new LabelControl();
            settingsTabs = new XtraTabControl();
            ModuleLookup = new LookUpEdit();
            layoutControl = new LayoutControl();
            footerPanel = new PanelControl();
            RefreshButton = new SimpleButton();
            exportDropDown = new DropDownButton();
            elementTree = new TreeList();
            nameColumn = new TreeListColumn();
            DescriptionColumn = new TreeListColumn();
            StatusColumn = new TreeListColumn();
            SerialNoColumn = new TreeListColumn();
            IndexColumn = new TreeListColumn();
            GroupSerialEditor = new RepositoryItemSpinEdit();
            NameEditor = new RepositoryItemTextEdit();
            SearchBox = new ButtonEdit();
            layoutRootGroup = new LayoutControlGroup();
            searchItem = new LayoutControlItem();
            firstSplitter = new SplitterItem();
            secondSplitter = new SplitterItem();
            middleLayoutItem = new LayoutControlItem();
            buttonsItem = new LayoutControlItem();
            statusItem = new LayoutControlItem();
            leftLayoutItem = new LayoutControlItem();
            tabItem = new LayoutControlItem();
            optionsItem = new LayoutControlItem();
            footerItem = new LayoutControlItem();
            includeChildrenCheck = new CheckEdit();
            autosaveCheckEdit = new CheckEdit();
            browseButton = new SimpleButton();
            cancelButton = new SimpleButton();
            applyButton = new SimpleButton();
            ((ISupportInitialize)NodeContextMenu).BeginInit();
            ((ISupportInitialize)barManager).BeginInit();
            ((ISupportInitialize)defaultImages).BeginInit();
            ((ISupportInitialize)ContextMenu).BeginInit();
            ((ISupportInitialize)optionsTree).BeginInit();
            ((ISupportInitialize)checkEditRepository).BeginInit();
            ((ISupportInitialize)propertiesGroup).BeginInit();
            propertiesGroup.SuspendLayout();
            ((ISupportInitialize)settingsTabs).BeginInit();
            ((ISupportInitialize)ModuleLookup.Properties).BeginInit();
            ((ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((ISupportInitialize)footerPanel).BeginInit();
            ((ISupportInitialize)elementTree).BeginInit();
            ((ISupportInitialize)GroupSerialEditor).BeginInit();
            ((ISupportInitialize)NameEditor).BeginInit();
            ((ISupportInitialize)SearchBox.Properties).BeginInit();
            ((ISupportInitialize)layoutRootGroup).BeginInit();
            ((ISupportInitialize)searchItem).BeginInit();
            ((ISupportInitialize)firstSplitter).BeginInit();
            ((ISupportInitialize)secondSplitter).BeginInit();
            ((ISupportInitialize)middleLayoutItem).BeginInit();
            ((ISupportInitialize)buttonsItem).BeginInit();
            ((ISupportInitialize)statusItem).BeginInit();
            ((ISupportInitialize)leftLayoutItem).BeginInit();
            ((ISupportInitialize)tabItem).BeginInit();
            ((ISupportInitialize)optionsItem).BeginInit();
            ((ISupportInitialize)footerItem).BeginInit();
            ((ISupportInitialize)includeChildrenCheck.Properties).BeginInit();
            ((ISupportInitialize)autosaveCheckEdit.Properties).BeginInit();
            SuspendLayout();

            // Initialize the node popup menu
            NodeContextMenu.LinksPersistInfo.AddRange(new[] {
                new LinkPersistInfo(copyShortcutItem),
                new LinkPersistInfo(deleteItemButton),
                new LinkPersistInfo(deleteMenuItem),
                new LinkPersistInfo(EditButton, true),
                new LinkPersistInfo(DeleteButton),
                new LinkPersistInfo(PasteButton),
                new LinkPersistInfo(exportButton, true),
                new LinkPersistInfo(importButton),
                new LinkPersistInfo(exportAllButton)});
            NodeContextMenu.Manager = barManager;
            NodeContextMenu.Name = ResourceStrings.Decrypt("", 57583);
            NodeContextMenu.BeforePopup += UpdateToolbarState;

            // Set the add group button properties
            copyShortcutItem.Caption = ResourceStrings.Decrypt("", 63044);
            copyShortcutItem.Id = 0;
            copyShortcutItem.ImageOptions.ImageIndex = 0;
            copyShortcutItem.Name = ResourceStrings.Decrypt("", 61745);
            copyShortcutItem.ShortcutKeyDisplayString = ResourceStrings.Decrypt("", 59542);
            copyShortcutItem.Tag = ResourceStrings.Decrypt("", 59591);
            copyShortcutItem.ItemClick += OnAddGroupItemClick;

            deleteItemButton.Caption = ResourceStrings.Decrypt("", 62119);
            deleteItemButton.Id = 1;
            deleteItemButton.ImageOptions.ImageIndex = 2;
            deleteItemButton.Name = ResourceStrings.Decrypt("", 62624);
            deleteItemButton.ShortcutKeyDisplayString = ResourceStrings.Decrypt("", 60302);
            deleteItemButton.Tag = ResourceStrings.Decrypt("", 63220);
            deleteItemButton.ItemClick += OnAddGroupItemClick;

            deleteMenuItem.Caption = ResourceStrings.Decrypt("", 61680);
            deleteMenuItem.Id = 13;
            deleteMenuItem.ImageOptions.ImageIndex = 7;
            deleteMenuItem.Name = ResourceStrings.Decrypt("", 59193);
            deleteMenuItem.ShortcutKeyDisplayString = ResourceStrings.Decrypt("", 62107);
            deleteMenuItem.ItemClick += OnRefreshClick;

            // Set the copy, cut and paste button properties
            EditButton.Caption = ResourceStrings.Decrypt("", 59372);
            EditButton.Id = 9;
            EditButton.ImageOptions.ImageIndex = 4;
            EditButton.Name = ResourceStrings.Decrypt("", 62204);
            EditButton.ShortcutKeyDisplayString = ResourceStrings.Decrypt("", 63544);
            EditButton.ItemClick += CopyItemClick;

            DeleteButton.Caption = ResourceStrings.Decrypt("", 61865);
            DeleteButton.Id = 11;
            DeleteButton.ImageOptions.ImageIndex = 5;
            DeleteButton.Name = ResourceStrings.Decrypt("", 62650);
            DeleteButton.ShortcutKeyDisplayString = ResourceStrings.Decrypt("", 61855);
            DeleteButton.ItemClick += CutItemClick;

            PasteButton.Caption = ResourceStrings.Decrypt("", 57570);
            PasteButton.Id = 10;
            PasteButton.ImageOptions.ImageIndex = 6;
            PasteButton.Name = ResourceStrings.Decrypt("", 63420);
            PasteButton.ShortcutKeyDisplayString = ResourceStrings.Decrypt("", 61180);
            PasteButton.ItemClick += PasteItemClick;

            // Set the import and export button properties
            exportButton.Caption = ResourceStrings.Decrypt("", 62824);
            exportButton.Id = 7;
            exportButton.ImageOptions.ImageIndex = 3;
            exportButton.Name = ResourceStrings.Decrypt("", 62459);
            exportButton.ItemClick += OnDeviceListItemClick;

            importButton.Caption = ResourceStrings.Decrypt("", 58538);
            importButton.Id = 6;
            importButton.ImageOptions.ImageIndex = 3;
            importButton.Name = ResourceStrings.Decrypt("", 61914);
            importButton.ItemClick += OnImportItemClick;

            exportAllButton.Caption = ResourceStrings.Decrypt("", 62827);
            exportAllButton.Id = 8;
            exportAllButton.ImageOptions.ImageIndex = 3;
            exportAllButton.Name = ResourceStrings.Decrypt("", 61243);
            exportAllButton.ItemClick += OnExportItemClick;

            // Initialize the manager
            barManager.DockControls.Add(barDockTop);
            barManager.DockControls.Add(barDockBottom);
            barManager.DockControls.Add(barDockLeft);
            barManager.DockControls.Add(barDockRight);
            barManager.Form = this;
            barManager.Images = defaultImages;
            barManager.Items.AddRange(new BarItem[] {
                copyShortcutItem, deleteItemButton, deleteMenuItem, EditButton,
                DeleteButton, PasteButton, exportButton, importButton,
                exportAllButton, copyButton, pasteButton, collapseAllButton});
            barManager.MaxItemId = 17;

            // Initialize the top, bottom, left, and right panels
            barDockTop.CausesValidation = false;
            barDockTop.Dock = DockStyle.Top;
            barDockTop.Location = new Point(0, 0);
            barDockTop.Manager = barManager;
            barDockTop.Size = new Size(792, 0);

            barDockBottom.CausesValidation = false;
            barDockBottom.Dock = DockStyle.Bottom;
            barDockBottom.Location = new Point(0, 478);
            barDockBottom.Manager = barManager;
            barDockBottom.Size = new Size(792, 0);

            barDockLeft.CausesValidation = false;
            barDockLeft.Dock = DockStyle.Left;
            barDockLeft.Location = new Point(0, 0);
            barDockLeft.Manager = barManager;
            barDockLeft.Size = new Size(0, 478);

            barDockRight.CausesValidation = false;
            barDockRight.Dock = DockStyle.Right;
            barDockRight.Location = new Point(792, 0);
            barDockRight.Manager = barManager;
            barDockRight.Size = new Size(0, 478);

            // Get the button images
            defaultImages.ImageStream =
                (ImageCollectionStreamer)resources.GetObject(ResourceStrings.Decrypt("", 57824));
            defaultImages.Images.SetKeyName(0, ResourceStrings.Decrypt("", 60285));
            defaultImages.Images.SetKeyName(1, ResourceStrings.Decrypt("", 61104));
            defaultImages.Images.SetKeyName(2, ResourceStrings.Decrypt("", 59797));
            defaultImages.Images.SetKeyName(3, ResourceStrings.Decrypt("", 60092));
            defaultImages.InsertGalleryImage(ResourceStrings.Decrypt("", 60050), ResourceStrings.Decrypt("", 59316),
                DevExpress.Images.ImageResourceCache.
                    Default.GetImage(ResourceStrings.Decrypt("", 59316)), 4);
            defaultImages.Images.SetKeyName(4, ResourceStrings.Decrypt("", 60050));
            defaultImages.InsertGalleryImage(ResourceStrings.Decrypt("", 57995), ResourceStrings.Decrypt("", 59956),
                DevExpress.Images.ImageResourceCache.
                    Default.GetImage(ResourceStrings.Decrypt("", 59956)), 5);
            defaultImages.Images.SetKeyName(5, ResourceStrings.Decrypt("", 57995));
            defaultImages.InsertGalleryImage(ResourceStrings.Decrypt("", 62941), ResourceStrings.Decrypt("", 61537),
                DevExpress.Images.ImageResourceCache.
                    Default.GetImage(ResourceStrings.Decrypt("", 61537)), 6);
            defaultImages.Images.SetKeyName(6, ResourceStrings.Decrypt("", 62941));
            defaultImages.InsertGalleryImage(ResourceStrings.Decrypt("", 61216), ResourceStrings.Decrypt("", 62922),
                DevExpress.Images.ImageResourceCache.
                    Default.GetImage(ResourceStrings.Decrypt("", 62922)), 7);
            defaultImages.Images.SetKeyName(7, ResourceStrings.Decrypt("", 61216));

            // Set the options menu button properties
            copyButton.Caption = ResourceStrings.Decrypt("", 59372);
            copyButton.Id = 14;
            copyButton.ImageOptions.ImageIndex = 4;
            copyButton.Name = ResourceStrings.Decrypt("", 58651);
            copyButton.ItemClick += CopyOptionsClick;

            pasteButton.Caption = ResourceStrings.Decrypt("", 57570);
            pasteButton.Id = 15;
            pasteButton.ImageOptions.ImageIndex = 6;
            pasteButton.Name = ResourceStrings.Decrypt("", 62368);
            pasteButton.ItemClick += PasteOptionsClick;

            collapseAllButton.Caption = ResourceStrings.Decrypt("", 57984);
            collapseAllButton.Id = 16;
            collapseAllButton.ImageOptions.ImageIndex = 7;
            collapseAllButton.Name = ResourceStrings.Decrypt("", 61362);
            collapseAllButton.ItemClick += HandleItemClick;

            // Set multiselect
            openDialog.Multiselect = true;

            // Set the import worker
            importWorker.WorkerReportsProgress = true;
            importWorker.WorkerSupportsCancellation = true;
            importWorker.DoWork += OnImportDoWork;
            importWorker.ProgressChanged += ReportImportProgress;
            importWorker.RunWorkerCompleted += OnImportCompleted;

            // Set the save worker
            exportWorker.WorkerReportsProgress = false;
            exportWorker.WorkerSupportsCancellation = false;
            exportWorker.DoWork += OnSaveDoWork;
            exportWorker.RunWorkerCompleted += OnSaveCompleted;

            // Create the options popup menu
            ContextMenu.LinksPersistInfo.AddRange(new[] {
                new LinkPersistInfo(copyButton),
                new LinkPersistInfo(pasteButton),
                new LinkPersistInfo(collapseAllButton, true)});
            ContextMenu.Manager = barManager;
            ContextMenu.Name = ResourceStrings.Decrypt("", 58269);
            ContextMenu.BeforePopup += ElementTreeFocusChanging;

            // Set the options tree properties
            optionsTree.Columns.AddRange(new TreeListColumn[] { optionNameColumn, optionValueColumn });
            optionsTree.Location = new Point(222, 48);
            optionsTree.Name = ResourceStrings.Decrypt("", 62087);
            optionsTree.OptionsMenu.EnableColumnMenu = false;
            optionsTree.OptionsMenu.EnableFooterMenu = false;
            optionsTree.OptionsMenu.ShowExpandCollapseItems = false;
            optionsTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            optionsTree.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
            optionsTree.OptionsView.ShowColumns = false;
            optionsTree.OptionsView.ShowHorzLines = false;
            optionsTree.OptionsView.ShowIndicator = false;
            optionsTree.OptionsView.ShowVertLines = false;
            optionsTree.RepositoryItems.AddRange(new RepositoryItem[] { checkEditRepository });
            optionsTree.SelectImageList = defaultImages;
            optionsTree.Size = new Size(142, 376);
            optionsTree.TabIndex = 5;
            optionsTree.CompareNodeValues += HandleCompareNodeValues;
            optionsTree.CustomNodeCellEdit += HandleCustomCellEdit;
            optionsTree.BeforeFocusNode += HandleBeforeFocusNode;
            optionsTree.FocusedNodeChanged += HandleFocusedNodeChanged;
            optionsTree.CellValueChanging += HandleCellValueChanged;
            optionsTree.ShowingEditor += HandleMenuOpening;
            optionsTree.KeyDown += HandleKeyDown;
            optionsTree.MouseUp += ElementTreeMouseUp;

            // Set the option name column properties
            optionNameColumn.AppearanceHeader.Options.UseTextOptions = true;
            optionNameColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            optionNameColumn.FieldName = ResourceStrings.Decrypt("", 59973);
            optionNameColumn.MinWidth = 49;
            optionNameColumn.Name = ResourceStrings.Decrypt("", 63022);
            optionNameColumn.OptionsColumn.AllowEdit = false;
            optionNameColumn.OptionsColumn.AllowFocus = false;
            optionNameColumn.OptionsColumn.AllowMove = false;
            optionNameColumn.OptionsColumn.AllowSize = false;
            optionNameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            optionNameColumn.SortOrder = SortOrder.Ascending;
            optionNameColumn.Visible = true;
            optionNameColumn.VisibleIndex = 0;
            optionNameColumn.Width = 140;

            // Set the option value column properties
            optionValueColumn.AppearanceHeader.Options.UseTextOptions = true;
            optionValueColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            optionValueColumn.ColumnEdit = checkEditRepository;
            optionValueColumn.FieldName = ResourceStrings.Decrypt("", 62070);
            optionValueColumn.Name = ResourceStrings.Decrypt("", 60175);
            optionValueColumn.OptionsColumn.AllowMove = false;
            optionValueColumn.OptionsColumn.AllowSize = false;
            optionValueColumn.OptionsColumn.FixedWidth = true;
            optionValueColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            optionValueColumn.ToolTip = ResourceStrings.Decrypt("", 58298);
            optionValueColumn.Visible = true;
            optionValueColumn.VisibleIndex = 1;
            optionValueColumn.Width = 20;

            // Set the check edit repository properties
            checkEditRepository.Caption = ResourceStrings.Decrypt("", 58773);
            checkEditRepository.Name = ResourceStrings.Decrypt("", 57630);
            checkEditRepository.EditValueChanging += OnElementsChanging;

            // Set the properties group
            propertiesGroup.Controls.Add(LoadingPanel);
            propertiesGroup.Controls.Add(noPagesLabel);
            propertiesGroup.Controls.Add(settingsTabs);
            propertiesGroup.Location = new Point(374, 0);
            propertiesGroup.Name = ResourceStrings.Decrypt("", 60747);
            propertiesGroup.Size = new Size(400, 424);
            propertiesGroup.TabIndex = 6;

            // Set the loading panel properties
            LoadingPanel.Anchor = AnchorStyles.None;
            LoadingPanel.Appearance.BackColor = Color.Transparent;
            LoadingPanel.Appearance.Options.UseBackColor = true;
            LoadingPanel.AppearanceCaption.Font = new Font(ResourceStrings.Decrypt("", 60374), 12F,
                FontStyle.Regular, GraphicsUnit.Point);
            LoadingPanel.AppearanceCaption.Options.UseFont = true;
            LoadingPanel.AppearanceDescription.Font = new Font(ResourceStrings.Decrypt("", 60374), 8.25F,
                FontStyle.Regular, GraphicsUnit.Point);
            LoadingPanel.AppearanceDescription.Options.UseFont = true;
            LoadingPanel.BorderStyle = BorderStyles.Simple;
            LoadingPanel.Description = ResourceStrings.Decrypt("", 63036);
            LoadingPanel.ImageHorzOffset = 20;
            LoadingPanel.Location = new Point(120, 202);
            LoadingPanel.Name = ResourceStrings.Decrypt("", 61141);
            LoadingPanel.ShowCaption = false;
            LoadingPanel.Size = new Size(160, 39);
            LoadingPanel.TabIndex = 2;
            LoadingPanel.Visible = false;

            // Set the no pages label properties
            noPagesLabel.Appearance.Options.UseTextOptions = true;
            noPagesLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            noPagesLabel.AutoSizeMode = LabelAutoSizeMode.None;
            noPagesLabel.Dock = DockStyle.Fill;
            noPagesLabel.Location = new Point(2, 23);
            noPagesLabel.Name = ResourceStrings.Decrypt("", 63396);
            noPagesLabel.Size = new Size(396, 399);
            noPagesLabel.TabIndex = 1;

            // Set the settings tabs properties
            settingsTabs.Dock = DockStyle.Fill;
            settingsTabs.Location = new Point(2, 23);
            settingsTabs.Name = ResourceStrings.Decrypt("", 63572);
            settingsTabs.Padding = new Padding(8);
            settingsTabs.Size = new Size(396, 399);
            settingsTabs.TabIndex = 0;
            settingsTabs.SelectedPageChanged += OptionsTabChanged;
            settingsTabs.SelectedPageChanging += OptionsTabChanging;

            // Set the module lookup properties
            ModuleLookup.Location = new Point(272, 0);
            ModuleLookup.MenuManager = barManager;
            ModuleLookup.Name = ResourceStrings.Decrypt("", 59856);
            ModuleLookup.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            ModuleLookup.Properties.Columns.AddRange(new[] {
                new LookUpColumnInfo(ResourceStrings.Decrypt("", 63456), ResourceStrings.Decrypt("", 58416)) });
            ModuleLookup.Properties.DisplayMember = ResourceStrings.Decrypt("", 63456);
            ModuleLookup.Properties.NullText = @"";
            ModuleLookup.Properties.PopupFormMinSize = new Size(20, 0);
            ModuleLookup.Properties.ShowFooter = false;
            ModuleLookup.Properties.ShowHeader = false;
            ModuleLookup.Properties.ValueMember = ResourceStrings.Decrypt("", 58464);
            ModuleLookup.Size = new Size(92, 20);
            ModuleLookup.StyleController = layoutControl;
            ModuleLookup.TabIndex = 3;
            ModuleLookup.EditValueChanged += OnSearchValueChanged;

            // Set the layout control properties
            layoutControl.AllowCustomization = false;
            layoutControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            layoutControl.Controls.Add(footerPanel);
            layoutControl.Controls.Add(RefreshButton);
            layoutControl.Controls.Add(exportDropDown);
            layoutControl.Controls.Add(elementTree);
            layoutControl.Controls.Add(SearchBox);
            layoutControl.Controls.Add(ModuleLookup);
            layoutControl.Controls.Add(propertiesGroup);
            layoutControl.Controls.Add(optionsTree);
            layoutControl.Location = new Point(9, 9);
            layoutControl.Margin = new Padding(0, 0, 0, 9);
            layoutControl.Name = ResourceStrings.Decrypt("", 61899);
            layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize =
                new Rectangle(1027, 12, 383, 564);
            layoutControl.OptionsFocus.EnableAutoTabOrder = false;
            layoutControl.Root = layoutRootGroup;
            layoutControl.Size = new Size(774, 424);
            layoutControl.TabIndex = 0;

            // Set the footer panel properties
            footerPanel.BorderStyle = BorderStyles.NoBorder;
            footerPanel.Location = new Point(190, 400);
            footerPanel.MinimumSize = new Size(20, 0);
            footerPanel.Name = ResourceStrings.Decrypt("", 62195);
            footerPanel.Size = new Size(20, 22);
            footerPanel.TabIndex = 7;

            // Set the refresh button properties
            RefreshButton.Enabled = false;
            RefreshButton.Location = new Point(106, 400);
            RefreshButton.Margin = new Padding(0);
            RefreshButton.MaximumSize = new Size(80, 22);
            RefreshButton.MinimumSize = new Size(80, 22);
            RefreshButton.Name = ResourceStrings.Decrypt("", 59195);
            RefreshButton.Size = new Size(80, 22);
            RefreshButton.StyleController = layoutControl;
            RefreshButton.TabIndex = 2;
            RefreshButton.Text = ResourceStrings.Decrypt("", 61680);
            RefreshButton.Click += OnDeleteNodes;

            // Set the export drop down properties
            exportDropDown.DropDownControl = NodeContextMenu;
            exportDropDown.Location = new Point(2, 400);
            exportDropDown.Margin = new Padding(0);
            exportDropDown.MaximumSize = new Size(100, 22);
            exportDropDown.MinimumSize = new Size(100, 22);
            exportDropDown.Name = ResourceStrings.Decrypt("", 60236);
            exportDropDown.Size = new Size(100, 22);
            exportDropDown.StyleController = layoutControl;
            exportDropDown.TabIndex = 1;
            exportDropDown.Text = ResourceStrings.Decrypt("", 63335);
            exportDropDown.Click += OnElementTypeChanged;

            // Set the element tree properties
            elementTree.AllowDrop = true;
            elementTree.Columns.AddRange(new TreeListColumn[] {
                nameColumn, DescriptionColumn, StatusColumn, SerialNoColumn, IndexColumn });
            elementTree.Location = new Point(2, 2);
            elementTree.Margin = new Padding(0, 0, 0, 9);
            elementTree.Name = ResourceStrings.Decrypt("", 60947);
            elementTree.OptionsBehavior.EditorShowMode = TreeListEditorShowMode.MouseDownFocused;
            elementTree.OptionsDragAndDrop.DragNodesMode = DragNodesMode.Single;
            elementTree.OptionsDragAndDrop.DropNodesMode = DropNodesMode.Standard;
            elementTree.OptionsFind.AlwaysVisible = true;
            elementTree.OptionsFind.FindDelay = 100;
            elementTree.OptionsFind.FindMode = DevExpress.XtraTreeList.FindMode.Always;
            elementTree.OptionsFind.ShowClearButton = false;
            elementTree.OptionsFind.ShowCloseButton = false;
            elementTree.OptionsFind.ShowFindButton = false;
            elementTree.OptionsMenu.EnableColumnMenu = false;
            elementTree.OptionsMenu.EnableFooterMenu = false;
            elementTree.OptionsMenu.ShowExpandCollapseItems = false;
            elementTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            elementTree.OptionsSelection.MultiSelect = true;
            elementTree.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
            elementTree.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            elementTree.OptionsView.ShowHorzLines = false;
            elementTree.OptionsView.ShowIndicator = false;
            elementTree.OptionsView.ShowSummaryFooter = true;
            elementTree.OptionsView.ShowVertLines = false;
            elementTree.RepositoryItems.AddRange(
                new RepositoryItem[] {
                    GroupSerialEditor, NameEditor});
            elementTree.SelectImageList = defaultImages;
            elementTree.Size = new Size(208, 394);
            elementTree.TabIndex = 0;
            elementTree.CompareNodeValues += OnCompareNodeValues;
            elementTree.FilterNode += HandleFilterNode;
            elementTree.CustomNodeCellEdit += OnGetCustomNodeCellEdit;
            elementTree.BeforeCollapse += OnBeforeCollapse;
            elementTree.BeforeDragNode += OnBeforeDragNode;
            elementTree.BeforeFocusNode += OnBeforeFocusNode;
            elementTree.AfterDragNode += OnTreeNodeChanged;
            elementTree.FocusedNodeChanged += HandleFocusedNodeChanged;
            elementTree.ValidatingEditor += ValidateNameCell;
            elementTree.SelectionChanged += UpdateDeleteState;
            elementTree.CustomDrawColumnHeader += OnCustomDrawColumnHeader;
            elementTree.CustomDrawNodeCell += OnCustomDrawNodeCell;
            elementTree.CustomDrawFooterCell += OnCustomDrawFooterCell;
            elementTree.CustomDrawNodeImages += OnCustomDrawNodeImages;
            elementTree.CellValueChanged += OnCellValueChanged;
            elementTree.ColumnFilterChanged += HandleTreeStateChanged;
            elementTree.DragDrop += HandleDragDrop;
            elementTree.DragOver += HandleDragOver;
            elementTree.KeyDown += OnKeyDown;
            elementTree.MouseUp += OnTreeMouseDown;

            // Set the name column properties
            nameColumn.AppearanceHeader.Options.UseTextOptions = true;
            nameColumn.AppearanceHeader.TextOptions.HAlignment =
                HorzAlignment.Center;
            nameColumn.FieldName = ResourceStrings.Decrypt("", 62404);
            nameColumn.MinWidth = 34;
            nameColumn.Name = ResourceStrings.Decrypt("", 59684);
            nameColumn.OptionsColumn.AllowMove = false;
            nameColumn.OptionsFilter.AllowAutoFilter = false;
            nameColumn.OptionsFilter.AllowFilter = false;
            nameColumn.SortMode =
                DevExpress.XtraGrid.ColumnSortMode.Custom;
            nameColumn.SortOrder = SortOrder.Ascending;
            nameColumn.SummaryFooter = SummaryItemType.Custom;
            nameColumn.Visible = true;
            nameColumn.VisibleIndex = 0;

            // Set the description column properties
            DescriptionColumn.AppearanceCell.Options.UseTextOptions = true;
            DescriptionColumn.AppearanceCell.TextOptions.HAlignment =
                HorzAlignment.Far;
            DescriptionColumn.AppearanceHeader.Options.UseTextOptions = true;
            DescriptionColumn.AppearanceHeader.TextOptions.HAlignment =
                HorzAlignment.Center;
            DescriptionColumn.Caption = ResourceStrings.Decrypt("", 58590);
            DescriptionColumn.FieldName = ResourceStrings.Decrypt("", 57405);
            DescriptionColumn.Name = ResourceStrings.Decrypt("", 61662);
            DescriptionColumn.OptionsColumn.AllowMove = false;
            DescriptionColumn.OptionsFilter.AllowAutoFilter = false;
            DescriptionColumn.OptionsFilter.AllowFilter = false;
            DescriptionColumn.SortMode =
                DevExpress.XtraGrid.ColumnSortMode.Custom;
            DescriptionColumn.Visible = true;
            DescriptionColumn.VisibleIndex = 1;

            // Set the status column properties
            StatusColumn.AppearanceCell.Options.UseTextOptions = true;
            StatusColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            StatusColumn.AppearanceHeader.Options.UseTextOptions = true;
            StatusColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            StatusColumn.Caption = ResourceStrings.Decrypt("", 63566);
            StatusColumn.FieldName = ResourceStrings.Decrypt("", 63566);
            StatusColumn.Name = ResourceStrings.Decrypt("", 60151);
            StatusColumn.OptionsColumn.AllowMove = false;
            StatusColumn.OptionsColumn.AllowSize = false;
            StatusColumn.OptionsFilter.AllowAutoFilter = false;
            StatusColumn.OptionsFilter.AllowFilter = false;
            StatusColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            StatusColumn.Visible = true;
            StatusColumn.VisibleIndex = 2;

            // Set the serial number column properties
            SerialNoColumn.AppearanceHeader.Options.UseTextOptions = true;
            SerialNoColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            SerialNoColumn.FieldName = ResourceStrings.Decrypt("", 62381);
            SerialNoColumn.MaxWidth = 68;
            SerialNoColumn.MinWidth = 68;
            SerialNoColumn.Name = ResourceStrings.Decrypt("", 62518);
            SerialNoColumn.OptionsColumn.AllowMove = false;
            SerialNoColumn.OptionsColumn.AllowSize = false;
            SerialNoColumn.OptionsColumn.FixedWidth = true;
            SerialNoColumn.OptionsFilter.AllowAutoFilter = false;
            SerialNoColumn.OptionsFilter.AllowFilter = false;
            SerialNoColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            SerialNoColumn.Visible = true;
            SerialNoColumn.VisibleIndex = 3;
            SerialNoColumn.Width = 68;

            // Set the index column properties
            IndexColumn.Name = ResourceStrings.Decrypt("", 63619);
            IndexColumn.OptionsColumn.AllowEdit = false;
            IndexColumn.OptionsColumn.AllowFocus = false;
            IndexColumn.OptionsColumn.AllowMove = false;
            IndexColumn.OptionsColumn.AllowSize = false;
            IndexColumn.OptionsColumn.AllowSort = false;
            IndexColumn.OptionsColumn.FixedWidth = true;
            IndexColumn.OptionsFilter.AllowAutoFilter = false;
            IndexColumn.OptionsFilter.AllowFilter = false;
            IndexColumn.Visible = true;
            IndexColumn.VisibleIndex = 4;
            IndexColumn.Width = 20;

            // Set the group serial spin edit properties
            GroupSerialEditor.AllowNullInput =
                DefaultBoolean.True;
            GroupSerialEditor.AutoHeight =
                false;
            GroupSerialEditor.DisplayFormat.FormatString = ResourceStrings.Decrypt("", 59273);
            GroupSerialEditor.DisplayFormat.FormatType =
                FormatType.Numeric;
            GroupSerialEditor.EditFormat.FormatString = ResourceStrings.Decrypt("", 61047);
            GroupSerialEditor.EditFormat.FormatType =
                FormatType.Numeric;
            GroupSerialEditor.IsFloatValue = false;
            GroupSerialEditor.Mask.EditMask = ResourceStrings.Decrypt("", 61047);
            GroupSerialEditor.MaxLength = 9;
            GroupSerialEditor.Name = ResourceStrings.Decrypt("", 57837);
            GroupSerialEditor.NullText = ResourceStrings.Decrypt("", 59795);

            // Set the name editor properties
            NameEditor.AutoHeight = false;
            NameEditor.Name = ResourceStrings.Decrypt("", 58608);

            // Set the search box properties
            SearchBox.Location = new Point(272, 24);
            SearchBox.MenuManager = barManager;
            SearchBox.Name = ResourceStrings.Decrypt("", 59533);
            SearchBox.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Search) });
            SearchBox.Properties.EditValueChangedDelay = 500;
            SearchBox.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            SearchBox.Size = new Size(92, 20);
            SearchBox.StyleController = layoutControl;
            SearchBox.TabIndex = 4;
            SearchBox.ButtonClick += OnSearchButtonPressed;
            SearchBox.EditValueChanged += OnSearchValueChanged;
            SearchBox.EditValueChanging += OnTabChanging;

            // Initialize the layout root group
            layoutRootGroup.CustomizationFormText = ResourceStrings.Decrypt("", 57460);
            layoutRootGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutRootGroup.GroupBordersVisible = false;
            layoutRootGroup.Items.AddRange(new BaseLayoutItem[] {
                searchItem, firstSplitter, secondSplitter, middleLayoutItem, buttonsItem,
                statusItem, leftLayoutItem, tabItem, optionsItem, footerItem});
            layoutRootGroup.Name = ResourceStrings.Decrypt("", 57460);
            layoutRootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutRootGroup.Size = new Size(774, 424);
            layoutRootGroup.TextVisible = false;

            // Set the properties group item
            searchItem.Control = propertiesGroup;
            searchItem.CustomizationFormText = ResourceStrings.Decrypt("", 58519);
            searchItem.Location = new Point(374, 0);
            searchItem.MinSize = new Size(400, 20);
            searchItem.Name = ResourceStrings.Decrypt("", 58519);
            searchItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            searchItem.Size = new Size(400, 424);
            searchItem.SizeConstraintsType = SizeConstraintsType.Custom;
            searchItem.TextSize = new Size(0, 0);
            searchItem.TextVisible = false;

            // Set the splitter properties
            firstSplitter.AllowHotTrack = true;
            firstSplitter.CustomizationFormText = ResourceStrings.Decrypt("", 57558);
            firstSplitter.Location = new Point(212, 0);
            firstSplitter.Name = ResourceStrings.Decrypt("", 57558);
            firstSplitter.ResizeMode = SplitterItemResizeMode.AllSiblings;
            firstSplitter.Size = new Size(10, 424);

            secondSplitter.AllowHotTrack = true;
            secondSplitter.CustomizationFormText = ResourceStrings.Decrypt("", 62729);
            secondSplitter.Location = new Point(364, 0);
            secondSplitter.Name = ResourceStrings.Decrypt("", 62729);
            secondSplitter.ResizeMode = SplitterItemResizeMode.AllSiblings;
            secondSplitter.Size = new Size(10, 424);

            // Set the layout items
            middleLayoutItem.Control = optionsTree;
            middleLayoutItem.CustomizationFormText = ResourceStrings.Decrypt("", 58589);
            middleLayoutItem.Location = new Point(222, 48);
            middleLayoutItem.Name = ResourceStrings.Decrypt("", 58589);
            middleLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            middleLayoutItem.Size = new Size(142, 376);
            middleLayoutItem.TextSize = new Size(0, 0);
            middleLayoutItem.TextVisible = false;

            buttonsItem.Control = ModuleLookup;
            buttonsItem.Location = new Point(222, 0);
            buttonsItem.Name = ResourceStrings.Decrypt("", 62261);
            buttonsItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
            buttonsItem.Size = new Size(142, 24);
            buttonsItem.Text = ResourceStrings.Decrypt("", 61557);
            buttonsItem.TextSize = new Size(38, 13);

            statusItem.Control = SearchBox;
            statusItem.Location = new Point(222, 24);
            statusItem.Name = ResourceStrings.Decrypt("", 62450);
            statusItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
            statusItem.Size = new Size(142, 24);
            statusItem.Text = ResourceStrings.Decrypt("", 60082);
            statusItem.TextSize = new Size(38, 13);

            leftLayoutItem.Control = elementTree;
            leftLayoutItem.Location = new Point(0, 0);
            leftLayoutItem.Name = ResourceStrings.Decrypt("", 60511);
            leftLayoutItem.Size = new Size(212, 398);
            leftLayoutItem.TextSize = new Size(0, 0);
            leftLayoutItem.TextVisible = false;

            tabItem.Control = exportDropDown;
            tabItem.Location = new Point(0, 398);
            tabItem.Name = ResourceStrings.Decrypt("", 58220);
            tabItem.Size = new Size(104, 26);
            tabItem.TextSize = new Size(0, 0);
            tabItem.TextVisible = false;

            optionsItem.Control = RefreshButton;
            optionsItem.Location = new Point(104, 398);
            optionsItem.Name = ResourceStrings.Decrypt("", 61336);
            optionsItem.Size = new Size(84, 26);
            optionsItem.TextSize = new Size(0, 0);
            optionsItem.TextVisible = false;

            footerItem.Control = footerPanel;
            footerItem.Location = new Point(188, 398);
            footerItem.Name = ResourceStrings.Decrypt("", 59465);
            footerItem.Size = new Size(24, 26);
            footerItem.TextSize = new Size(0, 0);
            footerItem.TextVisible = false;

            // Set check edit properties
            includeChildrenCheck.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            includeChildrenCheck.EditValue = true;
            includeChildrenCheck.Location = new Point(9, 438);
            includeChildrenCheck.Margin = new Padding(0, 2, 9, 0);
            includeChildrenCheck.Name = ResourceStrings.Decrypt("", 60377);
            includeChildrenCheck.Properties.Caption = ResourceStrings.Decrypt("", 61998);
            includeChildrenCheck.Size = new Size(512, 20);
            includeChildrenCheck.TabIndex = 1;

            // Set check edit properties
            autosaveCheckEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            autosaveCheckEdit.EditValue = true;
            autosaveCheckEdit.Location = new Point(9, 457);
            autosaveCheckEdit.Margin = new Padding(0, 0, 9, 2);
            autosaveCheckEdit.Name = ResourceStrings.Decrypt("", 57913);
            autosaveCheckEdit.Properties.Caption = ResourceStrings.Decrypt("", 60530);
            autosaveCheckEdit.Size = new Size(512, 20);
            autosaveCheckEdit.TabIndex = 2;

            // Set the browse button properties
            browseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            browseButton.Location = new Point(530, 446);
            browseButton.Margin = new Padding(0, 0, 4, 0);
            browseButton.Name = ResourceStrings.Decrypt("", 58086);
            browseButton.Size = new Size(80, 23);
            browseButton.TabIndex = 3;
            browseButton.Text = ResourceStrings.Decrypt("", 57857);
            browseButton.Click += HandleCancelClick;

            // Set the cancel button properties
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(614, 446);
            cancelButton.Margin = new Padding(0, 0, 9, 0);
            cancelButton.Name = ResourceStrings.Decrypt("", 60379);
            cancelButton.Size = new Size(80, 23);
            cancelButton.TabIndex = 4;
            cancelButton.Text = ResourceStrings.Decrypt("", 57504);

            // Set the apply button properties
            applyButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            applyButton.Location = new Point(703, 446);
            applyButton.Margin = new Padding(0);
            applyButton.Name = ResourceStrings.Decrypt("", 58727);
            applyButton.Size = new Size(80, 23);
            applyButton.TabIndex = 5;
            applyButton.Text = ResourceStrings.Decrypt("", 57521);
            applyButton.Click += HandleCancelClick;

            // Set the form properties
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(792, 478);
            Controls.Add(applyButton);
            Controls.Add(cancelButton);
            Controls.Add(browseButton);
            Controls.Add(autosaveCheckEdit);
            Controls.Add(includeChildrenCheck);
            Controls.Add(layoutControl);
            Controls.Add(barDockLeft);
            Controls.Add(barDockRight);
            Controls.Add(barDockBottom);
            Controls.Add(barDockTop);

            IconOptions.ShowIcon = false;
            KeyPreview = true;
            MinimizeBox = false;
            MinimumSize = new Size(794, 510);
            Name = ResourceStrings.Decrypt("", 57849);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            FormClosing += HandleFormClosing;
            FormClosed += HandleFormClosed;
            Load += LoadForm;
            Shown += EnsureFocusedNodesVisible;
            KeyDown += OnFormKeyDown;

            ((ISupportInitialize)NodeContextMenu).EndInit();
            ((ISupportInitialize)barManager).EndInit();
            ((ISupportInitialize)defaultImages).EndInit();
            ((ISupportInitialize)ContextMenu).EndInit();
            ((ISupportInitialize)optionsTree).EndInit();
            ((ISupportInitialize)checkEditRepository).EndInit();
            ((ISupportInitialize)propertiesGroup).EndInit();
            propertiesGroup.ResumeLayout(false);
            ((ISupportInitialize)settingsTabs).EndInit();
            ((ISupportInitialize)ModuleLookup.Properties).EndInit();
            ((ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((ISupportInitialize)footerPanel).EndInit();
            ((ISupportInitialize)elementTree).EndInit();
            ((ISupportInitialize)GroupSerialEditor).EndInit();
            ((ISupportInitialize)NameEditor).EndInit();
            ((ISupportInitialize)SearchBox.Properties).EndInit();
            ((ISupportInitialize)layoutRootGroup).EndInit();
            ((ISupportInitialize)searchItem).EndInit();
            ((ISupportInitialize)firstSplitter).EndInit();
            ((ISupportInitialize)secondSplitter).EndInit();
            ((ISupportInitialize)middleLayoutItem).EndInit();
            ((ISupportInitialize)buttonsItem).EndInit();
            ((ISupportInitialize)statusItem).EndInit();
            ((ISupportInitialize)leftLayoutItem).EndInit();
            ((ISupportInitialize)tabItem).EndInit();
            ((ISupportInitialize)optionsItem).EndInit();
            ((ISupportInitialize)footerItem).EndInit();
            ((ISupportInitialize)includeChildrenCheck.Properties).EndInit();
            ((ISupportInitialize)autosaveCheckEdit.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
