using System;
using System.Windows.Forms;
using GarraTix.UI.Extenders;
using ZennoDor.Modules.ElementSelector;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using GarraTix;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;

namespace ZennoDor.UI.Modules.ElementSelector
{
    partial class VirtualTreeEditForm : XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private GridControl gridControl;
        private GridView gridView;
        private GridColumn gridColumnEditName;
        private RepositoryItemButtonEdit repositoryItemButtonEdit;
        private GroupControl groupControl1;
        private TreeList treeList;
        private RepositoryItemButtonEdit repositoryItemButtonMultiCaption;
        private PanelControl panelToogle;
        private SimpleButton itemButtonNext;
        private SimpleButton itemButtonPrev;
        private GroupControl originalMenu;
        private TreeList currTreeList;
        private PanelControl controlPanelCtrl;
        private SimpleButton sbCancel;
        private SimpleButton sbOK;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutGridName;
        private LayoutControlItem layoutList;
        private LayoutControlItem layoutControlItem4;
        private LayoutControlItem layoutPanelToogle;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private LayoutControlItem layoutMenuUser;
        
        private System.Windows.Forms.BindingSource bindingSource;
        private SimpleButton bt_Deleteconfig;
        private SimpleButton bt_Newconfig;
        private PanelControl panelToogle2;
        private TreeListColumn columnTreeEditName;
        private TreeListColumn columnElementNumberOrType;
        private TreeListColumn columnElementIdentifier;
        private TreeListColumn columnElementLevel;
        private TreeListColumn columnName;
        private TreeListColumn columnContentLevel;
        private TreeListColumn columnElementType;
        private TreeListColumn columnSerialNo;
        private PanelControl panelControl2;
        private SimpleButton simpleButton25;
        private SimpleButton simpleButton26;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;

        #region Windows Form Designer generated code

        /// <summary>
        ///  Wymagana metoda dla obsugi projektanta - nie nale偶y modyfikowa
        ///  jej zawarto艣ci przy u偶yciu edytora kodu.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();

            this.gridControl = new GridControl();
            this.bindingSource = new BindingSource(this.components);
            this.gridView = new GridView();
            this.gridColumnEditName = new GridColumn();
            this.repositoryItemButtonEdit = new RepositoryItemButtonEdit();
            this.groupControl1 = new GroupControl();
            this.treeList = new TreeList();
            this.columnName = new TreeListColumn();
            this.columnElementNumberOrType = new TreeListColumn();
            this.columnElementIdentifier = new TreeListColumn();
            this.columnSerialNo = new TreeListColumn();
            this.repositoryItemButtonMultiCaption = new RepositoryItemButtonEdit();
            this.panelToogle = new PanelControl();
            this.itemButtonNext = new SimpleButton();
            this.itemButtonPrev = new SimpleButton();
            this.originalMenu = new GroupControl();
            this.currTreeList = new TreeList();
            this.columnTreeEditName = new TreeListColumn();
            this.columnElementType = new TreeListColumn();
            this.columnElementLevel = new TreeListColumn();
            this.columnContentLevel = new TreeListColumn();
            this.panelControl2 = new PanelControl();
            this.bt_Deleteconfig = new SimpleButton();
            this.bt_Newconfig = new SimpleButton();
            this.controlPanelCtrl = new PanelControl();
            this.sbCancel = new SimpleButton();
            this.sbOK = new SimpleButton();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.panelToogle2 = new PanelControl();
            this.simpleButton25 = new SimpleButton();
            this.simpleButton26 = new SimpleButton();
            this.layoutControlGroup1 = new LayoutControlGroup();
            this.layoutPanelToogle = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutList = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutGridName = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutMenuUser = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonMultiCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelToogle)).BeginInit();
            this.panelToogle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.originalMenu)).BeginInit();
            this.originalMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.currTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controlPanelCtrl)).BeginInit();
            this.controlPanelCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelToogle2)).BeginInit();
            this.panelToogle2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutPanelToogle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGridName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutMenuUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            this.SuspendLayout();

            // gridControl
            this.gridControl.DataSource = this.bindingSource;
            this.gridControl.Location = new System.Drawing.Point(7, 7);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit});
            this.gridControl.ShowOnlyPredefinedDetails = true;
            this.gridControl.Size = new System.Drawing.Size(570, 120);
            this.gridControl.TabIndex = 2;
            this.gridControl.ViewCollection.AddRange(new BaseView[] {
            this.gridView});
            this.gridControl.KeyDown += new KeyEventHandler(this.OnGridControlKeyDown);

            // gridView
            this.gridView.Columns.AddRange(new GridColumn[] {
            this.gridColumnEditName});
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView.OptionsClipboard.CopyColumnHeaders = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridView.OptionsNavigation.UseTabKey = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
            this.gridView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.OnGridValidateRow);

            // gridColumnEditName
            this.gridColumnEditName.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnEditName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnEditName.Caption = "str_name";
            this.gridColumnEditName.ColumnEdit = this.repositoryItemButtonEdit;
            this.gridColumnEditName.FieldName = "caption";
            this.gridColumnEditName.Name = "gridColumnEditName";
            this.gridColumnEditName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnEditName.Visible = true;
            this.gridColumnEditName.VisibleIndex = 0;

            // repositoryItemButtonEdit
            this.repositoryItemButtonEdit.AutoHeight = false;
            this.repositoryItemButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemButtonEdit.Name = "repositoryItemButtonEdit";
            this.repositoryItemButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnGridButtonClicked);
            this.repositoryItemButtonEdit.Validating += new System.ComponentModel.CancelEventHandler(this.OnRepoEditValidating);

            // groupControl1
            this.groupControl1.Controls.Add(this.treeList);
            this.groupControl1.Enabled = false;
            this.groupControl1.Location = new System.Drawing.Point(7, 167);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(260, 385);
            this.groupControl1.TabIndex = 3;
            this.groupControl1.Text = "str_AvailableElements";

            // treeList
            this.treeList.Columns.AddRange(new TreeListColumn[] {
            this.columnName,
            this.columnElementNumberOrType,
            this.columnElementIdentifier,
            this.columnSerialNo});
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList.Location = new System.Drawing.Point(2, 23);
            this.treeList.Name = "treeList";
            this.treeList.OptionsBehavior.AllowExpandOnDblClick = false;
            this.treeList.OptionsBehavior.Editable = false;
            this.treeList.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
            this.treeList.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Standard;
            this.treeList.OptionsMenu.EnableColumnMenu = false;
            this.treeList.OptionsMenu.EnableFooterMenu = false;
            this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList.OptionsSelection.MultiSelect = true;
            this.treeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.CellFocus;
            this.treeList.OptionsView.ShowHorzLines = false;
            this.treeList.OptionsView.ShowIndentAsRowStyle = true;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.OptionsView.ShowVertLines = false;
            this.treeList.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemButtonMultiCaption });
            this.treeList.Size = new System.Drawing.Size(256, 360);
            this.treeList.TabIndex = 0;
            this.treeList.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.OnNodesCompare);
            this.treeList.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.OnTreeList_BeforeDragNode);
            this.treeList.CustomDrawNodeImages += new CustomDrawNodeImagesEventHandler(this.OnCustomDrawTreeImage);
            this.treeList.DragDrop += new DragEventHandler(this.treeList_DragDrop);
            this.treeList.DragOver += new DragEventHandler(this.treeList_DragOver);
            this.treeList.DoubleClick += new EventHandler(this.treeList_DoubleClick);
            this.treeList.KeyDown += new KeyEventHandler(this.TreeList_KeyDown);

            // columnName
            this.columnName.AppearanceHeader.Options.UseTextOptions = true;
            this.columnName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnName.Caption = "str_name";
            this.columnName.FieldName = "str_name";
            this.columnName.Name = "columnName";
            this.columnName.OptionsColumn.AllowMove = false;
            this.columnName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.columnName.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.columnName.Visible = true;
            this.columnName.VisibleIndex = 0;

            // columnElementNumberOrType
            this.columnElementNumberOrType.AppearanceHeader.Options.UseTextOptions = true;
            this.columnElementNumberOrType.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnElementNumberOrType.Caption = "str_number";
            this.columnElementNumberOrType.FieldName = "Number";
            this.columnElementNumberOrType.Name = "columnElementNumberOrType";
            this.columnElementNumberOrType.OptionsColumn.AllowMove = false;
            this.columnElementNumberOrType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.columnElementNumberOrType.Visible = true;
            this.columnElementNumberOrType.VisibleIndex = 1;

            // columnElementIdentifier
            this.columnElementIdentifier.AppearanceHeader.Options.UseTextOptions = true;
            this.columnElementIdentifier.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnElementIdentifier.Caption = "str_identifiers";
            this.columnElementIdentifier.FieldName = "Identifier";
            this.columnElementIdentifier.Name = "columnElementIdentifier";
            this.columnElementIdentifier.OptionsColumn.AllowMove = false;
            this.columnElementIdentifier.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.columnElementIdentifier.Visible = true;
            this.columnElementIdentifier.VisibleIndex = 2;

            // columnSerialNo
            this.columnSerialNo.AppearanceHeader.Options.UseTextOptions = true;
            this.columnSerialNo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnSerialNo.Caption = "str_serial";
            this.columnSerialNo.FieldName = "SerialNo";
            this.columnSerialNo.Name = "columnSerialNo";
            this.columnSerialNo.OptionsColumn.AllowMove = false;
            this.columnSerialNo.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.columnSerialNo.Visible = true;
            this.columnSerialNo.VisibleIndex = 3;

            // repositoryItemButtonMultiCaption
            this.repositoryItemButtonMultiCaption.AutoHeight = false;
            this.repositoryItemButtonMultiCaption.Buttons.AddRange(
            new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Separator),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemButtonMultiCaption.Name = "repositoryItemButtonMultiCaption";
            this.repositoryItemButtonMultiCaption.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

            // panelToogle
            this.panelToogle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelToogle.Controls.Add(this.itemButtonNext);
            this.panelToogle.Controls.Add(this.itemButtonPrev);
            this.panelToogle.Location = new System.Drawing.Point(281, 167);
            this.panelToogle.Name = "panelToogle";
            this.panelToogle.Size = new System.Drawing.Size(46, 385);
            this.panelToogle.TabIndex = 8;

            // itemButtonNext
            this.itemButtonNext.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.itemButtonNext.Enabled = false;
            this.itemButtonNext.Location = new System.Drawing.Point(8, 159);
            this.itemButtonNext.Name = "itemButtonNext";
            this.itemButtonNext.Size = new System.Drawing.Size(35, 23);
            this.itemButtonNext.TabIndex = 1;
            this.itemButtonNext.Text = ">>";
            this.itemButtonNext.ToolTip = "str_elementadd";
            this.itemButtonNext.Click += new EventHandler(this.itemButtonNext_Click);

            // itemButtonPrev
            this.itemButtonPrev.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.itemButtonPrev.Enabled = false;
            this.itemButtonPrev.Location = new System.Drawing.Point(8, 188);
            this.itemButtonPrev.Name = "itemButtonPrev";
            this.itemButtonPrev.Size = new System.Drawing.Size(35, 23);
            this.itemButtonPrev.TabIndex = 0;
            this.itemButtonPrev.Text = "<<";
            this.itemButtonPrev.ToolTip = "str_elementdelete";
            this.itemButtonPrev.Click += new EventHandler(this.itemButtonPrev_Click);

            // originalMenu
            this.originalMenu.Controls.Add(this.currTreeList);
            this.originalMenu.Controls.Add(this.panelControl2);
            this.originalMenu.Enabled = false;
            this.originalMenu.Location = new System.Drawing.Point(331, 167);
            this.originalMenu.Name = "originalMenu";
            this.originalMenu.Size = new System.Drawing.Size(246, 385);
            this.originalMenu.TabIndex = 9;
            this.originalMenu.Text = "str_ContentElements";

            // currTreeList
            this.currTreeList.Columns.AddRange(new TreeListColumn[] {
            this.columnTreeEditName,
            this.columnElementType,
            this.columnElementLevel,
            this.columnContentLevel});
            this.currTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.currTreeList.KeyFieldName = "VirtualGUID";
            this.currTreeList.Location = new System.Drawing.Point(2, 23);
            this.currTreeList.Name = "currTreeList";
            this.currTreeList.OptionsBehavior.AutoChangeParent = false;
            this.currTreeList.OptionsBehavior.AllowExpandOnDblClick = false;
            this.currTreeList.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.currTreeList.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
            this.currTreeList.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Standard;
            this.currTreeList.OptionsMenu.EnableColumnMenu = false;
            this.currTreeList.OptionsMenu.EnableFooterMenu = false;
            this.currTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.currTreeList.OptionsSelection.MultiSelect = true;
            this.currTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.CellFocus;
            this.currTreeList.OptionsView.ShowHorzLines = false;
            this.currTreeList.OptionsView.ShowIndentAsRowStyle = true;
            this.currTreeList.OptionsView.ShowIndicator = false;
            this.currTreeList.OptionsView.ShowVertLines = false;
            this.currTreeList.ParentFieldName = "VirtualParentGUID";
            this.currTreeList.Size = new System.Drawing.Size(242, 326);
            this.currTreeList.TabIndex = 1;
            this.currTreeList.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.OnNodesCompare);
            this.currTreeList.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.OnTreeList_BeforeDragNode);
            this.currTreeList.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.OnValidateCurrTree);
            this.currTreeList.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.currTreeList_CustomDrawNodeCell);
            this.currTreeList.CustomDrawNodeImages += new CustomDrawNodeImagesEventHandler(this.LoadGlyphImage);
            this.currTreeList.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.VirtualTreeListFromElements_ShowingEditor);
            this.currTreeList.DragDrop += new DragEventHandler(this.currTreeList_DragDrop);
            this.currTreeList.DragOver += new DragEventHandler(this.currTreeList_DragOver);
            this.currTreeList.KeyDown += new KeyEventHandler(this.TreeList_KeyDown);

            // columnTreeEditName
            this.columnTreeEditName.AppearanceHeader.Options.UseTextOptions = true;
            this.columnTreeEditName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnTreeEditName.Caption = "str_name";
            this.columnTreeEditName.FieldName = "str_name";
            this.columnTreeEditName.Name = "columnTreeEditName";
            this.columnTreeEditName.OptionsColumn.AllowMove = false;
            this.columnTreeEditName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.columnTreeEditName.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.columnTreeEditName.Visible = true;
            this.columnTreeEditName.VisibleIndex = 0;

            // columnElementType
            this.columnElementType.AppearanceHeader.Options.UseTextOptions = true;
            this.columnElementType.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnElementType.Caption = "str_number";
            this.columnElementType.FieldName = "Number";
            this.columnElementType.Name = "columnElementType";
            this.columnElementType.OptionsColumn.AllowEdit = false;
            this.columnElementType.OptionsColumn.AllowMove = false;
            this.columnElementType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.columnElementType.Visible = true;
            this.columnElementType.VisibleIndex = 1;

            // columnElementLevel
            this.columnElementLevel.AppearanceHeader.Options.UseTextOptions = true;
            this.columnElementLevel.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnElementLevel.Caption = "str_identifiers";
            this.columnElementLevel.FieldName = "Identifier";
            this.columnElementLevel.Name = "columnElementLevel";
            this.columnElementLevel.OptionsColumn.AllowEdit = false;
            this.columnElementLevel.OptionsColumn.AllowMove = false;
            this.columnElementLevel.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.columnElementLevel.Visible = true;
            this.columnElementLevel.VisibleIndex = 2;

            // columnContentLevel
            this.columnContentLevel.AppearanceHeader.Options.UseTextOptions = true;
            this.columnContentLevel.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnContentLevel.Caption = "str_serial";
            this.columnContentLevel.FieldName = "SerialNo";
            this.columnContentLevel.Name = "columnContentLevel";
            this.columnContentLevel.OptionsColumn.AllowEdit = false;
            this.columnContentLevel.OptionsColumn.AllowMove = false;
            this.columnContentLevel.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.columnContentLevel.Visible = true;
            this.columnContentLevel.VisibleIndex = 3;

            // panelControl2
            this.panelControl2.Controls.Add(this.bt_Deleteconfig);
            this.panelControl2.Controls.Add(this.bt_Newconfig);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(2, 349);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(242, 34);
            this.panelControl2.TabIndex = 4;

            // bt_Deleteconfig
            this.bt_Deleteconfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_Deleteconfig.Location = new System.Drawing.Point(162, 6);
            this.bt_Deleteconfig.Name = "bt_Deleteconfig";
            this.bt_Deleteconfig.Size = new System.Drawing.Size(75, 23);
            this.bt_Deleteconfig.TabIndex = 3;
            this.bt_Deleteconfig.Text = "str_delete";
            this.bt_Deleteconfig.Click += new EventHandler(this.OnButtonDelete);

            // bt_Newconfig
            this.bt_Newconfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_Newconfig.Location = new System.Drawing.Point(42, 6);
            this.bt_Newconfig.Name = "bt_Newconfig";
            this.bt_Newconfig.Size = new System.Drawing.Size(114, 23);
            this.bt_Newconfig.TabIndex = 2;
            this.bt_Newconfig.Text = "str_newconfiguration";
            this.bt_Newconfig.Click += new EventHandler(this.OnButtonAddGroup);

            // controlPanelCtrl
            this.controlPanelCtrl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.controlPanelCtrl.Controls.Add(this.sbCancel);
            this.controlPanelCtrl.Controls.Add(this.sbOK);
            this.controlPanelCtrl.Location = new System.Drawing.Point(7, 556);
            this.controlPanelCtrl.Name = "controlPanelCtrl";
            this.controlPanelCtrl.Size = new System.Drawing.Size(570, 32);
            this.controlPanelCtrl.TabIndex = 10;

            // sbCancel
            this.sbCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbCancel.Location = new System.Drawing.Point(487, 4);
            this.sbCancel.Name = "sbCancel";
            this.sbCancel.Size = new System.Drawing.Size(75, 23);
            this.sbCancel.TabIndex = 1;
            this.sbCancel.Text = "str_cancel";
            this.sbCancel.Click += new EventHandler(this.OnButtonAdd);

            // sbOK
            this.sbOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sbOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbOK.Location = new System.Drawing.Point(402, 4);
            this.sbOK.Name = "sbOK";
            this.sbOK.Size = new System.Drawing.Size(75, 23);
            this.sbOK.TabIndex = 0;
            this.sbOK.Text = "OK";
            this.sbOK.Click += new EventHandler(this.OnButtonAdd);

            // layoutControl1
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.panelToogle2);
            this.layoutControl1.Controls.Add(this.controlPanelCtrl);
            this.layoutControl1.Controls.Add(this.originalMenu);
            this.layoutControl1.Controls.Add(this.panelToogle);
            this.layoutControl1.Controls.Add(this.groupControl1);
            this.layoutControl1.Controls.Add(this.gridControl);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(829, 167, 906, 837);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(584, 595);
            this.layoutControl1.TabIndex = 11;
            this.layoutControl1.Text = "layoutControl1";

            // panelToogle2
            this.panelToogle2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelToogle2.Controls.Add(this.simpleButton25);
            this.panelToogle2.Controls.Add(this.simpleButton26);
            this.panelToogle2.Location = new System.Drawing.Point(7, 131);
            this.panelToogle2.Name = "panelToogle2";
            this.panelToogle2.Size = new System.Drawing.Size(570, 32);
            this.panelToogle2.TabIndex = 11;

            // simpleButton25
            this.simpleButton25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton25.Location = new System.Drawing.Point(487, 4);
            this.simpleButton25.Name = "simpleButton25";
            this.simpleButton25.Size = new System.Drawing.Size(75, 23);
            this.simpleButton25.TabIndex = 1;
            this.simpleButton25.Text = "str_delete";
            this.simpleButton25.Click += new EventHandler(this.OnButtonDeleteTree);

            // simpleButton26
            this.simpleButton26.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton26.Location = new System.Drawing.Point(402, 4);
            this.simpleButton26.Name = "simpleButton26";
            this.simpleButton26.Size = new System.Drawing.Size(75, 23);
            this.simpleButton26.TabIndex = 0;
            this.simpleButton26.Text = "str_edit";
            this.simpleButton26.Click += new EventHandler(this.OnRepoTubeEyePress);

            // layoutControlGroup1
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutPanelToogle,
            this.layoutControlItem4,
            this.splitterItem1,
            this.layoutList,
            this.layoutGridName,
            this.layoutMenuUser,
            this.layoutControlItem7});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlGroup1.Size = new System.Drawing.Size(584, 595);
            this.layoutControlGroup1.TextVisible = false;

            // layoutPanelToogle
            this.layoutPanelToogle.Control = this.panelToogle;
            this.layoutPanelToogle.Location = new System.Drawing.Point(274, 160);
            this.layoutPanelToogle.MaxSize = new System.Drawing.Size(50, 0);
            this.layoutPanelToogle.MinSize = new System.Drawing.Size(50, 5);
            this.layoutPanelToogle.Name = "layoutPanelToogle";
            this.layoutPanelToogle.Size = new System.Drawing.Size(50, 389);
            this.layoutPanelToogle.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutPanelToogle.Text = "layoutControlItem2";
            this.layoutPanelToogle.TextSize = new System.Drawing.Size(0, 0);
            this.layoutPanelToogle.TextVisible = false;

            // layoutControlItem4
            this.layoutControlItem4.Control = this.controlPanelCtrl;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 549);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(0, 36);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(5, 36);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(574, 36);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;

            // splitterItem1
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.Location = new System.Drawing.Point(264, 160);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(10, 389);

            // layoutList
            this.layoutList.Control = this.groupControl1;
            this.layoutList.Location = new System.Drawing.Point(0, 160);
            this.layoutList.Name = "layoutMenu1";
            this.layoutList.Size = new System.Drawing.Size(264, 389);
            this.layoutList.Text = "layoutControlItem3";
            this.layoutList.TextSize = new System.Drawing.Size(0, 0);
            this.layoutList.TextVisible = false;

            // layoutGridName
            this.layoutGridName.Control = this.gridControl;
            this.layoutGridName.Location = new System.Drawing.Point(0, 0);
            this.layoutGridName.MaxSize = new System.Drawing.Size(0, 194);
            this.layoutGridName.MinSize = new System.Drawing.Size(1, 24);
            this.layoutGridName.Name = "layoutGridName";
            this.layoutGridName.Size = new System.Drawing.Size(574, 124);
            this.layoutGridName.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutGridName.Text = "layoutGridName";
            this.layoutGridName.TextSize = new System.Drawing.Size(0, 0);
            this.layoutGridName.TextVisible = false;

            // layoutMenuUser
            this.layoutMenuUser.Control = this.originalMenu;
            this.layoutMenuUser.Location = new System.Drawing.Point(324, 160);
            this.layoutMenuUser.Name = "layoutMenu2";
            this.layoutMenuUser.Size = new System.Drawing.Size(250, 389);
            this.layoutMenuUser.Text = "layoutControlItem5";
            this.layoutMenuUser.TextSize = new System.Drawing.Size(0, 0);
            this.layoutMenuUser.TextVisible = false;

            // layoutControlItem7
            this.layoutControlItem7.Control = this.panelToogle2;
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 124);
            this.layoutControlItem7.MaxSize = new System.Drawing.Size(0, 36);
            this.layoutControlItem7.MinSize = new System.Drawing.Size(1, 36);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(574, 36);
            this.layoutControlItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem7.Text = "layoutControlItem7";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;

            // VirtualTreeEditForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(584, 595);
            this.ControlBox = false;
            this.Controls.Add(this.layoutControl1);
            this.MinimumSize = new System.Drawing.Size(586, 500);
            this.Name = "VirtualTreeEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TreeEdit";
            this.Load += new EventHandler(this.VirtualTreeEditForm_Load);
            this.KeyDown += new KeyEventHandler(this.OnCustomKeyDown);
            
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonMultiCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelToogle)).EndInit();
            this.panelToogle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.originalMenu)).EndInit();
            this.originalMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.currTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.controlPanelCtrl)).EndInit();
            this.controlPanelCtrl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelToogle2)).EndInit();
            this.panelToogle2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutPanelToogle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGridName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutMenuUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
