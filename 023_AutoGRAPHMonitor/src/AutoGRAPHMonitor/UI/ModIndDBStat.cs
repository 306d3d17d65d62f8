/*
 * Builds a read-only "Database Statistics" panel: a DevExpress banded grid in a full-size layout
 * control, with a Journal band (days, date, actions) and a User Messages band (error, warning and
 * debug counts) whose column headers show icons from an image collection. The footer counts the
 * Days rows and sums the other numeric columns. The constructor's setup also subscribes the two
 * settings handlers.
 */
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using AutoGRAPHMonitor.UI.Properties;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraLayout;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AutoGRAPHMonitor.UI;


public class ModIndDBStat : ModuleControl
{
    internal IZennoDor shell;
    private System.ComponentModel.IContainer components;
    private LayoutControl layoutControl;
    private DevExpress.XtraGrid.GridControl gridControl;
    private AdvBandedGridView bandedGridView;
    private GridBand journalBand;
    private BandedGridColumn daysColumn;
    private BandedGridColumn dateColumn;
    private BandedGridColumn actionsColumn;
    private GridBand messagesBand;
    private BandedGridColumn errorsColumn;
    private BandedGridColumn warningsColumn;
    private BandedGridColumn debugsColumn;

    private LayoutControlGroup layoutRoot;
    private LayoutControlItem gridLayoutItem;
    private DevExpress.Utils.ImageCollection imageCollection;
    public ModIndDBStat()
    {
        InitializeComponent();

    }

    private void OnGetControlSettings(object c, ControlSettingsEventArgs @as)
    {
        // The grid is hosted by this layout item, so disabling the item also affects the grid.
        gridLayoutItem.Enabled = false;

        Task.Factory.StartNew(() =>
        {
        }, TaskCreationOptions.LongRunning);
    }

    private void OnSetControlSettings(object c, ControlSettingsEventArgs @as)
    {
        
    }

    /// <summary>
    /// Only explicit disposal releases the designer container, which owns the image collection.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing) { 
            if (components != null)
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
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ModIndDBStat));
        components = new System.ComponentModel.Container();
        layoutControl = new LayoutControl();
        gridControl = new DevExpress.XtraGrid.GridControl();
        bandedGridView = new AdvBandedGridView();
        journalBand = new GridBand();
        daysColumn = new BandedGridColumn();
        dateColumn = new BandedGridColumn();
        actionsColumn = new BandedGridColumn();
        messagesBand = new GridBand();
        errorsColumn = new BandedGridColumn();
        warningsColumn = new BandedGridColumn();
        debugsColumn = new BandedGridColumn();
        imageCollection = new DevExpress.Utils.ImageCollection(components);
        layoutRoot = new LayoutControlGroup();
        gridLayoutItem = new LayoutControlItem();
        ((System.ComponentModel.ISupportInitialize)imageCollection).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(layoutControl)).BeginInit();
        layoutControl.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)gridControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)bandedGridView).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutRoot).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gridLayoutItem).BeginInit();
        SuspendLayout();
        // 
        // layoutControl
        // 
        layoutControl.Controls.Add(gridControl);
        layoutControl.Dock = DockStyle.Fill;
        layoutControl.Location = new System.Drawing.Point(0, 0);
        layoutControl.Name = "mx";
        layoutControl.Root = layoutRoot;
        layoutControl.Size = new System.Drawing.Size(607, 484);
        layoutControl.TabIndex = 1;
        layoutControl.Text = "mx";
        // 
        // gridControl
        // 
        gridControl.Location = new System.Drawing.Point(2, 2);
        gridControl.MainView = bandedGridView;
        gridControl.Name = "my";
        gridControl.Size = new System.Drawing.Size(603, 480);
        gridControl.TabIndex = 48;
        gridControl.ViewCollection.AddRange(new BaseView[] { bandedGridView });
        // 
        // bandedGridView
        // 
        bandedGridView.Bands.AddRange(new GridBand[] { journalBand, messagesBand });
        bandedGridView.Columns.AddRange(new BandedGridColumn[] { daysColumn, actionsColumn, dateColumn, errorsColumn, warningsColumn, debugsColumn });
        bandedGridView.GridControl = gridControl;
        bandedGridView.Images = imageCollection;
        bandedGridView.Name = "mz";
        bandedGridView.OptionsBehavior.Editable = false;
        bandedGridView.OptionsBehavior.ReadOnly = true;
        bandedGridView.OptionsView.ColumnAutoWidth = true;
        bandedGridView.OptionsView.ShowFooter = true;
        bandedGridView.OptionsView.ShowGroupPanel = false;
        bandedGridView.OptionsView.ShowIndicator = false;
        // 
        // journalBand
        // 
        journalBand.Caption = "Journal";
        journalBand.Columns.Add(daysColumn);
        journalBand.Columns.Add(dateColumn);
        journalBand.Columns.Add(actionsColumn);
        journalBand.Name = "na";
        journalBand.VisibleIndex = 0;
        journalBand.Width = 307;
        // 
        // daysColumn
        // 
        daysColumn.Caption = "Days";
        daysColumn.FieldName = "Days";
        daysColumn.Name = "nb";
        daysColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "Days", "{0}") });
        daysColumn.Visible = true;
        daysColumn.Width = 107;
        // 
        // dateColumn
        // 
        dateColumn.AppearanceCell.Options.UseTextOptions = true;
        dateColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
        dateColumn.AppearanceHeader.Options.UseTextOptions = true;
        dateColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        dateColumn.Caption = "Date";
        dateColumn.FieldName = "Date";
        dateColumn.Name = "nc";
        dateColumn.OptionsColumn.FixedWidth = true;
        dateColumn.Visible = true;
        dateColumn.Width = 100;
        // 
        // actionsColumn
        // 
        actionsColumn.AppearanceCell.Options.UseTextOptions = true;
        actionsColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
        actionsColumn.AppearanceHeader.Options.UseTextOptions = true;
        actionsColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        actionsColumn.Caption = "Actions";
        actionsColumn.FieldName = "Actions";
        actionsColumn.Name = "nd";
        actionsColumn.OptionsColumn.FixedWidth = true;
        actionsColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Actions", "{0}")});
        actionsColumn.Visible = true;
        actionsColumn.Width = 100;
        // 
        // messagesBand
        // 
        messagesBand.Caption = "User Messages";
        messagesBand.Columns.Add(errorsColumn);
        messagesBand.Columns.Add(warningsColumn);
        messagesBand.Columns.Add(debugsColumn);
        messagesBand.Name = "ne";
        messagesBand.OptionsBand.FixedWidth = true;
        messagesBand.VisibleIndex = 1;
        messagesBand.Width = 220;
        // 
        // errorsColumn
        // 
        errorsColumn.AppearanceCell.Options.UseTextOptions = true;
        errorsColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
        errorsColumn.AppearanceCell.TextOptions.Trimming = Trimming.None;
        errorsColumn.AppearanceHeader.Options.UseTextOptions = true;
        errorsColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        errorsColumn.Caption = "Error";
        errorsColumn.FieldName = "Errors";
        errorsColumn.ImageOptions.Alignment =  StringAlignment.Center;
        errorsColumn.ImageOptions.ImageIndex = 0;
        errorsColumn.Name = "nf";
        errorsColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Errors", "{0}")});
        errorsColumn.ToolTip = "Error Message";
        errorsColumn.Visible = true;
        errorsColumn.Width = 72;
        // 
        // warningsColumn
        // 
        warningsColumn.AppearanceCell.Options.UseTextOptions = true;
        warningsColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
        warningsColumn.AppearanceCell.TextOptions.Trimming = Trimming.None;
        warningsColumn.AppearanceHeader.Options.UseTextOptions = true;
        warningsColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        warningsColumn.Caption = "Error";
        warningsColumn.FieldName = "Warnings";
        warningsColumn.ImageOptions.Alignment =  StringAlignment.Center;
        warningsColumn.ImageOptions.ImageIndex = 1;
        warningsColumn.Name = "ng";
        warningsColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Warnings", "{0}")});
        warningsColumn.ToolTip = "Warning Messages";
        warningsColumn.Visible = true;
        warningsColumn.Width = 72;
        // 
        // debugsColumn
        // 
        debugsColumn.AppearanceCell.Options.UseTextOptions = true;
        debugsColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
        debugsColumn.AppearanceCell.TextOptions.Trimming = Trimming.None;
        debugsColumn.AppearanceHeader.Options.UseTextOptions = true;
        debugsColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        debugsColumn.Caption = "Error";
        debugsColumn.FieldName = "Debugs";
        debugsColumn.ImageOptions.Alignment =  StringAlignment.Center;
        debugsColumn.ImageOptions.ImageIndex = 2;
        debugsColumn.Name = "nh";
        debugsColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Debugs", "{0}")});
        debugsColumn.ToolTip = "Debug Messages";
        debugsColumn.Visible = true;
        debugsColumn.Width = 76;
        // 
        // imageCollection
        // 
        imageCollection.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("nl.ImageStream");
        imageCollection.InsertImage(Resources.Image16, "Error", typeof(Resources), 0);
        imageCollection.Images.SetKeyName(0, "Error");
        imageCollection.InsertImage(Resources.Image17, "Warning", typeof(Resources), 1);
        imageCollection.Images.SetKeyName(1, "Warning");
        imageCollection.InsertImage(Resources.Image15, "Debug", typeof(Resources), 2);
        imageCollection.Images.SetKeyName(2, "Debug");
        // 
        // layoutRoot
        // 
        layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        layoutRoot.GroupBordersVisible = false;
        layoutRoot.Items.AddRange(new BaseLayoutItem[] {
            gridLayoutItem});
        layoutRoot.Name = "nj";
        layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
        layoutRoot.Size = new System.Drawing.Size(607, 484);
        layoutRoot.TextVisible = false;
        // 
        // gridLayoutItem
        // 
        gridLayoutItem.Control = gridControl;
        gridLayoutItem.Location = new System.Drawing.Point(0, 0);
        gridLayoutItem.Name = "nk";
        gridLayoutItem.Size = new System.Drawing.Size(607, 484);
        gridLayoutItem.TextSize = new System.Drawing.Size(0, 0);
        gridLayoutItem.TextVisible = false;
        // 
        // ModIndDBStat
        // 
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        Controls.Add(layoutControl);
        Name = "ModIndDBStat";
        Size = new System.Drawing.Size(607, 484);
        Text = "Database Statistics";
        SetControlSettings += OnSetControlSettings;

        GetControlSettings += OnGetControlSettings;
        ((System.ComponentModel.ISupportInitialize)imageCollection).EndInit();
        ((System.ComponentModel.ISupportInitialize)(layoutControl)).EndInit();
        layoutControl.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)gridControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)bandedGridView).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutRoot).EndInit();
        ((System.ComponentModel.ISupportInitialize)gridLayoutItem).EndInit();
        ResumeLayout(false);

    }
    #endregion
}
