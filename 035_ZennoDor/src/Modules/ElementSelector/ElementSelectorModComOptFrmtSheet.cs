using GarraTix;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZennoDor.Modules.ElementSelector
{
#if ZENNODOR035_SHEET // 035's older copy of the sheet: the program builds 036's (ZennoDor.UI); its rows below are the ones 036's sheet lists
    public class ElementSelectorModComOptFrmtSheet : GarraTix.ModuleControl
    {
        public ElementSelectorModComOptFrmtSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These lists feed only the grid's per-source editors. The page-wide selector for files
        /// mode has its own longer list, set in InitializeComponent.
        /// </summary>
        static readonly string[] FormatInFilesMode = new string[] { "H-Code", "B-Code", "Sequential", "As recorded", "Numerical Order"};
        static readonly string[] FormatInPeriodMode = new string[] { "Minutes", "Hours", "Days", "Weeks", "Months"};
        
        private void ElementSelectorModComDefSheet_Load(object sender, EventArgs e)
        {
            // Items are appended, not replaced, so running this again would list every option
            // twice. DropDownRows equals the list length, so all options show without scrolling.
            repositoryItemComboBoxFormatInFilesMode.Items.AddRange(FormatInFilesMode);
            repositoryItemComboBoxFormatInFilesMode.DropDownRows = FormatInFilesMode.Length;
            repositoryItemComboBoxFormatInPeriodMode.Items.AddRange(FormatInPeriodMode);
            repositoryItemComboBoxFormatInPeriodMode.DropDownRows = FormatInPeriodMode.Length;
        }

        private void ElementSelectorModComOptFrmt_ReceiveSettings(object sender, GarraTix.ControlSettingsEventArgs e)
        {
            // Settings of any other type are ignored, and nothing is written.
            ModDevComSettings Handler = (e.Settings as ModDevComSettings); if (Handler == null) return;
            // The grid's DataSource must already be the array built by FormatSettings. If it is
            // null the foreach throws, and if it is any other type the cast throws. Each row is
            // matched back through its Name, which came from the keys of this same Sources
            // collection.
            foreach (SourceParamsSource Row in (SourceParamsSource[])gridGridProfTypesDefs.DataSource)
            {
                SourceParams sp = Handler.Sources[(Row.Name)];
                sp.FormatInFilesMode = Row.FormatInFilesMode;
                sp.FormatInPeriodMode = Row.FormatInPeriodMode;
                sp.Show = Row.Show;
            }
        }

        private void ElementSelectorModComOptFrmt_FormatSettings(object sender, GarraTix.ControlSettingsEventArgs e)
        {
            ModDevComSettings Handler = e.Settings as ModDevComSettings; if (Handler == null) return;
            // The array is sized to Sources.Count and filled in enumeration order, so the grid
            // rows follow the order of Sources.
            var N = new SourceParamsSource[Handler.Sources.Count];
            int i = 0;
            // Values are copied into new row objects, so edits in the grid change nothing in the
            // settings until ReceiveSettings writes them back.
            foreach (var Source in Handler.Sources) N[i++] = new SourceParamsSource(Source.Key, Source.Value.FormatInFilesMode, Source.Value.FormatInPeriodMode, Source.Value.Show);
            gridGridProfTypesDefs.DataSource = N;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblNote = new DevExpress.XtraEditors.LabelControl();
            this.cbeFormatInPeriodMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblFormatInPeriodMode = new DevExpress.XtraEditors.LabelControl();
            this.cbeFormatInFilesMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblFormatInFilesMode = new DevExpress.XtraEditors.LabelControl();
            this.gridGridProfTypesDefs = new DevExpress.XtraGrid.GridControl();
            this.gridViewGridProfTypesDefs = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDisplayIn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBoxFormatInFilesMode = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridColumnDisplayPeriod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBoxFormatInPeriodMode = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridColumnShow = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            this.tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeFormatInPeriodMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeFormatInFilesMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGridProfTypesDefs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGridProfTypesDefs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxFormatInFilesMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxFormatInPeriodMode)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelMain.ColumnCount = 2;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.lblNote, 0, 3);
            this.tableLayoutPanelMain.Controls.Add(this.cbeFormatInPeriodMode, 1, 2);
            this.tableLayoutPanelMain.Controls.Add(this.lblFormatInPeriodMode, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.cbeFormatInFilesMode, 1, 1);
            this.tableLayoutPanelMain.Controls.Add(this.lblFormatInFilesMode, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.gridGridProfTypesDefs, 0, 0);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 4;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(360, 231);
            this.tableLayoutPanelMain.TabIndex = 0;
            // 
            // lblNote
            // 
            this.lblNote.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayoutPanelMain.SetColumnSpan(this.lblNote, 2);
            this.lblNote.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNote.Location = new System.Drawing.Point(0, 188);
            this.lblNote.Margin = new System.Windows.Forms.Padding(0);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(360, 20);
            this.lblNote.TabIndex = 5;
            this.lblNote.Text = "The format is applied to each source separately";
            // 
            // cbeFormatInPeriodMode
            // 
            this.cbeFormatInPeriodMode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "FormatInPeriodMode", true));
            this.cbeFormatInPeriodMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbeFormatInPeriodMode.Location = new System.Drawing.Point(260, 164);
            this.cbeFormatInPeriodMode.Margin = new System.Windows.Forms.Padding(0);
            this.cbeFormatInPeriodMode.Name = "cbeFormatInPeriodMode";
            this.cbeFormatInPeriodMode.Properties.PopupSizeable = false;
            this.cbeFormatInPeriodMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeFormatInPeriodMode.Properties.Items.AddRange(new object[] {
            ""});
            this.cbeFormatInPeriodMode.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.cbeFormatInPeriodMode.Size = new System.Drawing.Size(100, 20);
            this.cbeFormatInPeriodMode.TabIndex = 4;
            // 
            // lblFormatInPeriodMode
            // 
            this.lblFormatInPeriodMode.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblFormatInPeriodMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFormatInPeriodMode.Location = new System.Drawing.Point(0, 164);
            this.lblFormatInPeriodMode.Margin = new System.Windows.Forms.Padding(0);
            this.lblFormatInPeriodMode.Name = "lblFormatInPeriodMode";
            this.lblFormatInPeriodMode.Size = new System.Drawing.Size(260, 20);
            this.lblFormatInPeriodMode.TabIndex = 3;
            this.lblFormatInPeriodMode.Text = "Format in Period Mode";
            // 
            // cbeFormatInFilesMode
            // 
            this.cbeFormatInFilesMode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "FormatInFilesMode", true));
            this.cbeFormatInFilesMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbeFormatInFilesMode.Location = new System.Drawing.Point(260, 140);
            this.cbeFormatInFilesMode.Margin = new System.Windows.Forms.Padding(0);
            this.cbeFormatInFilesMode.Name = "cbeFormatInFilesMode";
            this.cbeFormatInFilesMode.Properties.PopupSizeable = false;
            this.cbeFormatInFilesMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeFormatInFilesMode.Properties.Items.AddRange(new object[] {
            "H-Code",
            "B-Code",
            "Sequential",
            "As recorded",
            "Numerical Order",
            "Numbers (Z - A)",
            "Text (Z - A)"});
            this.cbeFormatInFilesMode.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.cbeFormatInFilesMode.Size = new System.Drawing.Size(100, 20);
            this.cbeFormatInFilesMode.TabIndex = 2;
            // 
            // lblFormatInFilesMode
            // 
            this.lblFormatInFilesMode.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblFormatInFilesMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFormatInFilesMode.Location = new System.Drawing.Point(0, 140);
            this.lblFormatInFilesMode.Margin = new System.Windows.Forms.Padding(0);
            this.lblFormatInFilesMode.Name = "lblFormatInFilesMode";
            this.lblFormatInFilesMode.Size = new System.Drawing.Size(260, 20);
            this.lblFormatInFilesMode.TabIndex = 1;
            this.lblFormatInFilesMode.Text = "Format in Files Mode";
            // 
            // gridGridProfTypesDefs
            // 
            this.tableLayoutPanelMain.SetColumnSpan(this.gridGridProfTypesDefs, 2);
            this.gridGridProfTypesDefs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridGridProfTypesDefs.Location = new System.Drawing.Point(0, 0);
            this.gridGridProfTypesDefs.MainView = this.gridViewGridProfTypesDefs;
            this.gridGridProfTypesDefs.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.gridGridProfTypesDefs.Name = "gridGridProfTypesDefs";
            this.gridGridProfTypesDefs.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBoxFormatInPeriodMode,
            this.repositoryItemComboBoxFormatInFilesMode});
            this.gridGridProfTypesDefs.Size = new System.Drawing.Size(360, 132);
            this.gridGridProfTypesDefs.TabIndex = 0;
            this.gridGridProfTypesDefs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewGridProfTypesDefs});
            // 
            // gridViewGridProfTypesDefs
            // 
            this.gridViewGridProfTypesDefs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnName,
            this.gridColumnDisplayIn,
            this.gridColumnDisplayPeriod,
            this.gridColumnShow});
            this.gridViewGridProfTypesDefs.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewGridProfTypesDefs.GridControl = this.gridGridProfTypesDefs;
            this.gridViewGridProfTypesDefs.Name = "gridViewGridProfTypesDefs";
            this.gridViewGridProfTypesDefs.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridViewGridProfTypesDefs.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewGridProfTypesDefs.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewGridProfTypesDefs.OptionsCustomization.AllowFilter = false;
            this.gridViewGridProfTypesDefs.OptionsCustomization.AllowGroup = false;
            this.gridViewGridProfTypesDefs.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewGridProfTypesDefs.OptionsCustomization.AllowSort = false;
            this.gridViewGridProfTypesDefs.OptionsMenu.EnableColumnMenu = false;
            this.gridViewGridProfTypesDefs.OptionsMenu.EnableFooterMenu = false;
            this.gridViewGridProfTypesDefs.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewGridProfTypesDefs.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridViewGridProfTypesDefs.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridViewGridProfTypesDefs.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewGridProfTypesDefs.OptionsFilter.AllowFilterEditor = false;
            this.gridViewGridProfTypesDefs.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewGridProfTypesDefs.OptionsView.ShowGroupPanel = false;
            this.gridViewGridProfTypesDefs.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewGridProfTypesDefs.OptionsView.ShowIndicator = false;
            this.gridViewGridProfTypesDefs.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColumnName
            // 
            this.gridColumnName.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnName.Caption = "Source";
            this.gridColumnName.FieldName = "Name";
            this.gridColumnName.Name = "gridColumnName";
            this.gridColumnName.OptionsColumn.AllowEdit = false;
            this.gridColumnName.OptionsColumn.AllowMove = false;
            this.gridColumnName.OptionsColumn.FixedWidth = true;
            this.gridColumnName.Visible = true;
            this.gridColumnName.VisibleIndex = 0;
            this.gridColumnName.Width = 100;
            // 
            // gridColumnDisplayIn
            // 
            this.gridColumnDisplayIn.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnDisplayIn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnDisplayIn.Caption = "Files Mode";
            this.gridColumnDisplayIn.ColumnEdit = this.repositoryItemComboBoxFormatInFilesMode;
            this.gridColumnDisplayIn.FieldName = "FormatInFilesMode";
            this.gridColumnDisplayIn.Name = "gridColumnDisplayIn";
            this.gridColumnDisplayIn.OptionsColumn.AllowMove = false;
            this.gridColumnDisplayIn.Visible = true;
            this.gridColumnDisplayIn.VisibleIndex = 1;
            this.gridColumnDisplayIn.Width = 79;
            // 
            // repositoryItemComboBoxFormatInFilesMode
            // 
            this.repositoryItemComboBoxFormatInFilesMode.AutoHeight = false;
            this.repositoryItemComboBoxFormatInFilesMode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxFormatInFilesMode.Name = "repositoryItemComboBoxFormatInFilesMode";
            // 
            // gridColumnDisplayPeriod
            // 
            this.gridColumnDisplayPeriod.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnDisplayPeriod.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnDisplayPeriod.Caption = "Period Mode";
            this.gridColumnDisplayPeriod.ColumnEdit = this.repositoryItemComboBoxFormatInPeriodMode;
            this.gridColumnDisplayPeriod.FieldName = "FormatInPeriodMode";
            this.gridColumnDisplayPeriod.Name = "gridColumnDisplayPeriod";
            this.gridColumnDisplayPeriod.OptionsColumn.AllowMove = false;
            this.gridColumnDisplayPeriod.Visible = true;
            this.gridColumnDisplayPeriod.VisibleIndex = 2;
            this.gridColumnDisplayPeriod.Width = 79;
            // 
            // repositoryItemComboBoxFormatInPeriodMode
            // 
            this.repositoryItemComboBoxFormatInPeriodMode.AutoHeight = false;
            this.repositoryItemComboBoxFormatInPeriodMode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxFormatInPeriodMode.Name = "repositoryItemComboBoxFormatInPeriodMode";
            // 
            // gridColumnShow
            // 
            this.gridColumnShow.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnShow.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnShow.Caption = "Show";
            this.gridColumnShow.FieldName = "Show";
            this.gridColumnShow.Name = "gridColumnShow";
            this.gridColumnShow.OptionsColumn.AllowMove = false;
            this.gridColumnShow.OptionsColumn.FixedWidth = true;
            this.gridColumnShow.Visible = true;
            this.gridColumnShow.VisibleIndex = 3;
            this.gridColumnShow.Width = 100;
            // 
            // ElementSelectorModComOptFrmtSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "ElementSelectorModComOptFrmt";
            this.Size = new System.Drawing.Size(360, 231);
            this.Text = "Format";
            this.Load += new System.EventHandler(this.ElementSelectorModComDefSheet_Load);
            this.ReceiveSettings += new GarraTix.ControlSettingsEventHandler(this.ElementSelectorModComOptFrmt_ReceiveSettings);
            this.FormatSettings += new GarraTix.ControlSettingsEventHandler(this.ElementSelectorModComOptFrmt_FormatSettings);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeFormatInPeriodMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeFormatInFilesMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGridProfTypesDefs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGridProfTypesDefs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxFormatInFilesMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxFormatInPeriodMode)).EndInit();
            this.ResumeLayout(false);

        }

        private IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private DevExpress.XtraGrid.GridControl gridGridProfTypesDefs;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewGridProfTypesDefs;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDisplayIn;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnShow;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDisplayPeriod;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxFormatInPeriodMode;
        private DevExpress.XtraEditors.LabelControl lblFormatInPeriodMode;
        private DevExpress.XtraEditors.LabelControl lblFormatInFilesMode;
        private DevExpress.XtraEditors.ComboBoxEdit cbeFormatInFilesMode;
        private DevExpress.XtraEditors.ComboBoxEdit cbeFormatInPeriodMode;
        private DevExpress.XtraEditors.LabelControl lblNote;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxFormatInFilesMode;
    }
#endif

    /// <summary>
    /// This is one grid row. The property names must match the column FieldNames ("Name",
    /// "FormatInFilesMode", "FormatInPeriodMode", "Show"), or the cells stay empty.
    /// </summary>
    public sealed class SourceParamsSource
    {
        public SourceParamsSource(string Name, string FormatInFilesMode, string FormatInPeriodMode, bool Show)
        {
            this.Name = Name;
            this.FormatInFilesMode = FormatInFilesMode;
            this.FormatInPeriodMode = FormatInPeriodMode;
            this.Show = Show;
        }

        public string Name { get; set; }
        public string FormatInFilesMode { get; set; }
        public string FormatInPeriodMode { get; set; }
        public bool Show { get; set; }
    }
}
