namespace ZennoDor.Modules.DataViewer
{
	partial class DataViewerModComOptSheet
	{
		/// <summary> 
		/// Требуется переменная конструктора.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		#region Код, автоматически созданный конструктором компонентов

		/// <summary> 
		/// Обязательный метод для поддержки конструктора - не изменяйте 
		/// содержимое данного метода при помощи редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.GridControlColor = new DevExpress.XtraGrid.GridControl();
			this.GridViewColor = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.GridColumnGroup = new DevExpress.XtraGrid.Columns.GridColumn();
			this.GridColumnEvent = new DevExpress.XtraGrid.Columns.GridColumn();
			this.GridColumnColor = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemColorEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
			this.TLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this.TextEditInfoPointColor = new DevExpress.XtraEditors.TextEdit();
			this.LabelControlInfoPointColorCaption = new DevExpress.XtraEditors.LabelControl();
			this.CheckEditEmulator = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GridControlColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GridViewColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).BeginInit();
			this.TLayoutPanelMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TextEditInfoPointColor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CheckEditEmulator.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// GridControlColor
			// 
			this.GridControlColor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridControlColor.Location = new System.Drawing.Point(0, 0);
			this.GridControlColor.MainView = this.GridViewColor;
			this.GridControlColor.Name = "GridControlColor";
			this.GridControlColor.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorEdit1});
			this.GridControlColor.Size = new System.Drawing.Size(360, 152);
			this.GridControlColor.TabIndex = 0;
			this.GridControlColor.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewColor});
			// 
			// GridViewColor
			// 
			this.GridViewColor.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.GridColumnGroup,
            this.GridColumnEvent,
            this.GridColumnColor});
			this.GridViewColor.DrawFocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.GridViewColor.GridControl = this.GridControlColor;
			this.GridViewColor.FixedLineWidth = 1;
			this.GridViewColor.Name = "GridViewColor";
			this.GridViewColor.OptionsBehavior.AllowIncrementalSearch = true;
			this.GridViewColor.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
			this.GridViewColor.OptionsBehavior.FocusLeaveOnTab = true;
			this.GridViewColor.OptionsCustomization.AllowColumnMoving = false;
			this.GridViewColor.OptionsCustomization.AllowFilter = false;
			this.GridViewColor.OptionsCustomization.AllowGroup = false;
			this.GridViewColor.OptionsCustomization.AllowQuickHideColumns = false;
			this.GridViewColor.OptionsCustomization.AllowSort = false;
			this.GridViewColor.OptionsMenu.EnableColumnMenu = false;
			this.GridViewColor.OptionsMenu.EnableFooterMenu = false;
			this.GridViewColor.OptionsMenu.EnableGroupPanelMenu = false;
			this.GridViewColor.OptionsMenu.ShowAutoFilterRowItem = false;
			this.GridViewColor.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.GridViewColor.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.GridViewColor.OptionsNavigation.AutoMoveRowFocus = false;
			this.GridViewColor.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.GridViewColor.OptionsSelection.InvertSelection = true;
			this.GridViewColor.OptionsView.ShowGroupPanel = false;
			this.GridViewColor.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.GridViewColor.OptionsView.ShowIndicator = false;
			this.GridViewColor.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.GridViewColor.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.GridColumnGroup, DevExpress.Data.ColumnSortOrder.Ascending)});
			// 
			// GridColumnGroup
			// 
			this.GridColumnGroup.FieldName = "Group";
			this.GridColumnGroup.Name = "GridColumnGroup";
			this.GridColumnGroup.OptionsColumn.AllowEdit = false;
			this.GridColumnGroup.OptionsColumn.AllowMove = false;
			this.GridColumnGroup.Visible = true;
			this.GridColumnGroup.VisibleIndex = 0;
			// 
			// GridColumnEvent
			// 
			this.GridColumnEvent.AppearanceHeader.Options.UseTextOptions = true;
			this.GridColumnEvent.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.GridColumnEvent.Caption = "Событие";
			this.GridColumnEvent.FieldName = "Description";
			this.GridColumnEvent.Name = "GridColumnEvent";
			this.GridColumnEvent.OptionsColumn.AllowEdit = false;
			this.GridColumnEvent.OptionsColumn.AllowMove = false;
			this.GridColumnEvent.Visible = true;
			this.GridColumnEvent.VisibleIndex = 0;
			this.GridColumnEvent.Width = 278;
			// 
			// GridColumnColor
			// 
			this.GridColumnColor.AppearanceHeader.Options.UseTextOptions = true;
			this.GridColumnColor.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.GridColumnColor.Caption = "Цвет";
			this.GridColumnColor.ColumnEdit = this.repositoryItemColorEdit1;
			this.GridColumnColor.FieldName = "Color";
			this.GridColumnColor.Name = "GridColumnColor";
			this.GridColumnColor.OptionsColumn.AllowMove = false;
			this.GridColumnColor.OptionsColumn.FixedWidth = true;
			this.GridColumnColor.Visible = true;
			this.GridColumnColor.VisibleIndex = 1;
			this.GridColumnColor.Width = 120;
			// 
			// repositoryItemColorEdit1
			// 
			this.repositoryItemColorEdit1.AutoHeight = false;
			this.repositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemColorEdit1.Name = "repositoryItemColorEdit1";
			this.repositoryItemColorEdit1.StoreColorAsInteger = true;
			// 
			// TLayoutPanelMain
			// 
			this.TLayoutPanelMain.ColumnCount = 2;
			this.TLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.TLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
			this.TLayoutPanelMain.Controls.Add(this.TextEditInfoPointColor, 1, 0);
			this.TLayoutPanelMain.Controls.Add(this.LabelControlInfoPointColorCaption, 0, 0);
			this.TLayoutPanelMain.Controls.Add(this.CheckEditEmulator, 0, 1);
			this.TLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.TLayoutPanelMain.Location = new System.Drawing.Point(0, 152);
			this.TLayoutPanelMain.Name = "TLayoutPanelMain";
			this.TLayoutPanelMain.RowCount = 2;
			this.TLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.TLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.TLayoutPanelMain.Size = new System.Drawing.Size(360, 48);
			this.TLayoutPanelMain.TabIndex = 1;
			// 
			// TextEditInfoPointColor
			// 
			this.TextEditInfoPointColor.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "InfoPointColor", true));
			this.TextEditInfoPointColor.Dock = System.Windows.Forms.DockStyle.Top;
			this.TextEditInfoPointColor.Location = new System.Drawing.Point(220, 4);
			this.TextEditInfoPointColor.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.TextEditInfoPointColor.Name = "TextEditInfoPointColor";
			this.TextEditInfoPointColor.Size = new System.Drawing.Size(140, 20);
			this.TextEditInfoPointColor.TabIndex = 1;
			// 
			// LabelControlInfoPointColorCaption
			// 
			this.LabelControlInfoPointColorCaption.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.LabelControlInfoPointColorCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.LabelControlInfoPointColorCaption.Location = new System.Drawing.Point(0, 4);
			this.LabelControlInfoPointColorCaption.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.LabelControlInfoPointColorCaption.Name = "LabelControlInfoPointColorCaption";
			this.LabelControlInfoPointColorCaption.Size = new System.Drawing.Size(220, 20);
			this.LabelControlInfoPointColorCaption.TabIndex = 0;
			this.LabelControlInfoPointColorCaption.Text = "Цвет точки для отображения информации:";
			// 
			// CheckEditEmulator
			// 
			this.TLayoutPanelMain.SetColumnSpan(this.CheckEditEmulator, 2);
			this.CheckEditEmulator.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "Emulator", true));
			this.CheckEditEmulator.Dock = System.Windows.Forms.DockStyle.Top;
			this.CheckEditEmulator.Location = new System.Drawing.Point(0, 28);
			this.CheckEditEmulator.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.CheckEditEmulator.Name = "CheckEditEmulator";
			this.CheckEditEmulator.Properties.Caption = "Работа в эмуляторе";
			this.CheckEditEmulator.Size = new System.Drawing.Size(360, 19);
			this.CheckEditEmulator.TabIndex = 2;
			// 
			// DataViewerModComOptSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.GridControlColor);
			this.Controls.Add(this.TLayoutPanelMain);
			this.Name = "DataViewerModComOptSheet";
			this.Size = new System.Drawing.Size(360, 200);
			this.Text = "Настройка цветов";
			this.Load += new System.EventHandler(this.DataViewerModComOptSheet_Load);
			this.OnSettingsLoad += new GarraTix.ControlSettingsEventHandler(this.DataViewerModComOptSheet_OnSettingsLoad);
			this.OnSettingsSave += new GarraTix.ControlSettingsEventHandler(this.DataViewerModComOptSheet_OnSettingsSave);
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridControlColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridViewColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).EndInit();
			this.TLayoutPanelMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.TextEditInfoPointColor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CheckEditEmulator.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraGrid.GridControl GridControlColor;
		private DevExpress.XtraGrid.Views.Grid.GridView GridViewColor;
		private DevExpress.XtraGrid.Columns.GridColumn GridColumnGroup;
		private DevExpress.XtraGrid.Columns.GridColumn GridColumnEvent;
		private DevExpress.XtraGrid.Columns.GridColumn GridColumnColor;
		private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit1;
		private System.Windows.Forms.TableLayoutPanel TLayoutPanelMain;
		private DevExpress.XtraEditors.TextEdit TextEditInfoPointColor;
		private DevExpress.XtraEditors.LabelControl LabelControlInfoPointColorCaption;
		private DevExpress.XtraEditors.CheckEdit CheckEditEmulator;
	}
}
