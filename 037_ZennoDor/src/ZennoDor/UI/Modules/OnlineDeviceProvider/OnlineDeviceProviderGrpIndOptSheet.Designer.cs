using DevExpress.XtraGrid.Columns;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
	partial class OnlineDeviceProviderGrpIndOptSheet
	{
		/// <summary> 
		/// Обязательная переменная конструктора.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Код, автоматически созданный конструктором компонентов

		/// <summary> 
		/// Освободить все используемые ресурсы.
		/// </summary>
		/// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Требуемый метод для поддержки конструктора — не изменяйте 
		/// содержимое этого метода с помощью редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridControl = new DevExpress.XtraGrid.GridControl();
			this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.groupColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemButtonEdit_Host = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.auth = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEdit_Auth = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.cb_itemAvailable = new DevExpress.XtraEditors.CheckEdit();
			this.cb_sealAvailable = new DevExpress.XtraEditors.CheckEdit();
			this.tbDataFolder = new DevExpress.XtraEditors.ButtonEdit();
			this.cb_localAvailable = new DevExpress.XtraEditors.CheckEdit();
			this.chb_allSource = new DevExpress.XtraEditors.CheckEdit();
			this.folderBrowserDlg = new System.Windows.Forms.FolderBrowserDialog();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit_Host)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_Auth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_itemAvailable.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbDataFolder.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_sealAvailable.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_localAvailable.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chb_allSource.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// gridView
			// 
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.groupColumn,
            this.gridColumn1,
            this.auth,
            this.gridColumn3});
			this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.gridView.GridControl = this.gridControl;
			this.gridView.Name = "gridView";
			this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridView.OptionsBehavior.FocusLeaveOnTab = true;
			this.gridView.OptionsCustomization.AllowColumnMoving = false;
			this.gridView.OptionsCustomization.AllowFilter = false;
			this.gridView.OptionsCustomization.AllowGroup = false;
			this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.gridView.OptionsCustomization.AllowSort = false;
			this.gridView.OptionsMenu.EnableColumnMenu = false;
			this.gridView.OptionsMenu.EnableFooterMenu = false;
			this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridView.OptionsMenu.ShowAutoFilterRowItem = false;
			this.gridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.gridView.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.gridView.OptionsNavigation.UseTabKey = false;
			this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView.OptionsSelection.MultiSelect = true;
			this.gridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			this.gridView.OptionsView.ShowGroupPanel = false;
			this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gridView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridView_InitNewRow);
			this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView_KeyDown);
			this.gridView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridView_KeyPress);
			this.gridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridView_ValidatingEditor);
			// 
			// gridControl
			// 
			this.gridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gridControl.DataSource = this.bindingSource;
			this.gridControl.EditorKeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridView_KeyPress);
			this.gridControl.Location = new System.Drawing.Point(2, 43);
			this.gridControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.gridControl.MainView = this.gridView;
			this.gridControl.Name = "gridControl";
			this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit_Host,
            this.repositoryItemLookUpEdit_Auth,
            this.repositoryItemCheckEdit1});
			this.gridControl.Size = new System.Drawing.Size(638, 379);
			this.gridControl.TabIndex = 2;
			this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
			// 
			// groupColumn
			// 
			this.groupColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.groupColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.groupColumn.Caption = "Host";
			this.groupColumn.ColumnEdit = this.repositoryItemButtonEdit_Host;
			this.groupColumn.FieldName = "hostName";
			this.groupColumn.Name = "groupColumn";
			this.groupColumn.OptionsColumn.AllowSize = false;
			this.groupColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
			this.groupColumn.Visible = true;
			this.groupColumn.VisibleIndex = 0;
			this.groupColumn.Width = 311;
			// 
			// repositoryItemButtonEdit_Host
			// 
			this.repositoryItemButtonEdit_Host.AutoHeight = false;
			this.repositoryItemButtonEdit_Host.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right)});
			this.repositoryItemButtonEdit_Host.Name = "repositoryItemButtonEdit_Host";
			this.repositoryItemButtonEdit_Host.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit_Host_ButtonPressed);
			// 
			// gridColumn1
			// 
			this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn1.Caption = "Port";
			this.gridColumn1.FieldName = "port";
			this.gridColumn1.Name = "gridColumn1";
			this.gridColumn1.OptionsColumn.AllowSize = false;
			this.gridColumn1.OptionsColumn.FixedWidth = true;
			this.gridColumn1.Visible = true;
			this.gridColumn1.VisibleIndex = 1;
			this.gridColumn1.Width = 72;
			// 
			// auth
			// 
			this.auth.Caption = "Authentication";
			this.auth.ColumnEdit = this.repositoryItemLookUpEdit_Auth;
			this.auth.FieldName = "authentication";
			this.auth.Name = "auth";
			this.auth.OptionsColumn.FixedWidth = true;
			this.auth.Visible = true;
			this.auth.VisibleIndex = 2;
			this.auth.Width = 162;
			// 
			// repositoryItemLookUpEdit_Auth
			// 
			this.repositoryItemLookUpEdit_Auth.AutoHeight = false;
			this.repositoryItemLookUpEdit_Auth.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit_Auth.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
			this.repositoryItemLookUpEdit_Auth.DisplayMember = "Name";
			this.repositoryItemLookUpEdit_Auth.Name = "repositoryItemLookUpEdit_Auth";
			this.repositoryItemLookUpEdit_Auth.NullText = "";
			this.repositoryItemLookUpEdit_Auth.PopupSizeable = false;
			this.repositoryItemLookUpEdit_Auth.PopupWidth = 65;
			this.repositoryItemLookUpEdit_Auth.ShowFooter = false;
			this.repositoryItemLookUpEdit_Auth.ShowHeader = false;
			this.repositoryItemLookUpEdit_Auth.ShowLines = false;
			this.repositoryItemLookUpEdit_Auth.ValueMember = "ID";
			// 
			// gridColumn3
			// 
			this.gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn3.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.gridColumn3.Caption = "Secure";
			this.gridColumn3.ColumnEdit = this.repositoryItemCheckEdit1;
			this.gridColumn3.FieldName = "secure";
			this.gridColumn3.Name = "gridColumn3";
			this.gridColumn3.OptionsColumn.FixedWidth = true;
			this.gridColumn3.Visible = true;
			this.gridColumn3.VisibleIndex = 3;
			// 
			// repositoryItemCheckEdit1
			// 
			this.repositoryItemCheckEdit1.AutoHeight = false;
			this.repositoryItemCheckEdit1.Caption = "";
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			// 
			// cb_itemAvailable
			// 
			this.cb_itemAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cb_itemAvailable.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bs, "itemAvailable", true));
			this.cb_itemAvailable.Enabled = false;
			this.cb_itemAvailable.Location = new System.Drawing.Point(0, 477);
			this.cb_itemAvailable.Margin = new System.Windows.Forms.Padding(0);
			this.cb_itemAvailable.Name = "cb_itemAvailable";
			this.cb_itemAvailable.Properties.Caption = "Get into currently selected channel from configuration";
			this.cb_itemAvailable.Size = new System.Drawing.Size(640, 20);
			this.cb_itemAvailable.TabIndex = 5;
			// 
			// cb_sealAvailable
			// 
			this.cb_sealAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cb_sealAvailable.Location = new System.Drawing.Point(0, 430);
			this.cb_sealAvailable.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.cb_sealAvailable.Name = "cb_sealAvailable";
			this.cb_sealAvailable.Properties.Caption = "Get into remote access to data";
			this.cb_sealAvailable.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.cb_sealAvailable.Properties.RadioGroupIndex = 0;
			this.cb_sealAvailable.Size = new System.Drawing.Size(640, 20);
			this.cb_sealAvailable.TabIndex = 3;
			this.cb_sealAvailable.TabStop = false;
			this.cb_sealAvailable.CheckedChanged += new System.EventHandler(this.buttonRadio_CheckedChanged);
			// 
			// tbDataFolder
			// 
			this.tbDataFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tbDataFolder.Location = new System.Drawing.Point(2, 451);
			this.tbDataFolder.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.tbDataFolder.Name = "tbDataFolder";
			this.tbDataFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.tbDataFolder.Size = new System.Drawing.Size(638, 20);
			this.tbDataFolder.TabIndex = 4;
			this.tbDataFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tbDataFolder_ButtonClick);
			// 
			// cb_localAvailable
			// 
			this.cb_localAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cb_localAvailable.Location = new System.Drawing.Point(0, 22);
			this.cb_localAvailable.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.cb_localAvailable.Name = "cb_localAvailable";
			this.cb_localAvailable.Properties.Caption = "Get into configuration from local file";
			this.cb_localAvailable.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.cb_localAvailable.Properties.RadioGroupIndex = 0;
			this.cb_localAvailable.Size = new System.Drawing.Size(640, 20);
			this.cb_localAvailable.TabIndex = 1;
			this.cb_localAvailable.TabStop = false;
			this.cb_localAvailable.CheckedChanged += new System.EventHandler(this.buttonRadio_CheckedChanged);
			// 
			// chb_allSource
			// 
			this.chb_allSource.Location = new System.Drawing.Point(0, 0);
			this.chb_allSource.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.chb_allSource.Name = "chb_allSource";
			this.chb_allSource.Properties.Caption = "Get into all data sources";
			this.chb_allSource.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.chb_allSource.Properties.RadioGroupIndex = 0;
			this.chb_allSource.Size = new System.Drawing.Size(640, 20);
			this.chb_allSource.TabIndex = 0;
			this.chb_allSource.TabStop = false;
			this.chb_allSource.CheckedChanged += new System.EventHandler(this.buttonRadio_CheckedChanged);
			// 
			// OnlineDeviceProviderGrpIndOptSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.cb_localAvailable);
			this.Controls.Add(this.cb_sealAvailable);
			this.Controls.Add(this.tbDataFolder);
			this.Controls.Add(this.cb_itemAvailable);
			this.Controls.Add(this.chb_allSource);
			this.Controls.Add(this.gridControl);
			this.Name = "OnlineDeviceProviderGrpIndOptSheet";
			this.SettingsGroupIndex = 1;
			this.Size = new System.Drawing.Size(642, 498);
			this.Text = "Name";
			this.SetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.OnlineDeviceProviderGrpIndOptSheet_SetControlSettings);
			this.GetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.OnlineDeviceProviderGrpIndOptSheet_GetControlSettings);
			this.Load += new System.EventHandler(this.OnlineDeviceProviderGridControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit_Host)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_Auth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_itemAvailable.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbDataFolder.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_sealAvailable.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_localAvailable.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chb_allSource.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
		private DevExpress.XtraGrid.Views.Grid.GridView gridView;
		private DevExpress.XtraGrid.GridControl gridControl;
		private GridColumn groupColumn;
		private DevExpress.XtraEditors.CheckEdit chb_allSource;
		private DevExpress.XtraEditors.CheckEdit cb_itemAvailable;
		private DevExpress.XtraEditors.CheckEdit cb_sealAvailable;
		private DevExpress.XtraEditors.ButtonEdit tbDataFolder;
		private System.Windows.Forms.BindingSource bindingSource;
		private DevExpress.XtraEditors.CheckEdit cb_localAvailable;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDlg;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit_Host;
		private GridColumn gridColumn1;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_Auth;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private GridColumn auth;
		private GridColumn gridColumn3;
	}
}
