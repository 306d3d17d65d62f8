namespace AutoGRAPHSkywave
{
	partial class GrpComSheet
	{


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.txtbxMessageText = new DevExpress.XtraEditors.MemoEdit();
            this.txtbxWaitMinimum = new DevExpress.XtraEditors.TextEdit();
            this.intNoOfMessages = new DevExpress.XtraEditors.SpinEdit();
            this.gridMessages = new DevExpress.XtraGrid.GridControl();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.viewMessages = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.memoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colFleet = new DevExpress.XtraGrid.Columns.GridColumn();
            this.memoExFleet = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colPriority = new DevExpress.XtraGrid.Columns.GridColumn();
            this.memoExPriority = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colNoOfTransmissions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.intNoOfTransmissions = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.colMessageText = new DevExpress.XtraGrid.Columns.GridColumn();
            this.memoExMessageText = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.colFrequencyHours = new DevExpress.XtraGrid.Columns.GridColumn();
            this.intFrequencyHours = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemMain = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNoOfMessages = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNoOfTransmissions = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtbxMessageText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtbxWaitMinimum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intNoOfMessages.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMessages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMessages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoExFleet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoExPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intNoOfTransmissions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoExMessageText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intFrequencyHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNoOfMessages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNoOfTransmissions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.txtbxMessageText);
            this.layoutControl.Controls.Add(this.txtbxWaitMinimum);
            this.layoutControl.Controls.Add(this.intNoOfMessages);
            this.layoutControl.Controls.Add(this.gridMessages);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl1";
            this.layoutControl.OptionsPrint.AppearanceGroupCaption.BackColor = System.Drawing.Color.LightGray;
            this.layoutControl.OptionsPrint.AppearanceGroupCaption.Font = new System.Drawing.Font("Tahoma", 10.25F);
            this.layoutControl.OptionsPrint.AppearanceGroupCaption.Options.UseBackColor = true;
            this.layoutControl.OptionsPrint.AppearanceGroupCaption.Options.UseFont = true;
            this.layoutControl.OptionsPrint.AppearanceGroupCaption.Options.UseTextOptions = true;
            this.layoutControl.OptionsPrint.AppearanceGroupCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.layoutControl.OptionsPrint.AppearanceGroupCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.layoutControl.OptionsPrint.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControl.OptionsPrint.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.layoutControl.OptionsPrint.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new System.Drawing.Size(823, 394);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl1";
            // 
            // txtbxMessageText
            // 
            this.txtbxMessageText.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "MessageText", true));
            this.txtbxMessageText.Location = new System.Drawing.Point(2, 311);
            this.txtbxMessageText.Name = "txtbxMessageText";
            this.txtbxMessageText.Size = new System.Drawing.Size(819, 81);
            this.txtbxMessageText.StyleController = this.layoutControl;
            this.txtbxMessageText.TabIndex = 7;
            // 
            // txtbxWaitMinimum
            // 
            this.txtbxWaitMinimum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "WaitMinimum", true));
            this.txtbxWaitMinimum.Location = new System.Drawing.Point(277, 2);
            this.txtbxWaitMinimum.Name = "txtbxWaitMinimum";
            this.txtbxWaitMinimum.Size = new System.Drawing.Size(137, 20);
            this.txtbxWaitMinimum.StyleController = this.layoutControl;
            this.txtbxWaitMinimum.TabIndex = 6;
            // 
            // intNoOfMessages
            // 
            this.intNoOfMessages.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "MessageNumber", true));
            this.intNoOfMessages.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.intNoOfMessages.Location = new System.Drawing.Point(90, 2);
            this.intNoOfMessages.Name = "intNoOfMessages";
            this.intNoOfMessages.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.intNoOfMessages.Properties.IsFloatValue = false;
            this.intNoOfMessages.Properties.Mask.EditMask = "N00";
            this.intNoOfMessages.Properties.MaxValue = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.intNoOfMessages.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.intNoOfMessages.Size = new System.Drawing.Size(132, 20);
            this.intNoOfMessages.StyleController = this.layoutControl;
            this.intNoOfMessages.TabIndex = 5;
            // 
            // gridMessages
            // 
            this.gridMessages.DataSource = this.bindingSource;
            this.gridMessages.Location = new System.Drawing.Point(2, 26);
            this.gridMessages.MainView = this.viewMessages;
            this.gridMessages.Name = "grdcntrlMessages";
            this.gridMessages.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.memoEdit,
            this.memoExMessageText,
            this.memoExFleet,
            this.memoExPriority,
            this.intNoOfTransmissions,
            this.intFrequencyHours});
            this.gridMessages.Size = new System.Drawing.Size(819, 265);
            this.gridMessages.TabIndex = 4;
            this.gridMessages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewMessages});
            // 
            // viewMessages
            // 
            this.viewMessages.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDescription,
            this.colName,
            this.colFleet,
            this.colPriority,
            this.colNoOfTransmissions,
            this.colMessageText,
            this.colFrequencyHours});
            this.viewMessages.GridControl = this.gridMessages;
            this.viewMessages.Name = "gridViewMessages";
            this.viewMessages.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
            this.viewMessages.OptionsView.ShowGroupPanel = false;
            this.viewMessages.OptionsView.ShowIndicator = false;
            this.viewMessages.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridViewMessages_InitNewRow);
            this.viewMessages.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.viewMessages_ValidateRow);
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Name";
            this.colDescription.FieldName = "Name";
            this.colDescription.Name = "clmnDescription";
            this.colDescription.OptionsColumn.FixedWidth = true;
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 0;
            this.colDescription.Width = 200;
            // 
            // colName
            // 
            this.colName.Caption = "Content";
            this.colName.ColumnEdit = this.memoEdit;
            this.colName.FieldName = "Content";
            this.colName.Name = "clmnName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            this.colName.Width = 252;
            // 
            // memoEdit
            // 
            this.memoEdit.Name = "memoEdit";
            // 
            // colFleet
            // 
            this.colFleet.Caption = "Category";
            this.colFleet.ColumnEdit = this.memoExFleet;
            this.colFleet.FieldName = "Category";
            this.colFleet.Name = "clmnFleet";
            this.colFleet.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colFleet.OptionsFilter.AllowAutoFilter = false;
            this.colFleet.OptionsFilter.AllowFilter = false;
            this.colFleet.Visible = true;
            this.colFleet.VisibleIndex = 2;
            this.colFleet.Width = 63;
            // 
            // memoExFleet
            // 
            this.memoExFleet.AutoHeight = false;
            this.memoExFleet.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.memoExFleet.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.memoExFleet.DisplayMember = "Name";
            this.memoExFleet.Name = "memoExFleet";
            this.memoExFleet.ShowFooter = false;
            this.memoExFleet.ShowHeader = false;
            this.memoExFleet.ShowLines = false;
            this.memoExFleet.ValueMember = "ID";
            // 
            // colPriority
            // 
            this.colPriority.Caption = "Priority";
            this.colPriority.ColumnEdit = this.memoExPriority;
            this.colPriority.FieldName = "Priority";
            this.colPriority.Name = "clmnPriority";
            this.colPriority.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colPriority.OptionsFilter.AllowAutoFilter = false;
            this.colPriority.OptionsFilter.AllowFilter = false;
            this.colPriority.Visible = true;
            this.colPriority.VisibleIndex = 3;
            this.colPriority.Width = 63;
            // 
            // memoExPriority
            // 
            this.memoExPriority.AutoHeight = false;
            this.memoExPriority.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.memoExPriority.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.memoExPriority.DisplayMember = "Name";
            this.memoExPriority.Name = "memoExPriority";
            this.memoExPriority.ShowFooter = false;
            this.memoExPriority.ShowHeader = false;
            this.memoExPriority.ShowLines = false;
            this.memoExPriority.ValueMember = "ID";
            // 
            // colNoOfTransmissions
            // 
            this.colNoOfTransmissions.Caption = "NO OF TRANSMISSIONS";
            this.colNoOfTransmissions.ColumnEdit = this.intNoOfTransmissions;
            this.colNoOfTransmissions.FieldName = "AlertCode";
            this.colNoOfTransmissions.Name = "clmnNoOfTransmissions";
            this.colNoOfTransmissions.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colNoOfTransmissions.OptionsColumn.FixedWidth = true;
            this.colNoOfTransmissions.OptionsFilter.AllowAutoFilter = false;
            this.colNoOfTransmissions.OptionsFilter.AllowFilter = false;
            this.colNoOfTransmissions.Visible = true;
            this.colNoOfTransmissions.VisibleIndex = 4;
            this.colNoOfTransmissions.Width = 60;
            // 
            // intNoOfTransmissions
            // 
            this.intNoOfTransmissions.AutoHeight = false;
            this.intNoOfTransmissions.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.intNoOfTransmissions.IsFloatValue = false;
            this.intNoOfTransmissions.Mask.EditMask = "N00";
            this.intNoOfTransmissions.MaxValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.intNoOfTransmissions.Name = "intNoOfTransmissions";
            // 
            // colMessageText
            // 
            this.colMessageText.Caption = "TARGET BAY";
            this.colMessageText.ColumnEdit = this.memoExMessageText;
            this.colMessageText.FieldName = "Annotation";
            this.colMessageText.Name = "clmnMessageText";
            this.colMessageText.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colMessageText.OptionsFilter.AllowAutoFilter = false;
            this.colMessageText.OptionsFilter.AllowFilter = false;
            this.colMessageText.ToolTip = "Target Skywave  bay number. If blank the default target bay will be loaded";
            this.colMessageText.Visible = true;
            this.colMessageText.VisibleIndex = 6;
            this.colMessageText.Width = 115;
            // 
            // memoExMessageText
            // 
            this.memoExMessageText.AutoHeight = false;
            this.memoExMessageText.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.memoExMessageText.Name = "memoExMessageText";
            // 
            // colFrequencyHours
            // 
            this.colFrequencyHours.Caption = "Frequency";
            this.colFrequencyHours.ColumnEdit = this.intFrequencyHours;
            this.colFrequencyHours.FieldName = "Frequency";
            this.colFrequencyHours.Name = "clmnFrequencyHours";
            this.colFrequencyHours.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colFrequencyHours.OptionsFilter.AllowAutoFilter = false;
            this.colFrequencyHours.OptionsFilter.AllowFilter = false;
            this.colFrequencyHours.Visible = true;
            this.colFrequencyHours.VisibleIndex = 5;
            this.colFrequencyHours.Width = 55;
            // 
            // intFrequencyHours
            // 
            this.intFrequencyHours.AutoHeight = false;
            this.intFrequencyHours.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.intFrequencyHours.IsFloatValue = false;
            this.intFrequencyHours.Mask.EditMask = "N00";
            this.intFrequencyHours.MaxValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.intFrequencyHours.Name = "intFrequencyHours";
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemMain,
            this.layoutControlItemNoOfMessages,
            this.layoutControlItem1,
            this.emptySpaceItem1,
            this.layoutControlItemNoOfTransmissions});
            this.layoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup.Name = "Dashboard";
            this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup.Size = new System.Drawing.Size(823, 394);
            this.layoutControlGroup.TextVisible = false;
            // 
            // layoutControlItemMain
            // 
            this.layoutControlItemMain.Control = this.gridMessages;
            this.layoutControlItemMain.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemMain.Name = "emptySpaceItem2";
            this.layoutControlItemMain.Size = new System.Drawing.Size(823, 269);
            this.layoutControlItemMain.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemMain.TextVisible = false;
            // 
            // layoutControlItemNoOfMessages
            // 
            this.layoutControlItemNoOfMessages.Control = this.intNoOfMessages;
            this.layoutControlItemNoOfMessages.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemNoOfMessages.MaxSize = new System.Drawing.Size(224, 24);
            this.layoutControlItemNoOfMessages.MinSize = new System.Drawing.Size(224, 24);
            this.layoutControlItemNoOfMessages.Name = "layoutControlItem6";
            this.layoutControlItemNoOfMessages.Size = new System.Drawing.Size(224, 24);
            this.layoutControlItemNoOfMessages.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemNoOfMessages.Text = "NO MESSAGES";
            this.layoutControlItemNoOfMessages.TextSize = new System.Drawing.Size(85, 13);
            // 
            // layoutControlItemNoOfTransmissions
            // 
            this.layoutControlItemNoOfTransmissions.Control = this.txtbxMessageText;
            this.layoutControlItemNoOfTransmissions.Location = new System.Drawing.Point(0, 293);
            this.layoutControlItemNoOfTransmissions.MaxSize = new System.Drawing.Size(0, 101);
            this.layoutControlItemNoOfTransmissions.MinSize = new System.Drawing.Size(89, 101);
            this.layoutControlItemNoOfTransmissions.Name = "layoutControlItem9";
            this.layoutControlItemNoOfTransmissions.Size = new System.Drawing.Size(823, 101);
            this.layoutControlItemNoOfTransmissions.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemNoOfTransmissions.Text = "MessageText";
            this.layoutControlItemNoOfTransmissions.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemNoOfTransmissions.TextSize = new System.Drawing.Size(85, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(416, 0);
            this.emptySpaceItem1.Name = "layoutControlItemEmpty";
            this.emptySpaceItem1.Size = new System.Drawing.Size(407, 24);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.txtbxWaitMinimum;
            this.layoutControlItem1.Location = new System.Drawing.Point(224, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(192, 24);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(192, 24);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(192, 24);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "WAIT MINIMUM";
            this.layoutControlItem1.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(46, 13);
            this.layoutControlItem1.TextToControlDistance = 5;
            // 
            // GrpComSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "GrpComSheet";
            this.Size = new System.Drawing.Size(823, 394);
            this.Text = "GRP COM";
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ctrlGrpCom_SetControlSettings);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ctrlGrpCom_GetControlSettings);
            this.Load += new System.EventHandler(this.GrpComSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtbxMessageText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtbxWaitMinimum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intNoOfMessages.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMessages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMessages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoExFleet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoExPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intNoOfTransmissions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoExMessageText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intFrequencyHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNoOfMessages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNoOfTransmissions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);

		}		

		[GarraTix.Translatable]
		public string str_Required = "Skywave message name and text cannot be blank";

		[GarraTix.Translatable]
		public GarraTix.LookUpEditItem[] Categories = new GarraTix.LookUpEditItem[] {
			new GarraTix.LookUpEditItem(0,"R-MOTYPE-EX"),
			new GarraTix.LookUpEditItem(1,"R-MOTYPE-MID"),
			new GarraTix.LookUpEditItem(2,"R-MOTYPE-VLCC"),
			new GarraTix.LookUpEditItem(3,"R-MOTYPE-ALL"),
		};

		[GarraTix.Translatable]
		public GarraTix.LookUpEditItem[] Priorities = new GarraTix.LookUpEditItem[] {
			new GarraTix.LookUpEditItem(1,"R-PRIORITY-EVENT"),
			new GarraTix.LookUpEditItem(2,"R-PRIORITY-URGENT"),
			new GarraTix.LookUpEditItem(3,"R-PRIORITY-ROUTINE"),
		};

		private DevExpress.XtraLayout.LayoutControl layoutControl;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.TextEdit txtbxWaitMinimum;
		private DevExpress.XtraEditors.SpinEdit intNoOfMessages;
		private DevExpress.XtraGrid.GridControl gridMessages;
		private DevExpress.XtraGrid.Views.Grid.GridView viewMessages;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNoOfMessages;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMain;
		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit memoEdit;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private System.Windows.Forms.BindingSource bindingSource;
		private DevExpress.XtraEditors.MemoEdit txtbxMessageText;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNoOfTransmissions;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit memoExMessageText;
		private DevExpress.XtraGrid.Columns.GridColumn colFleet;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit memoExFleet;
		private DevExpress.XtraGrid.Columns.GridColumn colPriority;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit memoExPriority;
		private DevExpress.XtraGrid.Columns.GridColumn colNoOfTransmissions;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit intNoOfTransmissions;
		private DevExpress.XtraGrid.Columns.GridColumn colMessageText;
		private DevExpress.XtraGrid.Columns.GridColumn colFrequencyHours;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit intFrequencyHours;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
	}
}
