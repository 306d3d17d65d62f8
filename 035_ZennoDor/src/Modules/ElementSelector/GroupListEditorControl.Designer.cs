namespace ZennoDor.Modules.ElementSelector
{
    partial class GroupListEditorControl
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
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.pnlForConsObj1 = new DevExpress.XtraEditors.PanelControl();
            this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            this.pnlBottom = new DevExpress.XtraEditors.PanelControl();
            this.cbtCancel = new DevExpress.XtraEditors.SimpleButton();
            this.cbtOk = new DevExpress.XtraEditors.SimpleButton();
            this.pnlButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnMoveRow = new DevExpress.XtraEditors.SimpleButton();
            this.btnCopyRow = new DevExpress.XtraEditors.SimpleButton();
            this.pnlForLibTreeCAption1 = new DevExpress.XtraEditors.PanelControl();
            this.grpListTree = new DevExpress.XtraEditors.GroupControl();
            this.paramsListTree = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.pnlForLibTree = new DevExpress.XtraEditors.PanelControl();
            this.grpLibTree = new DevExpress.XtraEditors.GroupControl();
            this.libTreeList = new DevExpress.XtraTreeList.TreeList();
            this.libTreeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.libTreeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.libTreeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.pnlForConsObj = new DevExpress.XtraEditors.PanelControl();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem3 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlForConsObj1)).BeginInit();
            this.pnlForConsObj1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlForLibTreeCAption1)).BeginInit();
            this.pnlForLibTreeCAption1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpListTree)).BeginInit();
            this.grpListTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paramsListTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlForLibTree)).BeginInit();
            this.pnlForLibTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpLibTree)).BeginInit();
            this.grpLibTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.libTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlForConsObj)).BeginInit();
            this.pnlForConsObj.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // LayoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.pnlForConsObj1);
            this.layoutControl.Controls.Add(this.pnlBottom);
            this.layoutControl.Controls.Add(this.pnlButtons);
            this.layoutControl.Controls.Add(this.pnlForLibTreeCAption1);
            this.layoutControl.Controls.Add(this.pnlForLibTree);
            this.layoutControl.Controls.Add(this.pnlForConsObj);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "LayoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2831, 626, 250, 350);
            this.layoutControl.OptionsCustomizationForm.ShowLayoutTreeView = false;
            this.layoutControl.OptionsCustomizationForm.ShowLoadButton = false;
            this.layoutControl.OptionsCustomizationForm.ShowRedoButton = false;
            this.layoutControl.OptionsCustomizationForm.ShowSaveButton = false;
            this.layoutControl.OptionsCustomizationForm.ShowUndoButton = false;
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new System.Drawing.Size(736, 420);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "LayoutControl";
            // 
            // pnlForConsObj1
            // 
            this.pnlForConsObj1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlForConsObj1.Controls.Add(this.radioGroup1);
            this.pnlForConsObj1.Enabled = false;
            this.pnlForConsObj1.Location = new System.Drawing.Point(180, 0);
            this.pnlForConsObj1.Name = "pnlForConsObj1";
            this.pnlForConsObj1.Size = new System.Drawing.Size(556, 59);
            this.pnlForConsObj1.TabIndex = 8;
            // 
            // radioGroup1
            // 
            this.radioGroup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioGroup1.EditValue = 0;
            this.radioGroup1.Location = new System.Drawing.Point(0, 0);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroup1.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "radioItem0"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "radioItem1")});
            this.radioGroup1.Size = new System.Drawing.Size(556, 59);
            this.radioGroup1.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.cbtCancel);
            this.pnlBottom.Controls.Add(this.cbtOk);
            this.pnlBottom.Location = new System.Drawing.Point(2, 380);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(732, 38);
            this.pnlBottom.TabIndex = 2;
            // 
            // cbtCancel
            // 
            this.cbtCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbtCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cbtCancel.Location = new System.Drawing.Point(647, 8);
            this.cbtCancel.Name = "cbtCancel";
            this.cbtCancel.Size = new System.Drawing.Size(75, 23);
            this.cbtCancel.TabIndex = 1;
            this.cbtCancel.Text = "cbtCancel";
            this.cbtCancel.Click += new System.EventHandler(this.buttCancel_Click);
            // 
            // cbtOk
            // 
            this.cbtOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbtOk.Location = new System.Drawing.Point(562, 8);
            this.cbtOk.Name = "cbtOk";
            this.cbtOk.Size = new System.Drawing.Size(75, 23);
            this.cbtOk.TabIndex = 0;
            this.cbtOk.Text = "cbtOk";
            this.cbtOk.Click += new System.EventHandler(this.buttOk_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButtons.Controls.Add(this.btnMoveRow);
            this.pnlButtons.Controls.Add(this.btnCopyRow);
            this.pnlButtons.Location = new System.Drawing.Point(418, 59);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(50, 319);
            this.pnlButtons.TabIndex = 7;
            // 
            // btnMoveRow
            // 
            this.btnMoveRow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnMoveRow.Enabled = false;
            this.btnMoveRow.Location = new System.Drawing.Point(7, 170);
            this.btnMoveRow.Name = "btnMoveRow";
            this.btnMoveRow.Size = new System.Drawing.Size(35, 23);
            this.btnMoveRow.TabIndex = 1;
            this.btnMoveRow.Text = "simpleButton2";
            this.btnMoveRow.ToolTip = "simpleButton2";
            this.btnMoveRow.Click += new System.EventHandler(this.btnMoveRow_Click);
            // 
            // btnCopyRow
            // 
            this.btnCopyRow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnCopyRow.Enabled = false;
            this.btnCopyRow.Location = new System.Drawing.Point(7, 126);
            this.btnCopyRow.Name = "btnCopyRow";
            this.btnCopyRow.Size = new System.Drawing.Size(35, 23);
            this.btnCopyRow.TabIndex = 0;
            this.btnCopyRow.Text = "simpleButton1";
            this.btnCopyRow.ToolTip = "simpleButton1";
            this.btnCopyRow.Click += new System.EventHandler(this.btnCopyRow_Click);
            // 
            // pnlForLibTreeCAption1
            // 
            this.pnlForLibTreeCAption1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlForLibTreeCAption1.Controls.Add(this.grpListTree);
            this.pnlForLibTreeCAption1.Location = new System.Drawing.Point(180, 59);
            this.pnlForLibTreeCAption1.Name = "pnlForLibTreeCAption1";
            this.pnlForLibTreeCAption1.Size = new System.Drawing.Size(233, 319);
            this.pnlForLibTreeCAption1.TabIndex = 6;
            // 
            // grpListTree
            // 
            this.grpListTree.Controls.Add(this.paramsListTree);
            this.grpListTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpListTree.Enabled = false;
            this.grpListTree.Location = new System.Drawing.Point(0, 0);
            this.grpListTree.Name = "grpListTree";
            this.grpListTree.Size = new System.Drawing.Size(233, 319);
            this.grpListTree.TabIndex = 0;
            this.grpListTree.Text = "grpListTree";
            // 
            // paramsListTree
            // 
            this.paramsListTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn3,
            this.treeListColumn4});
            this.paramsListTree.DataSource = null;
            this.paramsListTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paramsListTree.Location = new System.Drawing.Point(2, 20);
            this.paramsListTree.Name = "paramsListTree";
            this.paramsListTree.OptionsBehavior.Editable = false;
            this.paramsListTree.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.paramsListTree.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
            this.paramsListTree.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Standard;
            this.paramsListTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.paramsListTree.OptionsSelection.MultiSelect = true;
            this.paramsListTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.paramsListTree.OptionsView.ShowButtons = false;
            this.paramsListTree.OptionsView.ShowHorzLines = false;
            this.paramsListTree.OptionsView.ShowIndentAsRowStyle = true;
            this.paramsListTree.OptionsView.ShowIndicator = false;
            this.paramsListTree.OptionsView.ShowVertLines = false;
            this.paramsListTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1});
            this.paramsListTree.Size = new System.Drawing.Size(229, 297);
            this.paramsListTree.TabIndex = 0;
            this.paramsListTree.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.treeList_BeforeDragNode);
            this.paramsListTree.Click += new System.EventHandler(this.treeList_Click);
            this.paramsListTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.paramsListTree_DragDrop);
            this.paramsListTree.DragOver += new System.Windows.Forms.DragEventHandler(this.paramsListTree_DragOver);
            this.paramsListTree.KeyUp += new System.Windows.Forms.KeyEventHandler(this.paramsListTree_KeyUp);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "Id";
            this.treeListColumn1.FieldName = "Id";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowFocus = false;
            this.treeListColumn1.OptionsColumn.AllowMove = false;
            this.treeListColumn1.OptionsColumn.AllowSort = false;
            this.treeListColumn1.OptionsColumn.ReadOnly = true;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "Заголовок";
            this.treeListColumn3.FieldName = "NM";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowEdit = false;
            this.treeListColumn3.OptionsColumn.AllowFocus = false;
            this.treeListColumn3.OptionsColumn.AllowMove = false;
            this.treeListColumn3.OptionsColumn.AllowSort = false;
            this.treeListColumn3.OptionsColumn.ReadOnly = true;
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 0;
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.Caption = "Текущее значение";
            this.treeListColumn4.FieldName = "BASEVAL";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.OptionsColumn.AllowEdit = false;
            this.treeListColumn4.OptionsColumn.AllowFocus = false;
            this.treeListColumn4.OptionsColumn.AllowMove = false;
            this.treeListColumn4.OptionsColumn.AllowSort = false;
            this.treeListColumn4.OptionsColumn.ReadOnly = true;
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 1;
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Up),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
            // 
            // pnlForLibTree
            // 
            this.pnlForLibTree.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlForLibTree.Controls.Add(this.grpLibTree);
            this.pnlForLibTree.Location = new System.Drawing.Point(468, 59);
            this.pnlForLibTree.Name = "pnlForLibTree";
            this.pnlForLibTree.Size = new System.Drawing.Size(268, 319);
            this.pnlForLibTree.TabIndex = 5;
            // 
            // grpLibTree
            // 
            this.grpLibTree.Controls.Add(this.libTreeList);
            this.grpLibTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpLibTree.Enabled = false;
            this.grpLibTree.Location = new System.Drawing.Point(0, 0);
            this.grpLibTree.Name = "grpLibTree";
            this.grpLibTree.Size = new System.Drawing.Size(268, 319);
            this.grpLibTree.TabIndex = 0;
            this.grpLibTree.Text = "grpLibTree";
            // 
            // libTreeList
            // 
            this.libTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.libTreeListColumn1,
            this.libTreeListColumn2,
            this.libTreeListColumn3});
            this.libTreeList.DataSource = null;
            this.libTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.libTreeList.Location = new System.Drawing.Point(2, 20);
            this.libTreeList.Name = "libTreeList";
            this.libTreeList.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
            this.libTreeList.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Standard;
            this.libTreeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Extended;
            this.libTreeList.OptionsFind.AlwaysVisible = true;
            this.libTreeList.OptionsFind.FindDelay = 100;
            this.libTreeList.OptionsFind.FindMode = DevExpress.XtraTreeList.FindMode.Always;
            this.libTreeList.OptionsFind.ShowClearButton = false;
            this.libTreeList.OptionsFind.ShowCloseButton = false;
            this.libTreeList.OptionsFind.ShowFindButton = false;
            this.libTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.libTreeList.OptionsSelection.MultiSelect = true;
            this.libTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.libTreeList.OptionsView.ShowButtons = false;
            this.libTreeList.OptionsView.ShowHorzLines = false;
            this.libTreeList.OptionsView.ShowIndentAsRowStyle = true;
            this.libTreeList.OptionsView.ShowIndicator = false;
            this.libTreeList.OptionsView.ShowVertLines = false;
            this.libTreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit2});
            this.libTreeList.Size = new System.Drawing.Size(264, 297);
            this.libTreeList.TabIndex = 1;
            this.libTreeList.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.libTreeList_FilterNode);
            this.libTreeList.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.treeList_BeforeDragNode);
            this.libTreeList.Click += new System.EventHandler(this.treeList_Click);
            this.libTreeList.DragOver += new System.Windows.Forms.DragEventHandler(this.libTreeList_DragOver);
            this.libTreeList.DoubleClick += new System.EventHandler(this.libTreeList_DoubleClick);
            // 
            // libTreeListColumn1
            // 
            this.libTreeListColumn1.Caption = "Id";
            this.libTreeListColumn1.FieldName = "Id";
            this.libTreeListColumn1.Name = "libTreeListColumn1";
            this.libTreeListColumn1.OptionsColumn.AllowEdit = false;
            this.libTreeListColumn1.OptionsColumn.AllowIncrementalSearch = false;
            this.libTreeListColumn1.OptionsColumn.AllowMove = false;
            this.libTreeListColumn1.OptionsColumn.AllowSort = false;
            this.libTreeListColumn1.OptionsColumn.ReadOnly = true;
            // 
            // libTreeListColumn2
            // 
            this.libTreeListColumn2.Caption = "Заголовок";
            this.libTreeListColumn2.FieldName = "NM";
            this.libTreeListColumn2.Name = "libTreeListColumn2";
            this.libTreeListColumn2.OptionsColumn.AllowEdit = false;
            this.libTreeListColumn2.OptionsColumn.AllowIncrementalSearch = false;
            this.libTreeListColumn2.OptionsColumn.AllowMove = false;
            this.libTreeListColumn2.OptionsColumn.AllowSort = false;
            this.libTreeListColumn2.Visible = true;
            this.libTreeListColumn2.VisibleIndex = 0;
            this.libTreeListColumn2.Width = 137;
            // 
            // libTreeListColumn3
            // 
            this.libTreeListColumn3.Caption = "Текущее значение";
            this.libTreeListColumn3.FieldName = "BASEVAL";
            this.libTreeListColumn3.Name = "libTreeListColumn3";
            this.libTreeListColumn3.OptionsColumn.AllowEdit = false;
            this.libTreeListColumn3.OptionsColumn.AllowIncrementalSearch = false;
            this.libTreeListColumn3.OptionsColumn.AllowMove = false;
            this.libTreeListColumn3.OptionsColumn.AllowSort = false;
            this.libTreeListColumn3.Visible = true;
            this.libTreeListColumn3.VisibleIndex = 1;
            // 
            // repositoryItemButtonEdit2
            // 
            this.repositoryItemButtonEdit2.AutoHeight = false;
            this.repositoryItemButtonEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Up),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemButtonEdit2.Name = "repositoryItemButtonEdit2";
            this.repositoryItemButtonEdit2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // pnlForConsObj
            // 
            this.pnlForConsObj.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlForConsObj.Controls.Add(this.gridControl);
            this.pnlForConsObj.Location = new System.Drawing.Point(0, 0);
            this.pnlForConsObj.Name = "pnlForConsObj";
            this.pnlForConsObj.Size = new System.Drawing.Size(175, 378);
            this.pnlForConsObj.TabIndex = 4;
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.gridBindingSource;
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit});
            this.gridControl.UseEmbeddedNavigator = true;
            this.gridControl.Size = new System.Drawing.Size(175, 378);
            this.gridControl.TabIndex = 1;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            this.gridControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridControl_KeyUp);
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView.OptionsClipboard.AllowCopy = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowSort = false;
            this.gridView.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView.OptionsFilter.AllowFilterEditor = false;
            this.gridView.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.gridView.OptionsFilter.AllowMRUFilterList = false;
            this.gridView.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            this.gridView.OptionsFilter.ShowAllTableValuesInCheckedFilterPopup = false;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn1.Caption = "Группы ";
            this.gridColumn1.ColumnEdit = this.repositoryItemButtonEdit;
            this.gridColumn1.FieldName = "Caption";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // repositoryItemButtonEdit
            // 
            this.repositoryItemButtonEdit.AutoHeight = false;
            this.repositoryItemButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemButtonEdit.Name = "repositoryItemButtonEdit";
            this.repositoryItemButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit_ButtonClick);
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem6,
            this.splitterItem1,
            this.layoutControlItem5,
            this.layoutControlItem12,
            this.splitterItem3,
            this.layoutControlItem15,
            this.layoutControlItem2});
            this.layoutControlGroup.Name = "Root";
            this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup.Size = new System.Drawing.Size(736, 420);
            this.layoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.pnlForConsObj;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(175, 378);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.pnlForLibTree;
            this.layoutControlItem6.Location = new System.Drawing.Point(468, 59);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem6.Size = new System.Drawing.Size(268, 319);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.Location = new System.Drawing.Point(175, 0);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(5, 378);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.pnlForLibTreeCAption1;
            this.layoutControlItem5.Location = new System.Drawing.Point(180, 59);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem5.Size = new System.Drawing.Size(233, 319);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.pnlButtons;
            this.layoutControlItem12.Location = new System.Drawing.Point(418, 59);
            this.layoutControlItem12.MaxSize = new System.Drawing.Size(50, 0);
            this.layoutControlItem12.MinSize = new System.Drawing.Size(50, 24);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem12.Size = new System.Drawing.Size(50, 319);
            this.layoutControlItem12.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextVisible = false;
            // 
            // splitterItem3
            // 
            this.splitterItem3.AllowHotTrack = true;
            this.splitterItem3.Location = new System.Drawing.Point(413, 59);
            this.splitterItem3.Name = "splitterItem3";
            this.splitterItem3.Size = new System.Drawing.Size(5, 319);
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.pnlBottom;
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 378);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(736, 42);
            this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem15.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.pnlForConsObj1;
            this.layoutControlItem2.Location = new System.Drawing.Point(180, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem2.Size = new System.Drawing.Size(556, 59);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // GroupListEditorControl
            // 
            this.AcceptButton = this.cbtOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cbtCancel;
            this.ClientSize = new System.Drawing.Size(736, 420);
            this.ControlBox = false;
            this.Controls.Add(this.layoutControl);
            this.Name = "GroupListEditorControl";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GroupListEditorControl";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlForConsObj1)).EndInit();
            this.pnlForConsObj1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlForLibTreeCAption1)).EndInit();
            this.pnlForLibTreeCAption1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpListTree)).EndInit();
            this.grpListTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.paramsListTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlForLibTree)).EndInit();
            this.pnlForLibTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpLibTree)).EndInit();
            this.grpLibTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.libTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlForConsObj)).EndInit();
            this.pnlForConsObj.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraEditors.PanelControl pnlForLibTree;
        private DevExpress.XtraEditors.PanelControl pnlForConsObj;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit;
        private DevExpress.XtraEditors.PanelControl pnlForLibTreeCAption1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.GroupControl grpListTree;
        private DevExpress.XtraEditors.GroupControl grpLibTree;
        private DevExpress.XtraTreeList.TreeList paramsListTree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.PanelControl pnlButtons;
        private DevExpress.XtraEditors.SimpleButton btnMoveRow;
        private DevExpress.XtraEditors.SimpleButton btnCopyRow;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraTreeList.TreeList libTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn libTreeListColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private DevExpress.XtraLayout.SplitterItem splitterItem3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn libTreeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn libTreeListColumn3;
        private DevExpress.XtraEditors.PanelControl pnlBottom;
        private DevExpress.XtraEditors.SimpleButton cbtCancel;
        private DevExpress.XtraEditors.SimpleButton cbtOk;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private System.Windows.Forms.BindingSource gridBindingSource;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraEditors.PanelControl pnlForConsObj1;
        private DevExpress.XtraEditors.RadioGroup radioGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
    }
}
