/*
 * Shows and edits display options as a form: a grid of colour rows and, below it, a font-size box,
 * a value-type drop-down and two check boxes bound through bs. The grid groups rows by their
 * Caption and sorts them by it, and only the Color cell can be edited. On Load the drop-down and
 * the grid get their data sources. GetControlSettings fills the rows' colours from a
 * ModComSettings object, and SetControlSettings writes them back. Both methods pair each row with
 * the colour slot at the same array position.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ZennoDor.UI.Classes;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.StagesViewer;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;

namespace ZennoDor.UI.Modules.StagesViewer
{
	public class StagesViewerModComOptSheet : ModuleControl
	{
		#region Fields
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraGrid.GridControl componentGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView;
		private DevExpress.XtraGrid.Columns.GridColumn item;
		private DevExpress.XtraGrid.Columns.GridColumn colorType;
		private DevExpress.XtraGrid.Columns.GridColumn color;
		private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit colorRepositoryItem;
		private System.Windows.Forms.TableLayoutPanel tableLayout;
		private DevExpress.XtraEditors.TextEdit addFontSizeTextEdit;
		private DevExpress.XtraEditors.LabelControl addFontSizeLabel;
		private DevExpress.XtraEditors.CheckEdit bigFontCheckEdit;
		private DevExpress.XtraEditors.LookUpEdit addColorPrmTypeLookUpEdit;
		private DevExpress.XtraEditors.CheckEdit saveVisibilityCheckEdit;
		#endregion Fields
		#region Constructors
		public StagesViewerModComOptSheet()
		{
			// This call is required by the Windows.Forms Designer.
			//
			InitializeComponent();
		}

		#endregion Constructors
		#region Other

		protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.componentGrid = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.item = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.color = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colorRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.tableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.saveVisibilityCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.bigFontCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.addColorPrmTypeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.addFontSizeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.addFontSizeLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.componentGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorRepositoryItem)).BeginInit();
            this.tableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.saveVisibilityCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bigFontCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addColorPrmTypeLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addFontSizeTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // componentGrid
            // 
            this.componentGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.componentGrid.Location = new System.Drawing.Point(0, 0);
            this.componentGrid.MainView = this.gridView;
            this.componentGrid.Name = "componentGrid";
            this.componentGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.colorRepositoryItem});
            this.componentGrid.Size = new System.Drawing.Size(400, 128);
            this.componentGrid.TabIndex = 0;
            this.componentGrid.ViewCollection.AddRange(new BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.item,
            this.colorType,
            this.color});
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView.GridControl = this.componentGrid;
            this.gridView.GroupCount = 1;
            this.gridView.GroupFormat = "{1}";
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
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
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.item, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // item
            // 
            this.item.FieldName = "Caption";
            this.item.Name = "item";
            this.item.OptionsColumn.AllowEdit = false;
            this.item.OptionsColumn.AllowSize = false;
            this.item.Visible = true;
            this.item.VisibleIndex = 0;
            // 
            // colorType
            // 
            this.colorType.AppearanceHeader.Options.UseTextOptions = true;
            this.colorType.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colorType.Caption = "AddValueType";
            this.colorType.FieldName = "AddValueType";
            this.colorType.Name = "colorType";
            this.colorType.OptionsColumn.AllowEdit = false;
            this.colorType.OptionsColumn.AllowSize = false;
            this.colorType.Visible = true;
            this.colorType.VisibleIndex = 0;
            this.colorType.Width = 278;
            // 
            // color
            // 
            this.color.AppearanceHeader.Options.UseTextOptions = true;
            this.color.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.color.Caption = "Color";
            this.color.ColumnEdit = this.colorRepositoryItem;
            this.color.FieldName = "Color";
            this.color.Name = "color";
            this.color.OptionsColumn.AllowSize = false;
            this.color.OptionsColumn.FixedWidth = true;
            this.color.Visible = true;
            this.color.VisibleIndex = 1;
            this.color.Width = 120;
            // 
            // colorRepositoryItem
            // 
            this.colorRepositoryItem.AutoHeight = false;
            this.colorRepositoryItem.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorRepositoryItem.Name = "colorRepositoryItem";
            this.colorRepositoryItem.ShowSystemColors = false;
            this.colorRepositoryItem.StoreColorAsInteger = true;
            // 
            // tableLayout
            // 
            this.tableLayout.ColumnCount = 3;
            this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tableLayout.Controls.Add(this.saveVisibilityCheckEdit, 0, 2);
            this.tableLayout.Controls.Add(this.bigFontCheckEdit, 0, 1);
            this.tableLayout.Controls.Add(this.addColorPrmTypeLookUpEdit, 2, 0);
            this.tableLayout.Controls.Add(this.addFontSizeTextEdit, 1, 0);
            this.tableLayout.Controls.Add(this.addFontSizeLabel, 0, 0);
            this.tableLayout.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayout.Location = new System.Drawing.Point(0, 128);
            this.tableLayout.Name = "tableLayout";
            this.tableLayout.RowCount = 3;
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout.Size = new System.Drawing.Size(400, 72);
            this.tableLayout.TabIndex = 1;
            // 
            // saveVisibilityCheckEdit
            // 
            this.saveVisibilityCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SaveVisibilitySettings", true));
            this.saveVisibilityCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.saveVisibilityCheckEdit.Location = new System.Drawing.Point(0, 52);
            this.saveVisibilityCheckEdit.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.saveVisibilityCheckEdit.Name = "saveVisibilityCheckEdit";
            this.saveVisibilityCheckEdit.Properties.Caption = Langs.Lang(42465);
            this.tableLayout.SetColumnSpan(this.saveVisibilityCheckEdit, 3);
            this.saveVisibilityCheckEdit.Size = new System.Drawing.Size(400, 20);
            this.saveVisibilityCheckEdit.TabIndex = 4;
            // 
            // bigFontCheckEdit
            // 
            this.bigFontCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "BigFont", true));
            this.bigFontCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.bigFontCheckEdit.Location = new System.Drawing.Point(0, 28);
            this.bigFontCheckEdit.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.bigFontCheckEdit.Name = "bigFontCheckEdit";
            this.bigFontCheckEdit.Properties.Caption = Langs.Lang(35152);
            this.tableLayout.SetColumnSpan(this.bigFontCheckEdit, 3);
            this.bigFontCheckEdit.Size = new System.Drawing.Size(400, 20);
            this.bigFontCheckEdit.TabIndex = 3;
            // 
            // addColorPrmTypeLookUpEdit
            // 
            this.addColorPrmTypeLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "AddValueType", true));
            this.addColorPrmTypeLookUpEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.addColorPrmTypeLookUpEdit.Location = new System.Drawing.Point(328, 4);
            this.addColorPrmTypeLookUpEdit.Margin = new System.Windows.Forms.Padding(4, 4, 0, 0);
            this.addColorPrmTypeLookUpEdit.Name = "addColorPrmTypeLookUpEdit";
            this.addColorPrmTypeLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayString", "DisplayString2")});
            this.addColorPrmTypeLookUpEdit.Properties.DisplayMember = "DisplayString";
            this.addColorPrmTypeLookUpEdit.Properties.NullText = "";
            this.addColorPrmTypeLookUpEdit.Properties.ShowFooter = false;
            this.addColorPrmTypeLookUpEdit.Properties.ShowHeader = false;
            this.addColorPrmTypeLookUpEdit.Properties.ValueMember = "Data";
            this.addColorPrmTypeLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.addColorPrmTypeLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.addColorPrmTypeLookUpEdit.Size = new System.Drawing.Size(72, 20);
            this.addColorPrmTypeLookUpEdit.TabIndex = 2;
            // 
            // addFontSizeTextEdit
            // 
            this.addFontSizeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "FontSizeForAdd", true));
            this.addFontSizeTextEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.addFontSizeTextEdit.Location = new System.Drawing.Point(184, 4);
            this.addFontSizeTextEdit.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.addFontSizeTextEdit.Name = "addFontSizeTextEdit";
            this.addFontSizeTextEdit.Size = new System.Drawing.Size(140, 20);
            this.addFontSizeTextEdit.TabIndex = 1;
            // 
            // addFontSizeLabel
            // 
            this.addFontSizeLabel.AutoSizeMode = LabelAutoSizeMode.None;
            this.addFontSizeLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.addFontSizeLabel.Location = new System.Drawing.Point(0, 4);
            this.addFontSizeLabel.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.addFontSizeLabel.Name = "addFontSizeLabel";
            this.addFontSizeLabel.Size = new System.Drawing.Size(184, 20);
            this.addFontSizeLabel.TabIndex = 0;
            this.addFontSizeLabel.Text = Langs.Lang(58189);
            // 
            // StagesViewerModComOptSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.componentGrid);
            this.Controls.Add(this.tableLayout);
            this.Name = "StagesViewerModComOptSheet";
            this.Size = new System.Drawing.Size(400, 200);
            this.Text = Langs.Lang(36396);
            this.Load += new System.EventHandler(this.StagesViewerModComOptSheet_Load);
            this.SetControlSettings += new ControlSettingsEventHandler(this.StagesViewerModComOptSheet_SetControlSettings);
            this.GetControlSettings += new ControlSettingsEventHandler(this.StagesViewerModComOptSheet_GetControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.componentGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorRepositoryItem)).EndInit();
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.saveVisibilityCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bigFontCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addColorPrmTypeLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addFontSizeTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion InitializeComponent

		#region StagesViewerModComOptSheet_SetControlSettings
		/// <summary>
		/// Copies the edited colour of row i into settings.colors[i]. It assumes settings.colors
		/// has at least as many slots as colorItems, and slots past that count are left unchanged.
		/// </summary>
		private void StagesViewerModComOptSheet_SetControlSettings(object sender, ControlSettingsEventArgs e) {
            // A null or non-ModComSettings object leaves everything unchanged.
            var settings = e.SettingsObject as ModComSettings;
            if (settings == null)
			    return;
			var colorItems = this.colorItems;
			int colorIndex = 0;
			foreach (var colorItem in colorItems) {
				settings.colors[colorIndex++] = colorItem.Color;
				if (colorIndex >= colorItems.Length)
					break;
			}
		}
		#endregion StagesViewerModComOptSheet_SetControlSettings

		#region StagesViewerModComOptSheet_GetControlSettings
		/// <summary>
		/// Mirror of SetControlSettings: row i takes settings.colors[i], so the grid shows the
		/// stored colours before the user edits them.
		/// </summary>
		private void StagesViewerModComOptSheet_GetControlSettings(object sender, ControlSettingsEventArgs e) {
            var settings = e.SettingsObject as ModComSettings;
            if (settings == null)
				return;
			var colorItems = this.colorItems;
			int colorIndex = 0;
			foreach (var colorItem in colorItems) {
				colorItem.Color = settings.colors[colorIndex++];
				if (colorIndex >= colorItems.Length)
					break;
			}
        }
        #endregion StagesViewerModComOptSheet_GetControlSettings


        #region StagesViewerModComOptSheet_Load
        /// <summary>
        /// DropDownRows equals the item count, so all three choices show without scrolling. Binding
        /// the grid straight to colorItems makes colour edits land in ColorItem.Color, which
        /// SetControlSettings later reads.
        /// </summary>
        private void StagesViewerModComOptSheet_Load(object sender, System.EventArgs e) {
			addColorPrmTypeLookUpEdit.Properties.DataSource = colorPrmTypeLookUpEditItems;
			addColorPrmTypeLookUpEdit.Properties.DropDownRows = colorPrmTypeLookUpEditItems.Length;
			componentGrid.DataSource = colorItems;
		}
		#endregion StagesViewerModComOptSheet_Load

		#region colorItems
		/// <summary>
		/// Array order sets each row's colour slot: Line is 0, Points 1, Nodes 2 and Grid 3.
		/// Reordering or inserting entries shifts which saved colour each row receives. The first
		/// two share one caption, so they appear under one group.
		/// </summary>
		[Translatable]
		public ColorItem[] colorItems = new ColorItem[] {
            new ColorItem(Langs.Lang(39451), Langs.Lang(37875), ModComSettings.ColorType.Line),
            new ColorItem(Langs.Lang(39451), Langs.Lang(42274), ModComSettings.ColorType.Points),
            new ColorItem(Langs.Lang(38320), Langs.Lang(36392), ModComSettings.ColorType.Nodes),
            new ColorItem(Langs.Lang(37695), Langs.Lang(6715), ModComSettings.ColorType.Grid),
        }; 
		#endregion colorItems

		#region colorPrmTypeLookUpEditItems
		/// <summary>
		/// The lookup's ValueMember is Data, so choosing an entry stores its AddValueType value in
		/// the bound AddValueType setting.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] colorPrmTypeLookUpEditItems = new LookUpEditItem[] {
			new LookUpEditItem(AddValueType.MinMax, Langs.Lang(54379)),
			new LookUpEditItem(AddValueType.FixedSize, Langs.Lang(34875)),
			new LookUpEditItem(AddValueType.PercentMinMax, Langs.Lang(36608))
		}; 
		#endregion colorPrmTypeLookUpEditItems
		#endregion Other
	}
}
