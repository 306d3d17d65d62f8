using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System.Drawing;

namespace ZennoDor.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ElementSelectorPanel));
            barManager = new DevExpress.XtraBars.BarManager(Components);
            MainBar = new DevExpress.XtraBars.Bar();
            StatusItem = new DevExpress.XtraBars.BarStaticItem();
            ModeMenu = new DevExpress.XtraBars.BarSubItem();
            ShowGroupsCheck = new DevExpress.XtraBars.BarCheckItem();
            ShowHiddenCheck = new DevExpress.XtraBars.BarCheckItem();
            LookupItem = new DevExpress.XtraBars.BarEditItem();
            LookupEditor = new RepositoryItemLookUpEdit();
            PrintButton = new DevExpress.XtraBars.BarButtonItem();
            GroupingItem = new DevExpress.XtraBars.BarCheckItem();
            FilterMenu = new DevExpress.XtraBars.BarSubItem();
            MoveUpButton = new DevExpress.XtraBars.BarButtonItem();
            ShowAllCheck = new DevExpress.XtraBars.BarCheckItem();
            EditFormToggle = new DevExpress.XtraBars.BarCheckItem();
            RefreshButton = new DevExpress.XtraBars.BarButtonItem();
            ContextBar = new DevExpress.XtraBars.Bar();
            SearchEditItem = new DevExpress.XtraBars.BarEditItem();
            ButtonEditor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ActiveFilterItem = new DevExpress.XtraBars.BarCheckItem();
            AddButton = new DevExpress.XtraBars.BarButtonItem();
            DeleteButton = new DevExpress.XtraBars.BarButtonItem();
            TopDock = new DevExpress.XtraBars.BarDockControl();
            BottomDock = new DevExpress.XtraBars.BarDockControl();
            LeftDock = new DevExpress.XtraBars.BarDockControl();
            RightDock = new DevExpress.XtraBars.BarDockControl();
            AutoRefreshCheck = new DevExpress.XtraBars.BarCheckItem();
            ExportButton = new DevExpress.XtraBars.BarButtonItem();
            ClearButton = new DevExpress.XtraBars.BarButtonItem();
            CopyButton = new DevExpress.XtraBars.BarButtonItem();
            ViewMenu = new DevExpress.XtraBars.BarSubItem();
            InvertButton = new DevExpress.XtraBars.BarButtonItem();
            SelectAllButton = new DevExpress.XtraBars.BarButtonItem();
            SelectNoneButton = new DevExpress.XtraBars.BarButtonItem();
            PasteButton = new DevExpress.XtraBars.BarButtonItem();
            SortAscendingButton = new DevExpress.XtraBars.BarButtonItem();
            SortDescendingButton = new DevExpress.XtraBars.BarButtonItem();
            ResetButton = new DevExpress.XtraBars.BarButtonItem();
            ToolsMenu = new DevExpress.XtraBars.BarSubItem();
            elementTree = new TreeList();
            IdColumn = new TreeListColumn();
            NumberColumn = new TreeListColumn();
            SerialNoColumn = new TreeListColumn();
            ChildColumn = new TreeListColumn();
            DataActualityColumn = new TreeListColumn();
            ReceivingColumn = new TreeListColumn();
            MessageColumn = new TreeListColumn();
            ActionColumn = new TreeListColumn();
            SquareColumn = new TreeListColumn();
            PerimeterColumn = new TreeListColumn();
            SpinEditor = new RepositoryItemSpinEdit();
            ProgressEditor = new RepositoryItemProgressBar();
            ToolTips = new DevExpress.Utils.ToolTipController(Components);
            ImageList = new DevExpress.Utils.ImageCollection(Components);
            contextMenu = new DevExpress.XtraBars.PopupMenu(Components);
            RefreshTimer = new System.Windows.Forms.Timer(Components);
            GroupMenu = new DevExpress.XtraBars.PopupMenu(Components);
            ((System.ComponentModel.ISupportInitialize)bs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)LookupEditor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ButtonEditor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)elementTree).BeginInit();
            ((System.ComponentModel.ISupportInitialize)SpinEditor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ProgressEditor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ImageList).BeginInit();
            ((System.ComponentModel.ISupportInitialize)contextMenu).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GroupMenu).BeginInit();
            SuspendLayout();
            // 
            // barManager
            // 
            barManager.AllowShowToolbarsPopup = false;
            barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] { MainBar, ContextBar });
            barManager.DockControls.Add(TopDock);
            barManager.DockControls.Add(BottomDock);
            barManager.DockControls.Add(LeftDock);
            barManager.DockControls.Add(RightDock);
            barManager.Form = this;
            barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { StatusItem, ModeMenu, ShowGroupsCheck, ShowHiddenCheck, LookupItem, PrintButton, GroupingItem, ShowAllCheck, EditFormToggle, RefreshButton, SearchEditItem, ActiveFilterItem, AddButton, DeleteButton, AutoRefreshCheck, ExportButton, ClearButton, CopyButton, ViewMenu, InvertButton, SelectAllButton, SelectNoneButton, PasteButton, FilterMenu, MoveUpButton, SortAscendingButton, SortDescendingButton, ResetButton, ToolsMenu });
            barManager.MaxItemId = 46;
            barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { ButtonEditor });
            // 
            // MainBar
            // 
            MainBar.BarName = "Shortcut Menu";
            MainBar.DockCol = 0;
            MainBar.DockRow = 0;
            MainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            MainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(StatusItem), new DevExpress.XtraBars.LinkPersistInfo(ModeMenu), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, LookupItem, "", false, true, true, 116), new DevExpress.XtraBars.LinkPersistInfo(PrintButton), new DevExpress.XtraBars.LinkPersistInfo(GroupingItem), new DevExpress.XtraBars.LinkPersistInfo(FilterMenu), new DevExpress.XtraBars.LinkPersistInfo(ShowAllCheck, true), new DevExpress.XtraBars.LinkPersistInfo(EditFormToggle, true), new DevExpress.XtraBars.LinkPersistInfo(RefreshButton, true) });
            MainBar.OptionsBar.AllowQuickCustomization = false;
            MainBar.OptionsBar.DisableCustomization = true;
            MainBar.OptionsBar.DrawDragBorder = false;
            MainBar.OptionsBar.UseWholeRow = true;
            MainBar.Text = "Shortcut Menu";
            // 
            // StatusItem
            // 
            StatusItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            StatusItem.Caption = "Select elements to perform actions on.";
            StatusItem.Id = 1;
            StatusItem.Name = "barInformation";
            // 
            // ModeMenu
            // 
            ModeMenu.Id = 2;
            ModeMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(ShowGroupsCheck), new DevExpress.XtraBars.LinkPersistInfo(ShowHiddenCheck) });
            ModeMenu.Name = "_viewMenu";
            // 
            // ShowGroupsCheck
            // 
            ShowGroupsCheck.Caption = "Show Details";
            ShowGroupsCheck.GroupIndex = 1;
            ShowGroupsCheck.Id = 13;
            ShowGroupsCheck.Name = "_showNamesMenuItem";
            ShowGroupsCheck.ItemClick += OnModeItemClick;
            // 
            // ShowHiddenCheck
            // 
            ShowHiddenCheck.Caption = "Lot Mode";
            ShowHiddenCheck.GroupIndex = 1;
            ShowHiddenCheck.Id = 14;
            ShowHiddenCheck.Name = "btnLotNumberView";
            ShowHiddenCheck.ItemClick += OnModeItemClick;
            // 
            // LookupItem
            // 
            LookupItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            LookupItem.AutoFillWidth = true;
            LookupItem.Edit = LookupEditor;
            LookupItem.Id = 43;
            LookupItem.Name = "lookupSingleInspection";
            LookupItem.EditValueChanged += ApplyGuidSelection;
            // 
            // LookupEditor
            // 
            LookupEditor.AutoHeight = false;
            LookupEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            LookupEditor.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Channel") });
            LookupEditor.DisplayMember = "Name";
            LookupEditor.Name = ResourceStrings.Decrypt("", 60351);
            LookupEditor.ValueMember = "Name";
            // 
            // PrintButton
            // 
            PrintButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            PrintButton.Hint = "Configure element selector columns";
            PrintButton.Id = 42;
            PrintButton.ImageOptions.SvgImage = Properties.Resources.assembly;
            PrintButton.Name = "btnShowPositionColumn";
            PrintButton.ItemClick += PrintButton_ItemClick;
            // 
            // GroupingItem
            // 
            GroupingItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            GroupingItem.Hint = "Enable discrete columns for scanning";
            GroupingItem.Id = 27;
            GroupingItem.ImageOptions.SvgImage = Properties.Resources.Pin;
            GroupingItem.Name = "_pinnedLayoutBtn";
            GroupingItem.ItemClick += OnRefreshItemClick;
            // 
            // FilterMenu
            // 
            FilterMenu.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            FilterMenu.Id = 33;
            FilterMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(MoveUpButton, true) });
            FilterMenu.Name = "_showPositionColumnMenuItem";
            // 
            // MoveUpButton
            // 
            MoveUpButton.Caption = "Show Serial/Assembly";
            MoveUpButton.Id = 34;
            MoveUpButton.Name = "barButtonItem1";
            MoveUpButton.ItemClick += ShowGroupEditor;
            // 
            // ShowAllCheck
            // 
            ShowAllCheck.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            ShowAllCheck.Hint = "Auto-Transfer";
            ShowAllCheck.Id = 7;
            ShowAllCheck.ImageOptions.SvgImage = Properties.Resources.wind;
            ShowAllCheck.Name = "_showInfoMenuItem";
            ShowAllCheck.ItemClick += ShowAllCheck_ItemClick;
            // 
            // EditFormToggle
            // 
            EditFormToggle.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            EditFormToggle.Hint = "Identify All Unidentified Elements";
            EditFormToggle.Id = 23;
            EditFormToggle.ImageOptions.SvgImage = Properties.Resources.rfid;
            EditFormToggle.Name = "bbLotTraceability";
            EditFormToggle.CheckedChanged += ToggleEditForm;
            // 
            // RefreshButton
            // 
            RefreshButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            RefreshButton.Hint = "Antenna setup";
            RefreshButton.Id = 10;
            RefreshButton.ImageOptions.SvgImage = Properties.Resources.settings1;
            RefreshButton.Name = "btnAntennaSetup";
            RefreshButton.ItemClick += CollapseAndRefocus;
            // 
            // ContextBar
            // 
            ContextBar.BarName = "Tools";
            ContextBar.DockCol = 0;
            ContextBar.DockRow = 1;
            ContextBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            ContextBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(SearchEditItem), new DevExpress.XtraBars.LinkPersistInfo(ActiveFilterItem), new DevExpress.XtraBars.LinkPersistInfo(AddButton, true), new DevExpress.XtraBars.LinkPersistInfo(DeleteButton) });
            ContextBar.OptionsBar.AllowQuickCustomization = false;
            ContextBar.OptionsBar.DisableCustomization = true;
            ContextBar.OptionsBar.DrawDragBorder = false;
            ContextBar.OptionsBar.UseWholeRow = true;
            ContextBar.Text = "Tools";
            ContextBar.Visible = false;
            // 
            // SearchEditItem
            // 
            SearchEditItem.AutoFillWidth = true;
            SearchEditItem.Caption = "Sampling Interval";
            SearchEditItem.Edit = ButtonEditor;
            SearchEditItem.EditWidth = 100;
            SearchEditItem.Id = 15;
            SearchEditItem.Name = "_settingsEditor";
            SearchEditItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            SearchEditItem.EditValueChanged += OnFindPreviousClick;
            // 
            // ButtonEditor
            // 
            ButtonEditor.AutoHeight = false;
            ButtonEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Undo) });
            ButtonEditor.EditValueChangedDelay = 500;
            ButtonEditor.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            ButtonEditor.Name = "spinEditSettingsEditor";
            ButtonEditor.ButtonClick += ClearSearchOnButtonPress;
            ButtonEditor.EditValueChanged += PostActiveEditor;
            // 
            // ActiveFilterItem
            // 
            ActiveFilterItem.BindableChecked = true;
            ActiveFilterItem.Checked = true;
            ActiveFilterItem.Hint = ResourceStrings.Decrypt("", 58234);
            ActiveFilterItem.Id = 20;
            ActiveFilterItem.ImageOptions.SvgImage = Properties.Resources.filter;
            ActiveFilterItem.Name = ResourceStrings.Decrypt("", 59127);
            ActiveFilterItem.CheckedChanged += OnFindNextItemClick;
            // 
            // AddButton
            // 
            AddButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            AddButton.Enabled = false;
            AddButton.Hint = ResourceStrings.Decrypt("", 60809);
            AddButton.Id = 17;
            AddButton.ImageOptions.SvgImage = Properties.Resources.add;
            AddButton.Name = ResourceStrings.Decrypt("", 59822);
            AddButton.ItemClick += AddDeleteButton_ItemClick;
            // 
            // DeleteButton
            // 
            DeleteButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            DeleteButton.Enabled = false;
            DeleteButton.Hint = ResourceStrings.Decrypt("", 58046);
            DeleteButton.Id = 18;
            DeleteButton.ImageOptions.SvgImage = Properties.Resources.delete;
            DeleteButton.Name = ResourceStrings.Decrypt("", 59527);
            DeleteButton.ItemClick += AddDeleteButton_ItemClick;
            // 
            // TopDock
            // 
            TopDock.CausesValidation = false;
            TopDock.Dock = System.Windows.Forms.DockStyle.Top;
            TopDock.Location = new System.Drawing.Point(0, 0);
            TopDock.Manager = barManager;
            TopDock.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            TopDock.Size = new System.Drawing.Size(700, 49);
            // 
            // BottomDock
            // 
            BottomDock.CausesValidation = false;
            BottomDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            BottomDock.Location = new System.Drawing.Point(0, 346);
            BottomDock.Manager = barManager;
            BottomDock.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            BottomDock.Size = new System.Drawing.Size(700, 0);
            // 
            // LeftDock
            // 
            LeftDock.CausesValidation = false;
            LeftDock.Dock = System.Windows.Forms.DockStyle.Left;
            LeftDock.Location = new System.Drawing.Point(0, 49);
            LeftDock.Manager = barManager;
            LeftDock.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            LeftDock.Size = new System.Drawing.Size(0, 297);
            // 
            // RightDock
            // 
            RightDock.CausesValidation = false;
            RightDock.Dock = System.Windows.Forms.DockStyle.Right;
            RightDock.Location = new System.Drawing.Point(700, 49);
            RightDock.Manager = barManager;
            RightDock.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            RightDock.Size = new System.Drawing.Size(0, 297);
            // 
            // AutoRefreshCheck
            // 
            AutoRefreshCheck.BindableChecked = true;
            AutoRefreshCheck.Caption = "Show buttons";
            AutoRefreshCheck.Checked = true;
            AutoRefreshCheck.Id = 21;
            AutoRefreshCheck.Name = "_pinMenuItem";
            AutoRefreshCheck.ItemClick += OnShowSummaryFooterClick;
            // 
            // ExportButton
            // 
            ExportButton.Caption = ResourceStrings.Decrypt("", 61100);
            ExportButton.Id = 24;
            ExportButton.Name = ResourceStrings.Decrypt("", 58331);
            ExportButton.ItemClick += EditColumn;
            // 
            // ClearButton
            // 
            ClearButton.Caption = ResourceStrings.Decrypt("", 57814);
            ClearButton.Id = 25;
            ClearButton.Name = ResourceStrings.Decrypt("", 59479);
            ClearButton.ItemClick += RemoveColumn;
            // 
            // CopyButton
            // 
            CopyButton.Caption = ResourceStrings.Decrypt("", 63513);
            CopyButton.Id = 26;
            CopyButton.Name = ResourceStrings.Decrypt("", 63496);
            CopyButton.ItemClick += OnRequestDataClick;
            // 
            // ViewMenu
            // 
            ViewMenu.Caption = ResourceStrings.Decrypt("", 62432);
            ViewMenu.Id = 31;
            ViewMenu.Name = ResourceStrings.Decrypt("", 62027);
            // 
            // InvertButton
            // 
            InvertButton.Caption = ResourceStrings.Decrypt("", 59157);
            InvertButton.Id = 37;
            InvertButton.Name = ResourceStrings.Decrypt("", 63294);
            InvertButton.ItemClick += OpenFileLocation;
            // 
            // SelectAllButton
            // 
            SelectAllButton.Caption = ResourceStrings.Decrypt("", 62204);
            SelectAllButton.Id = 35;
            SelectAllButton.Name = ResourceStrings.Decrypt("", 57619);
            SelectAllButton.ItemClick += MergeFiles;
            // 
            // SelectNoneButton
            // 
            SelectNoneButton.Caption = "Calibration";
            SelectNoneButton.Id = 36;
            SelectNoneButton.Name = "barButtonItem2";
            SelectNoneButton.ItemClick += DeleteFile;
            // 
            // PasteButton
            // 
            PasteButton.Caption = ResourceStrings.Decrypt("", 60883);
            PasteButton.Id = 30;
            PasteButton.Name = ResourceStrings.Decrypt("", 57683);
            PasteButton.ItemClick += OnShowSetupClick;
            // 
            // SortAscendingButton
            // 
            SortAscendingButton.Caption = ResourceStrings.Decrypt("", 62998);
            SortAscendingButton.Id = 38;
            SortAscendingButton.Name = ResourceStrings.Decrypt("", 60806);
            SortAscendingButton.ItemClick += CopySerialNumber;
            // 
            // SortDescendingButton
            // 
            SortDescendingButton.Caption = ResourceStrings.Decrypt("", 59189);
            SortDescendingButton.Id = 39;
            SortDescendingButton.Name = ResourceStrings.Decrypt("", 62277);
            SortDescendingButton.ItemClick += CopyFirstParamValue;
            // 
            // ResetButton
            // 
            ResetButton.Caption = ResourceStrings.Decrypt("", 58292);
            ResetButton.Id = 40;
            ResetButton.Name = ResourceStrings.Decrypt("", 60352);
            ResetButton.ItemClick += CopyCoordinates;
            // 
            // ToolsMenu
            // 
            ToolsMenu.Caption = ResourceStrings.Decrypt("", 60833);
            ToolsMenu.Id = 45;
            ToolsMenu.Name = "btnTestSetup";
            // 
            // elementTree
            // 
            elementTree.Appearance.FooterPanel.Options.UseTextOptions = true;
            elementTree.Appearance.FooterPanel.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisPath;
            elementTree.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            elementTree.Columns.AddRange(new TreeListColumn[] { IdColumn, NumberColumn, SerialNoColumn, ChildColumn, DataActualityColumn, ReceivingColumn, MessageColumn, ActionColumn, SquareColumn, PerimeterColumn });
            elementTree.Dock = System.Windows.Forms.DockStyle.Fill;
            elementTree.Location = new System.Drawing.Point(0, 49);
            elementTree.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            elementTree.MinWidth = 23;
            elementTree.Name = ResourceStrings.Decrypt("", 58217);
            elementTree.OptionsBehavior.Editable = false;
            elementTree.OptionsCustomization.AllowQuickHideColumns = false;
            elementTree.OptionsFind.AllowFindPanel = false;
            elementTree.OptionsMenu.EnableColumnMenu = false;
            elementTree.OptionsMenu.EnableFooterMenu = false;
            elementTree.OptionsMenu.ShowExpandCollapseItems = false;
            elementTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            elementTree.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            elementTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            elementTree.OptionsView.ShowHorzLines = false;
            elementTree.OptionsView.ShowIndicator = false;
            elementTree.OptionsView.ShowSummaryFooter = true;
            elementTree.OptionsView.ShowVertLines = false;
            elementTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { SpinEditor, ProgressEditor });
            elementTree.Size = new System.Drawing.Size(700, 297);
            elementTree.TabIndex = 0;
            elementTree.ToolTipController = ToolTips;
            elementTree.TreeLevelWidth = 21;
            elementTree.CompareNodeValues += CompareTreeNodes;
            elementTree.CustomNodeCellEdit += OnCustomNodeCellEdit;
            elementTree.CustomUnboundColumnData += ElementTree_CustomUnboundColumnData;
            elementTree.BeforeExpand += OnBeforeExpand;
            elementTree.BeforeCollapse += OnBeforeCollapse;
            elementTree.AfterCollapse += OnAfterCollapse;
            elementTree.AfterCheckNode += OnNodeChecked;
            elementTree.FocusedNodeChanged += OnFocusedNodeChanged;
            elementTree.CustomDrawNodeCell += ElementTree_CustomDrawNodeCell;
            elementTree.CustomDrawFooterCell += DrawFooterCell;
            elementTree.CustomDrawNodeImages += DrawNodeImages;
            elementTree.CustomDrawNodeCheckBox += OnCustomDrawCheckBox;
            elementTree.NodesReloaded += ElementTree_NodesReloaded;
            elementTree.KeyDown += HandleKeyDown;
            elementTree.MouseDoubleClick += HandleSetupClick;
            elementTree.MouseDown += TrackMouseDown;
            elementTree.MouseMove += HandleDragMove;
            elementTree.MouseUp += HandleContextMenu;
            // 
            // IdColumn
            // 
            IdColumn.AppearanceCell.Options.UseTextOptions = true;
            IdColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            IdColumn.AppearanceHeader.Options.UseTextOptions = true;
            IdColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            IdColumn.FieldName = ResourceStrings.Decrypt("", 63558);
            IdColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            IdColumn.MinWidth = 38;
            IdColumn.Name = "_columnView_IndentTag";
            IdColumn.OptionsColumn.AllowMove = false;
            IdColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            IdColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            IdColumn.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Custom;
            IdColumn.Tag = "ElementSelectorPanelColumns";
            IdColumn.Visible = true;
            IdColumn.VisibleIndex = 0;
            IdColumn.Width = 60;
            // 
            // NumberColumn
            // 
            NumberColumn.AppearanceCell.Options.UseTextOptions = true;
            NumberColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            NumberColumn.AppearanceHeader.Options.UseTextOptions = true;
            NumberColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            NumberColumn.Caption = ResourceStrings.Decrypt("", 58954);
            NumberColumn.FieldName = ResourceStrings.Decrypt("", 57555);
            NumberColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            NumberColumn.MinWidth = 23;
            NumberColumn.Name = "_columnView_Sheet1";
            NumberColumn.OptionsColumn.AllowMove = false;
            NumberColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            NumberColumn.Tag = "ElementSelectorPanelColumns";
            NumberColumn.Visible = true;
            NumberColumn.VisibleIndex = 1;
            NumberColumn.Width = 56;
            // 
            // SerialNoColumn
            // 
            SerialNoColumn.AppearanceCell.Options.UseTextOptions = true;
            SerialNoColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            SerialNoColumn.AppearanceHeader.Options.UseTextOptions = true;
            SerialNoColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            SerialNoColumn.Caption = "Serial Number";
            SerialNoColumn.FieldName = "SerialNumberLotNumber";
            SerialNoColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            SerialNoColumn.MinWidth = 23;
            SerialNoColumn.Name = "_columnView_SerialNumberLotNumber";
            SerialNoColumn.OptionsColumn.AllowMove = false;
            SerialNoColumn.OptionsColumn.AllowSize = false;
            SerialNoColumn.OptionsColumn.FixedWidth = true;
            SerialNoColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            SerialNoColumn.Tag = "ElementSelectorPanelColumns";
            SerialNoColumn.ToolTip = "Enter the serial number of the instrument. The name includes a calculated password";
            SerialNoColumn.Visible = true;
            SerialNoColumn.VisibleIndex = 2;
            SerialNoColumn.Width = 77;
            // 
            // ChildColumn
            // 
            ChildColumn.AppearanceCell.Options.UseTextOptions = true;
            ChildColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            ChildColumn.AppearanceHeader.Options.UseTextOptions = true;
            ChildColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            ChildColumn.FieldName = "Position";
            ChildColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            ChildColumn.ImageOptions.Alignment = StringAlignment.Center;
            ChildColumn.ImageOptions.SvgImage = (SvgImage)resources.GetObject("_columnView_PositionColumn.ImageOptions.SvgImage");
            ChildColumn.ImageOptions.SvgImageSize = new Size(16, 16);
            ChildColumn.MaxWidth = 60;
            ChildColumn.MinWidth = 60;
            ChildColumn.Name = "_columnView_PositionColumn";
            ChildColumn.OptionsColumn.AllowMove = false;
            ChildColumn.OptionsColumn.AllowSize = false;
            ChildColumn.OptionsColumn.FixedWidth = true;
            ChildColumn.OptionsFilter.AllowFilter = false;
            ChildColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            ChildColumn.Tag = "ElementSelectorPanelColumns";
            ChildColumn.ToolTip = "Position";
            ChildColumn.Visible = true;
            ChildColumn.VisibleIndex = 3;
            ChildColumn.Width = 60;
            // 
            // DataActualityColumn
            // 
            DataActualityColumn.AppearanceCell.Options.UseTextOptions = true;
            DataActualityColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            DataActualityColumn.AppearanceHeader.Options.UseTextOptions = true;
            DataActualityColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            DataActualityColumn.FieldName = ResourceStrings.Decrypt("", 61121);
            DataActualityColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            DataActualityColumn.ImageOptions.Alignment = StringAlignment.Center;
            DataActualityColumn.ImageOptions.SvgImage = (SvgImage)resources.GetObject(ResourceStrings.Decrypt("", 62716));
            DataActualityColumn.ImageOptions.SvgImageSize = new Size(16, 16);
            DataActualityColumn.MaxWidth = 60;
            DataActualityColumn.MinWidth = 60;
            DataActualityColumn.Name = ResourceStrings.Decrypt("", 57792);
            DataActualityColumn.OptionsColumn.AllowMove = false;
            DataActualityColumn.OptionsColumn.AllowSize = false;
            DataActualityColumn.OptionsColumn.FixedWidth = true;
            DataActualityColumn.OptionsFilter.AllowFilter = false;
            DataActualityColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            DataActualityColumn.Tag = "ElementSelectorPanelColumns";
            DataActualityColumn.ToolTip = ResourceStrings.Decrypt("", 57448);
            DataActualityColumn.Visible = true;
            DataActualityColumn.VisibleIndex = 4;
            DataActualityColumn.Width = 60;
            // 
            // ReceivingColumn
            // 
            ReceivingColumn.AppearanceCell.Options.UseTextOptions = true;
            ReceivingColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            ReceivingColumn.AppearanceHeader.Options.UseTextOptions = true;
            ReceivingColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            ReceivingColumn.FieldName = "Connection";
            ReceivingColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            ReceivingColumn.ImageOptions.Alignment = StringAlignment.Center;
            ReceivingColumn.ImageOptions.SvgImage = (SvgImage)resources.GetObject("_columnView_ConnectionStatus.ImageOptions.SvgImage");
            ReceivingColumn.ImageOptions.SvgImageSize = new Size(16, 16);
            ReceivingColumn.MinWidth = 23;
            ReceivingColumn.Name = "_columnView_ConnectionStatus";
            ReceivingColumn.OptionsColumn.AllowMove = false;
            ReceivingColumn.OptionsColumn.AllowSize = false;
            ReceivingColumn.OptionsColumn.FixedWidth = true;
            ReceivingColumn.OptionsFilter.AllowFilter = false;
            ReceivingColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            ReceivingColumn.Tag = "ElementSelectorPanelColumns";
            ReceivingColumn.ToolTip = "Connection";
            ReceivingColumn.Visible = true;
            ReceivingColumn.VisibleIndex = 5;
            ReceivingColumn.Width = 54;
            // 
            // MessageColumn
            // 
            MessageColumn.AppearanceCell.Options.UseTextOptions = true;
            MessageColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            MessageColumn.AppearanceHeader.Options.UseTextOptions = true;
            MessageColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            MessageColumn.FieldName = "Status";
            MessageColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            MessageColumn.ImageOptions.Alignment = StringAlignment.Center;
            MessageColumn.ImageOptions.SvgImage = (SvgImage)resources.GetObject(ResourceStrings.Decrypt("", 60441));
            MessageColumn.ImageOptions.SvgImageSize = new Size(16, 16);
            MessageColumn.MinWidth = 23;
            MessageColumn.Name = "treeListColumn1";
            MessageColumn.OptionsColumn.AllowMove = false;
            MessageColumn.OptionsColumn.AllowSize = false;
            MessageColumn.OptionsColumn.FixedWidth = true;
            MessageColumn.OptionsFilter.AllowFilter = false;
            MessageColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            MessageColumn.Tag = "ElementSelectorPanelColumns";
            MessageColumn.ToolTip = "Is serial number used in another instrument?";
            MessageColumn.Visible = true;
            MessageColumn.VisibleIndex = 6;
            MessageColumn.Width = 54;
            // 
            // ActionColumn
            // 
            ActionColumn.AppearanceCell.Options.UseTextOptions = true;
            ActionColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            ActionColumn.AppearanceHeader.Options.UseTextOptions = true;
            ActionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            ActionColumn.Caption = "Sample ID";
            ActionColumn.FieldName = "RfidSearch";
            ActionColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            ActionColumn.MinWidth = 23;
            ActionColumn.Name = "_columnView_RfidSearch";
            ActionColumn.OptionsColumn.AllowMove = false;
            ActionColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            ActionColumn.Tag = "ElementSelectorPanelColumns";
            ActionColumn.Visible = true;
            ActionColumn.VisibleIndex = 7;
            ActionColumn.Width = 63;
            // 
            // SquareColumn
            // 
            SquareColumn.AppearanceCell.Options.UseTextOptions = true;
            SquareColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            SquareColumn.AppearanceHeader.Options.UseTextOptions = true;
            SquareColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            SquareColumn.Caption = ResourceStrings.Decrypt("", 59834);
            SquareColumn.FieldName = ResourceStrings.Decrypt("", 62560);
            SquareColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            SquareColumn.MinWidth = 23;
            SquareColumn.Name = ResourceStrings.Decrypt("", 61089);
            SquareColumn.OptionsColumn.AllowMove = false;
            SquareColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            SquareColumn.Tag = "ElementSelectorPanelColumns";
            SquareColumn.ToolTip = ResourceStrings.Decrypt("", 63134);
            SquareColumn.Visible = true;
            SquareColumn.VisibleIndex = 8;
            SquareColumn.Width = 120;
            // 
            // PerimeterColumn
            // 
            PerimeterColumn.AppearanceCell.Options.UseTextOptions = true;
            PerimeterColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            PerimeterColumn.AppearanceHeader.Options.UseTextOptions = true;
            PerimeterColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            PerimeterColumn.Caption = "Reader";
            PerimeterColumn.FieldName = ResourceStrings.Decrypt("", 62435);
            PerimeterColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            PerimeterColumn.MinWidth = 23;
            PerimeterColumn.Name = "_columnView_ReaderStatus";
            PerimeterColumn.OptionsColumn.AllowMove = false;
            PerimeterColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            PerimeterColumn.Tag = "ElementSelectorPanelColumns";
            PerimeterColumn.ToolTip = ResourceStrings.Decrypt("", 58268);
            PerimeterColumn.Visible = true;
            PerimeterColumn.VisibleIndex = 9;
            PerimeterColumn.Width = 96;
            // 
            // SpinEditor
            // 
            SpinEditor.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            SpinEditor.AutoHeight = false;
            SpinEditor.IsFloatValue = false;
            SpinEditor.Mask.EditMask = "d";
            SpinEditor.Mask.UseMaskAsDisplayFormat = true;
            SpinEditor.Name = "repositoryItemSpinEdit1";
            SpinEditor.NullText = "10";
            // 
            // ProgressEditor
            // 
            ProgressEditor.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            ProgressEditor.Name = "_itemProgressBar";
            ProgressEditor.PercentView = false;
            ProgressEditor.ShowTitle = true;
            // 
            // ToolTips
            // 
            ToolTips.GetActiveObjectInfo += ToolTipController_GetActiveObjectInfo;
            // 
            // ImageList
            // 
            ImageList.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("_imageCollection.ImageStream");
            // 
            // contextMenu
            // 
            contextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(CopyButton, true), new DevExpress.XtraBars.LinkPersistInfo(ViewMenu), new DevExpress.XtraBars.LinkPersistInfo(InvertButton, true), new DevExpress.XtraBars.LinkPersistInfo(SelectAllButton), new DevExpress.XtraBars.LinkPersistInfo(SelectNoneButton), new DevExpress.XtraBars.LinkPersistInfo(PasteButton, true), new DevExpress.XtraBars.LinkPersistInfo(ToolsMenu), new DevExpress.XtraBars.LinkPersistInfo(SortAscendingButton, true), new DevExpress.XtraBars.LinkPersistInfo(SortDescendingButton), new DevExpress.XtraBars.LinkPersistInfo(ResetButton), new DevExpress.XtraBars.LinkPersistInfo(AutoRefreshCheck, true) });
            contextMenu.Manager = barManager;
            contextMenu.Name = "_contextMenu";
            contextMenu.CloseUp += OnRefreshRequested;
            contextMenu.BeforePopup += RefreshToolbarState;
            // 
            // RefreshTimer
            // 
            RefreshTimer.Interval = 500;
            RefreshTimer.Tick += OnRefreshTick;
            // 
            // GroupMenu
            // 
            GroupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(ExportButton), new DevExpress.XtraBars.LinkPersistInfo(ClearButton) });
            GroupMenu.Manager = barManager;
            GroupMenu.Name = "popupMenuColumns";
            // 
            // ElementSelectorPanel
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(elementTree);
            Controls.Add(LeftDock);
            Controls.Add(RightDock);
            Controls.Add(BottomDock);
            Controls.Add(TopDock);
            Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            Name = "ElementSelectorPanel";
            Size = new Size(700, 346);
            SetControlSettings += SaveSettings;
            GetControlSettings += LoadSettings;
            Load += ElementSelectorPanel_Load;
            ((System.ComponentModel.ISupportInitialize)bs).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
            ((System.ComponentModel.ISupportInitialize)LookupEditor).EndInit();
            ((System.ComponentModel.ISupportInitialize)ButtonEditor).EndInit();
            ((System.ComponentModel.ISupportInitialize)elementTree).EndInit();
            ((System.ComponentModel.ISupportInitialize)SpinEditor).EndInit();
            ((System.ComponentModel.ISupportInitialize)ProgressEditor).EndInit();
            ((System.ComponentModel.ISupportInitialize)ImageList).EndInit();
            ((System.ComponentModel.ISupportInitialize)contextMenu).EndInit();
            ((System.ComponentModel.ISupportInitialize)GroupMenu).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
