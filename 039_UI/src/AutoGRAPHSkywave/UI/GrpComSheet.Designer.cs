namespace AutoGRAPHSkywave.UI
{
    partial class GrpComSheet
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
            this.memoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.textTimeoutInterval = new DevExpress.XtraEditors.TextEdit();
            this.spnBulletinRepeatPeriod = new DevExpress.XtraEditors.SpinEdit();
            this.grdControlMessages = new DevExpress.XtraGrid.GridControl();
            this.settingsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.optionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colContentPreview = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoPreview = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colAlertCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditPriority = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditCategory = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colPriority = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit_number = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.colContent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoExEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.colInfoType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemMsgGridControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemBulletinRepeatPeriod = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTimeoutInterval = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemMessagePreview = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.optionsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textTimeoutInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnBulletinRepeatPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdControlMessages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_number)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMsgGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBulletinRepeatPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTimeoutInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMessagePreview)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.memoEdit);
            this.layoutControl.Controls.Add(this.textTimeoutInterval);
            this.layoutControl.Controls.Add(this.spnBulletinRepeatPeriod);
            this.layoutControl.Controls.Add(this.grdControlMessages);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new global::System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new global::System.Drawing.Size(823, 394);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl";
            // 
            // memoEdit
            // 
            this.memoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.optionsBindingSource, "CustomFooter", true));
            this.memoEdit.Location = new global::System.Drawing.Point(2, 311);
            this.memoEdit.Name = "memoEdit";
            this.memoEdit.Size = new global::System.Drawing.Size(819, 81);
            this.memoEdit.StyleController = this.layoutControl;
            this.memoEdit.TabIndex = 7;
            // 
            // textTimeoutInterval
            // 
            this.textTimeoutInterval.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.optionsBindingSource, "Timeout", true));
            this.textTimeoutInterval.Location = new global::System.Drawing.Point(277, 2);
            this.textTimeoutInterval.Name = "textTimeoutInterval";
            this.textTimeoutInterval.Size = new global::System.Drawing.Size(137, 20);
            this.textTimeoutInterval.StyleController = this.layoutControl;
            this.textTimeoutInterval.TabIndex = 6;
            // 
            // spnBulletinRepeatPeriod
            // 
            this.spnBulletinRepeatPeriod.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.optionsBindingSource, "RepeatPeriod", true));
            this.spnBulletinRepeatPeriod.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spnBulletinRepeatPeriod.Location = new global::System.Drawing.Point(99, 2);
            this.spnBulletinRepeatPeriod.Name = "spnBulletinRepeatPeriod";
            this.spnBulletinRepeatPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spnBulletinRepeatPeriod.Properties.IsFloatValue = false;
            this.spnBulletinRepeatPeriod.Properties.Mask.EditMask = "N0";
            this.spnBulletinRepeatPeriod.Properties.MaxValue = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.spnBulletinRepeatPeriod.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spnBulletinRepeatPeriod.Size = new global::System.Drawing.Size(123, 20);
            this.spnBulletinRepeatPeriod.StyleController = this.layoutControl;
            this.spnBulletinRepeatPeriod.TabIndex = 5;
            // 
            // grdControlMessages
            // 
            this.grdControlMessages.DataSource = this.settingsBindingSource;
            this.grdControlMessages.Location = new global::System.Drawing.Point(2, 26);
            this.grdControlMessages.MainView = this.gridView1;
            this.grdControlMessages.Name = "grdControlMessages";
            this.grdControlMessages.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoPreview,
            this.repositoryItemMemoExEdit1,
            this.repositoryItemLookUpEditPriority,
            this.repositoryItemLookUpEditCategory,
            this.repositoryItemSpinEdit_number,
            this.repositoryItemSpinEdit2});
            this.grdControlMessages.Size = new global::System.Drawing.Size(819, 265);
            this.grdControlMessages.TabIndex = 4;
            this.grdControlMessages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.colContentPreview,
            this.colAlertCode,
            this.gridColumn3,
            this.colPriority,
            this.colContent,
            this.colInfoType});
            this.gridView1.GridControl = this.grdControlMessages;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
            this.gridView1.InitNewRow += gridView1_InitNewRow;
            this.gridView1.ValidateRow += gridView1_ValidateRow;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Name";
            this.gridColumn1.FieldName = "Name";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.FixedWidth = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 200;
            // 
            // colContentPreview
            // 
            this.colContentPreview.Caption = "Content";
            this.colContentPreview.ColumnEdit = this.repositoryItemMemoPreview;
            this.colContentPreview.FieldName = "Content";
            this.colContentPreview.Name = "colContentPrev" +
    "iew";
            this.colContentPreview.Visible = true;
            this.colContentPreview.VisibleIndex = 1;
            this.colContentPreview.Width = 252;
            // 
            // repositoryItemMemoPreview
            // 
            this.repositoryItemMemoPreview.Name = "repositoryItemMemoPreview";
            // 
            // colAlertCode
            // 
            this.colAlertCode.Caption = "AlertCode";
            this.colAlertCode.ColumnEdit = this.repositoryItemLookUpEditPriority;
            this.colAlertCode.FieldName = "AlertCode";
            this.colAlertCode.Name = "colAlertCode";
            this.colAlertCode.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAlertCode.OptionsFilter.AllowAutoFilter = false;
            this.colAlertCode.OptionsFilter.AllowFilter = false;
            this.colAlertCode.Visible = true;
            this.colAlertCode.VisibleIndex = 2;
            this.colAlertCode.Width = 63;
            // 
            // repositoryItemLookUpEditPriority
            // 
            this.repositoryItemLookUpEditPriority.AutoHeight = false;
            this.repositoryItemLookUpEditPriority.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditPriority.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.repositoryItemLookUpEditPriority.DisplayMember = "Name";
            this.repositoryItemLookUpEditPriority.Name = "repositoryItemLookUpEditPriority";
            this.repositoryItemLookUpEditPriority.ShowFooter = false;
            this.repositoryItemLookUpEditPriority.ShowHeader = false;
            this.repositoryItemLookUpEditPriority.ShowLines = false;
            this.repositoryItemLookUpEditPriority.ValueMember = "ItemValue";
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Category";
            this.gridColumn3.ColumnEdit = this.repositoryItemLookUpEditCategory;
            this.gridColumn3.FieldName = "Category";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn3.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn3.OptionsFilter.AllowFilter = false;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 3;
            this.gridColumn3.Width = 63;
            // 
            // repositoryItemLookUpEditCategory
            // 
            this.repositoryItemLookUpEditCategory.AutoHeight = false;
            this.repositoryItemLookUpEditCategory.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditCategory.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.repositoryItemLookUpEditCategory.DisplayMember = "Name";
            this.repositoryItemLookUpEditCategory.Name = "repositoryItemLookUpEditCategory";
            this.repositoryItemLookUpEditCategory.ShowFooter = false;
            this.repositoryItemLookUpEditCategory.ShowHeader = false;
            this.repositoryItemLookUpEditCategory.ShowLines = false;
            this.repositoryItemLookUpEditCategory.ValueMember = "ItemValue";
            // 
            // colPriority
            // 
            this.colPriority.Caption = "Priority";
            this.colPriority.ColumnEdit = this.repositoryItemSpinEdit_number;
            this.colPriority.FieldName = "Priority";
            this.colPriority.Name = "colPriority";
            this.colPriority.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colPriority.OptionsColumn.FixedWidth = true;
            this.colPriority.OptionsFilter.AllowAutoFilter = false;
            this.colPriority.OptionsFilter.AllowFilter = false;
            this.colPriority.Visible = true;
            this.colPriority.VisibleIndex = 4;
            this.colPriority.Width = 60;
            // 
            // repositoryItemSpinEdit_number
            // 
            this.repositoryItemSpinEdit_number.AutoHeight = false;
            this.repositoryItemSpinEdit_number.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEdit_number.IsFloatValue = false;
            this.repositoryItemSpinEdit_number.Mask.EditMask = "N0";
            this.repositoryItemSpinEdit_number.MaxValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.repositoryItemSpinEdit_number.Name = "repositoryItemSpinEdit_number";
            // 
            // colContent
            // 
            this.colContent.Caption = "Content";
            this.colContent.ColumnEdit = this.repositoryItemMemoExEdit1;
            this.colContent.FieldName = "Content";
            this.colContent.Name = "colContent";
            this.colContent.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colContent.OptionsFilter.AllowAutoFilter = false;
            this.colContent.OptionsFilter.AllowFilter = false;
            this.colContent.ToolTip = "When a Route group is used to sent a message the group name will be used as the c" +
    "ontent for the message.";
            this.colContent.Visible = true;
            this.colContent.VisibleIndex = 6;
            this.colContent.Width = 115;
            // 
            // repositoryItemMemoExEdit1
            // 
            this.repositoryItemMemoExEdit1.AutoHeight = false;
            this.repositoryItemMemoExEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemMemoExEdit1.Name = "repositoryItemMemoExEdit1";
            // 
            // colInfoType
            // 
            this.colInfoType.Caption = "InfoType";
            this.colInfoType.ColumnEdit = this.repositoryItemSpinEdit2;
            this.colInfoType.FieldName = "InfoType";
            this.colInfoType.Name = "colInfoType";
            this.colInfoType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colInfoType.OptionsFilter.AllowAutoFilter = false;
            this.colInfoType.OptionsFilter.AllowFilter = false;
            this.colInfoType.Visible = true;
            this.colInfoType.VisibleIndex = 5;
            this.colInfoType.Width = 55;
            // 
            // repositoryItemSpinEdit2
            // 
            this.repositoryItemSpinEdit2.AutoHeight = false;
            this.repositoryItemSpinEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEdit2.IsFloatValue = false;
            this.repositoryItemSpinEdit2.Mask.EditMask = "N0";
            this.repositoryItemSpinEdit2.MaxValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.repositoryItemSpinEdit2.Name = "repositoryItemSpinEdit2";
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemMsgGridControl,
            this.layoutControlItemBulletinRepeatPeriod,
            this.layoutControlItemTimeoutInterval,
            this.emptySpaceItem1,
            this.layoutControlItemMessagePreview});
            this.layoutControlGroup.Name = "Root";
            this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup.Size = new global::System.Drawing.Size(823, 394);
            this.layoutControlGroup.TextVisible = false;
            // 
            // layoutControlItemMsgGridControl
            // 
            this.layoutControlItemMsgGridControl.Control = this.grdControlMessages;
            this.layoutControlItemMsgGridControl.Location = new global::System.Drawing.Point(0, 24);
            this.layoutControlItemMsgGridControl.Name = "layoutControlItemMsgGridControl";
            this.layoutControlItemMsgGridControl.Size = new global::System.Drawing.Size(823, 269);
            this.layoutControlItemMsgGridControl.TextSize = new global::System.Drawing.Size(0, 0);
            this.layoutControlItemMsgGridControl.TextVisible = false;
            // 
            // layoutControlItemBulletinRepeatPeriod
            // 
            this.layoutControlItemBulletinRepeatPeriod.Control = this.spnBulletinRepeatPeriod;
            this.layoutControlItemBulletinRepeatPeriod.Location = new global::System.Drawing.Point(0, 0);
            this.layoutControlItemBulletinRepeatPeriod.MaxSize = new global::System.Drawing.Size(224, 24);
            this.layoutControlItemBulletinRepeatPeriod.MinSize = new global::System.Drawing.Size(224, 24);
            this.layoutControlItemBulletinRepeatPeriod.Name = "layoutControlItemBulletinRepeatPeriod";
            this.layoutControlItemBulletinRepeatPeriod.Size = new global::System.Drawing.Size(224, 24);
            this.layoutControlItemBulletinRepeatPeriod.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemBulletinRepeatPeriod.Text = "Bulletin Repeat Period";
            this.layoutControlItemBulletinRepeatPeriod.TextSize = new global::System.Drawing.Size(85, 13);
            // 
            // layoutControlItemTimeoutInterval
            // 
            this.layoutControlItemTimeoutInterval.Control = this.textTimeoutInterval;
            this.layoutControlItemTimeoutInterval.Location = new global::System.Drawing.Point(224, 0);
            this.layoutControlItemTimeoutInterval.MaxSize = new global::System.Drawing.Size(192, 24);
            this.layoutControlItemTimeoutInterval.MinSize = new global::System.Drawing.Size(192, 24);
            this.layoutControlItemTimeoutInterval.Name = "layoutControlItemTimeoutInterval";
            this.layoutControlItemTimeoutInterval.Size = new global::System.Drawing.Size(192, 24);
            this.layoutControlItemTimeoutInterval.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemTimeoutInterval.Text = "Timeout (min)";
            this.layoutControlItemTimeoutInterval.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemTimeoutInterval.TextSize = new global::System.Drawing.Size(46, 13);
            this.layoutControlItemTimeoutInterval.TextToControlDistance = 5;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new global::System.Drawing.Point(416, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new global::System.Drawing.Size(407, 24);
            this.emptySpaceItem1.TextSize = new global::System.Drawing.Size(0, 0);
            // 
            // layoutControlItemMessagePreview
            // 
            this.layoutControlItemMessagePreview.Control = this.memoEdit;
            this.layoutControlItemMessagePreview.Location = new global::System.Drawing.Point(0, 293);
            this.layoutControlItemMessagePreview.MaxSize = new global::System.Drawing.Size(0, 101);
            this.layoutControlItemMessagePreview.MinSize = new global::System.Drawing.Size(89, 101);
            this.layoutControlItemMessagePreview.Name = "layoutControlItemCustomFooter";
            this.layoutControlItemMessagePreview.Size = new global::System.Drawing.Size(823, 101);
            this.layoutControlItemMessagePreview.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemMessagePreview.Text = "CustomFooter";
            this.layoutControlItemMessagePreview.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemMessagePreview.TextSize = new global::System.Drawing.Size(85, 13);
            // 
            // GrpComSheet
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.layoutControl);
            this.Name = "GrpComSheet";
            this.Size = new global::System.Drawing.Size(823, 394);
            this.Text = "Message Groups";
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ModuleControl_GetControlSettings);
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ModuleControl_SetControlSettings);
            this.Load += new System.EventHandler(this.GrpComSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.optionsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textTimeoutInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnBulletinRepeatPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdControlMessages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_number)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMsgGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBulletinRepeatPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTimeoutInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMessagePreview)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        private DevExpress.XtraGrid.GridControl grdControlMessages;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn colAlertCode;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraEditors.TextEdit textTimeoutInterval;
        private DevExpress.XtraEditors.SpinEdit spnBulletinRepeatPeriod;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMsgGridControl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBulletinRepeatPeriod;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTimeoutInterval;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private System.Windows.Forms.BindingSource settingsBindingSource;
        private System.Windows.Forms.BindingSource optionsBindingSource;
        private DevExpress.XtraEditors.MemoEdit memoEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMessagePreview;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colContentPreview;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoPreview;
        private DevExpress.XtraGrid.Columns.GridColumn colContent;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditPriority;
        private DevExpress.XtraGrid.Columns.GridColumn colPriority;
        private DevExpress.XtraGrid.Columns.GridColumn colInfoType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditCategory;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit_number;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit2;
    }
}
