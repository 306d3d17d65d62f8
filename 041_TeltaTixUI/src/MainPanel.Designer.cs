using GarraTix.UI;
using DevExpress.XtraEditors;

namespace TeltaTix.UI
{
	public partial class MainPanel : ModuleControl
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainPanel));
			DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
			DevExpress.XtraCharts.PieSeriesView pieSeriesView1 = new DevExpress.XtraCharts.PieSeriesView();
			this.detailGridView = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.detailNumberBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.detailNumberColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.detailTotalColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.detailValuesBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.detailModeColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.detailTimeColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.detailCountColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.detailSummColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.detailErrorColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.detailAttributesBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.detailWeightColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.repositoryWeight = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.imageCollectionSmall = new DevExpress.Utils.ImageCollection(this.components);
			this.detailStatusColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.detailDisableColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.repositoryItemImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.DayGrid = new DevExpress.XtraGrid.GridControl();
			this.DayGridView = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.gridBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.gridColumn2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gridColumn1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gridColumn3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.ActivityColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gridColumnAddType = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gridBandCounts = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.gridColumnTime = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gridColumnCount = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gridColumnSumm = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gridColumnError = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gridColumnTotal = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.mainBar = new DevExpress.XtraBars.Bar();
			this.fileMenuItem = new DevExpress.XtraBars.BarSubItem();
			this.openFileItem = new DevExpress.XtraBars.BarButtonItem();
			this.loadFromServerItem = new DevExpress.XtraBars.BarButtonItem();
			this.FileSelectorItem = new DevExpress.XtraBars.BarEditItem();
			this.FileLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.FilePathItem = new DevExpress.XtraBars.BarEditItem();
			this.FileLookUp = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.EnableSwitchItem = new DevExpress.XtraBars.BarToggleSwitchItem();
			this.DownloadButton = new DevExpress.XtraBars.BarButtonItem();
			this.ProgressItem = new DevExpress.XtraBars.BarEditItem();
			this.repositoryProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			this.statusBar = new DevExpress.XtraBars.Bar();
			this.statusTextItem = new DevExpress.XtraBars.BarStaticItem();
			this.moduleStatusItem = new DevExpress.XtraBars.BarStaticItem();
			this.loadButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.marqueeProgressItem = new DevExpress.XtraBars.BarEditItem();
			this.repositoryMarqueeProgress = new DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar();
			this.FileToggleItem = new DevExpress.XtraBars.BarButtonItem();
			this.barGraph = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.PieChart = new DevExpress.XtraCharts.ChartControl();
			this.GanttChart = new DevExpress.XtraCharts.ChartControl();
			this.ChartToolTip = new DevExpress.Utils.ToolTipController(this.components);
			this.mainSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
			this.bottomSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
			this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.infoEdit1 = new DevExpress.XtraEditors.TextEdit();
			this.eventsGrid = new DevExpress.XtraGrid.GridControl();
			this.eventsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.eventsColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.eventsColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.eventsColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.eventsColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.infoEdit4 = new DevExpress.XtraEditors.TextEdit();
			this.infoEdit2 = new DevExpress.XtraEditors.TextEdit();
			this.infoEdit3 = new DevExpress.XtraEditors.TextEdit();
			this.infoEdit5 = new DevExpress.XtraEditors.TextEdit();
			this.layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
			this.chartLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.infoTabbedGroup = new DevExpress.XtraLayout.TabbedControlGroup();
			this.infoGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.infoItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.infoItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.infoItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.infoItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.infoItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.eventsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.eventsLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.detailGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryWeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionSmall)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DayGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DayGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FileLookUpEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FileLookUp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryProgressBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryMarqueeProgress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PieChart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(pieSeriesView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GanttChart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer.Panel1)).BeginInit();
			this.mainSplitContainer.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer.Panel2)).BeginInit();
			this.mainSplitContainer.Panel2.SuspendLayout();
			this.mainSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bottomSplitContainer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bottomSplitContainer.Panel1)).BeginInit();
			this.bottomSplitContainer.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bottomSplitContainer.Panel2)).BeginInit();
			this.bottomSplitContainer.Panel2.SuspendLayout();
			this.bottomSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
			this.layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.infoEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eventsGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eventsGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infoEdit4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infoEdit2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infoEdit3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infoEdit5.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infoTabbedGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infoGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infoItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infoItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infoItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infoItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infoItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eventsGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eventsLayoutItem)).BeginInit();
			this.SuspendLayout();
			//
			// detailGridView
			//
			this.detailGridView.Appearance.FooterPanel.Options.UseTextOptions = true;
			this.detailGridView.Appearance.FooterPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.detailGridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
			this.detailNumberBand,
			this.detailValuesBand,
			this.detailAttributesBand});
			this.detailGridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
			this.detailNumberColumn,
			this.detailModeColumn,
			this.detailTimeColumn,
			this.detailCountColumn,
			this.detailSummColumn,
			this.detailErrorColumn,
			this.detailTotalColumn,
			this.detailWeightColumn,
			this.detailStatusColumn,
			this.detailDisableColumn});
			this.detailGridView.GridControl = this.DayGrid;
			this.detailGridView.Images = this.imageCollectionSmall;
			this.detailGridView.Name = StringResources.GetString(30175);
			this.detailGridView.OptionsBehavior.Editable = false;
			this.detailGridView.OptionsView.ColumnAutoWidth = true;
			this.detailGridView.OptionsView.ShowDetailButtons = false;
			this.detailGridView.OptionsView.ShowFooter = true;
			this.detailGridView.OptionsView.ShowGroupPanel = false;
			this.detailGridView.OptionsView.ShowIndicator = false;
			this.detailGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.OnDetailColumnDisplayText);
			//
			// detailNumberBand
			//
			this.detailNumberBand.Columns.Add(this.detailNumberColumn);
			this.detailNumberBand.Columns.Add(this.detailTotalColumn);
			this.detailNumberBand.Name = StringResources.GetString(30167);
			this.detailNumberBand.OptionsBand.FixedWidth = true;
			this.detailNumberBand.VisibleIndex = 0;
			this.detailNumberBand.Width = 190;
			//
			// detailNumberColumn
			//
			this.detailNumberColumn.AppearanceCell.Options.UseTextOptions = true;
			this.detailNumberColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.detailNumberColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.detailNumberColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.detailNumberColumn.Caption = StringResources.GetString(30153);
			this.detailNumberColumn.DisplayFormat.FormatString = StringResources.GetString(30151);
			this.detailNumberColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.detailNumberColumn.FieldName = StringResources.GetString(29443);
			this.detailNumberColumn.Name = StringResources.GetString(30205);
			this.detailNumberColumn.OptionsColumn.FixedWidth = true;
			this.detailNumberColumn.Visible = true;
			this.detailNumberColumn.Width = 100;
			//
			// detailTotalColumn
			//
			this.detailTotalColumn.AppearanceCell.Options.UseTextOptions = true;
			this.detailTotalColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.detailTotalColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.detailTotalColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.detailTotalColumn.Caption = StringResources.GetString(29628);
			this.detailTotalColumn.FieldName = StringResources.GetString(30195);
			this.detailTotalColumn.Name = StringResources.GetString(30186);
			this.detailTotalColumn.OptionsColumn.FixedWidth = true;
			this.detailTotalColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum) });
			this.detailTotalColumn.Visible = true;
			this.detailTotalColumn.Width = 90;
			//
			// detailValuesBand
			//
			this.detailValuesBand.Caption = StringResources.GetString(30024);
			this.detailValuesBand.Columns.Add(this.detailModeColumn);
			this.detailValuesBand.Columns.Add(this.detailTimeColumn);
			this.detailValuesBand.Columns.Add(this.detailCountColumn);
			this.detailValuesBand.Columns.Add(this.detailSummColumn);
			this.detailValuesBand.Columns.Add(this.detailErrorColumn);
			this.detailValuesBand.Name = StringResources.GetString(30071);
			this.detailValuesBand.OptionsBand.FixedWidth = true;
			this.detailValuesBand.VisibleIndex = 1;
			this.detailValuesBand.Width = 450;
			//
			// detailModeColumn
			//
			this.detailModeColumn.AppearanceCell.Options.UseTextOptions = true;
			this.detailModeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.detailModeColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.detailModeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.detailModeColumn.Caption = StringResources.GetString(30057);
			this.detailModeColumn.FieldName = StringResources.GetString(30057);
			this.detailModeColumn.Name = StringResources.GetString(30048);
			this.detailModeColumn.OptionsColumn.FixedWidth = true;
			this.detailModeColumn.Visible = true;
			this.detailModeColumn.Width = 90;
			//
			// detailTimeColumn
			//
			this.detailTimeColumn.AppearanceCell.Options.UseTextOptions = true;
			this.detailTimeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.detailTimeColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.detailTimeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.detailTimeColumn.Caption = StringResources.GetString(29163);
			this.detailTimeColumn.FieldName = StringResources.GetString(29971);
			this.detailTimeColumn.ImageOptions.ImageIndex = 7;
			this.detailTimeColumn.Name = StringResources.GetString(29959);
			this.detailTimeColumn.OptionsColumn.FixedWidth = true;
			this.detailTimeColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum) });
			this.detailTimeColumn.Visible = true;
			this.detailTimeColumn.Width = 90;
			//
			// detailCountColumn
			//
			this.detailCountColumn.AppearanceCell.Options.UseTextOptions = true;
			this.detailCountColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.detailCountColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.detailCountColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.detailCountColumn.Caption = StringResources.GetString(28713);
			this.detailCountColumn.FieldName = StringResources.GetString(28708);
			this.detailCountColumn.ImageOptions.ImageIndex = 9;
			this.detailCountColumn.Name = StringResources.GetString(28895);
			this.detailCountColumn.OptionsColumn.FixedWidth = true;
			this.detailCountColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum) });
			this.detailCountColumn.Visible = true;
			this.detailCountColumn.Width = 90;
			//
			// detailSummColumn
			//
			this.detailSummColumn.AppearanceCell.Options.UseTextOptions = true;
			this.detailSummColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.detailSummColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.detailSummColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.detailSummColumn.Caption = StringResources.GetString(28872);
			this.detailSummColumn.FieldName = StringResources.GetString(28866);
			this.detailSummColumn.ImageOptions.ImageIndex = 10;
			this.detailSummColumn.Name = StringResources.GetString(28916);
			this.detailSummColumn.OptionsColumn.FixedWidth = true;
			this.detailSummColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum) });
			this.detailSummColumn.Visible = true;
			this.detailSummColumn.Width = 90;
			//
			// detailErrorColumn
			//
			this.detailErrorColumn.AppearanceCell.Options.UseTextOptions = true;
			this.detailErrorColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.detailErrorColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.detailErrorColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.detailErrorColumn.Caption = StringResources.GetString(28896);
			this.detailErrorColumn.FieldName = StringResources.GetString(28831);
			this.detailErrorColumn.ImageOptions.ImageIndex = 8;
			this.detailErrorColumn.Name = StringResources.GetString(28822);
			this.detailErrorColumn.OptionsColumn.FixedWidth = true;
			this.detailErrorColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum) });
			this.detailErrorColumn.Visible = true;
			this.detailErrorColumn.Width = 90;
			//
			// detailAttributesBand
			//
			this.detailAttributesBand.Caption = StringResources.GetString(28803);
			this.detailAttributesBand.Columns.Add(this.detailWeightColumn);
			this.detailAttributesBand.Columns.Add(this.detailStatusColumn);
			this.detailAttributesBand.Columns.Add(this.detailDisableColumn);
			this.detailAttributesBand.Name = StringResources.GetString(29089);
			this.detailAttributesBand.VisibleIndex = 2;
			this.detailAttributesBand.Width = 401;
			//
			// detailWeightColumn
			//
			this.detailWeightColumn.Caption = StringResources.GetString(29275);
			this.detailWeightColumn.ColumnEdit = this.repositoryWeight;
			this.detailWeightColumn.FieldName = StringResources.GetString(29261);
			this.detailWeightColumn.Name = StringResources.GetString(29256);
			this.detailWeightColumn.Visible = true;
			this.detailWeightColumn.Width = 120;
			//
			// repositoryWeight
			//
			this.repositoryWeight.AutoHeight = false;
			this.repositoryWeight.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryWeight.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem(StringResources.GetString(28842), 1, 2),
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem(StringResources.GetString(29311), 2, 3)});
			this.repositoryWeight.LargeImages = this.imageCollectionSmall;
			this.repositoryWeight.Name = StringResources.GetString(29297);
			//
			// imageCollectionSmall
			//
			this.imageCollectionSmall.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(StringResources.GetString(29287))));
			this.imageCollectionSmall.InsertImage(global::TeltaTix.UI.Properties.Resources.Image10, StringResources.GetString(29194), typeof(global::TeltaTix.UI.Properties.Resources), 0);
			this.imageCollectionSmall.Images.SetKeyName(0, StringResources.GetString(29194));
			this.imageCollectionSmall.InsertImage(global::TeltaTix.UI.Properties.Resources.Image15, StringResources.GetString(29241), typeof(global::TeltaTix.UI.Properties.Resources), 1);
			this.imageCollectionSmall.Images.SetKeyName(1, StringResources.GetString(29241));
			this.imageCollectionSmall.InsertImage(global::TeltaTix.UI.Properties.Resources.Image9, StringResources.GetString(29235), typeof(global::TeltaTix.UI.Properties.Resources), 2);
			this.imageCollectionSmall.Images.SetKeyName(2, StringResources.GetString(29235));
			this.imageCollectionSmall.InsertImage(global::TeltaTix.UI.Properties.Resources.Image12, StringResources.GetString(29216), typeof(global::TeltaTix.UI.Properties.Resources), 3);
			this.imageCollectionSmall.Images.SetKeyName(3, StringResources.GetString(29216));
			this.imageCollectionSmall.InsertImage(global::TeltaTix.UI.Properties.Resources.Image16, StringResources.GetString(29393), typeof(global::TeltaTix.UI.Properties.Resources), 4);
			this.imageCollectionSmall.Images.SetKeyName(4, StringResources.GetString(29393));
			this.imageCollectionSmall.InsertImage(global::TeltaTix.UI.Properties.Resources.Image11, StringResources.GetString(29386), typeof(global::TeltaTix.UI.Properties.Resources), 5);
			this.imageCollectionSmall.Images.SetKeyName(5, StringResources.GetString(29386));
			this.imageCollectionSmall.InsertImage(global::TeltaTix.UI.Properties.Resources.Image13, StringResources.GetString(29435), typeof(global::TeltaTix.UI.Properties.Resources), 6);
			this.imageCollectionSmall.Images.SetKeyName(6, StringResources.GetString(29435));
			this.imageCollectionSmall.InsertImage(global::TeltaTix.UI.Properties.Resources.Image2, StringResources.GetString(29420), typeof(global::TeltaTix.UI.Properties.Resources), 7);
			this.imageCollectionSmall.Images.SetKeyName(7, StringResources.GetString(29420));
			this.imageCollectionSmall.InsertImage(global::TeltaTix.UI.Properties.Resources.Image4, StringResources.GetString(29413), typeof(global::TeltaTix.UI.Properties.Resources), 8);
			this.imageCollectionSmall.Images.SetKeyName(8, StringResources.GetString(29413));
			this.imageCollectionSmall.InsertImage(global::TeltaTix.UI.Properties.Resources.Image6, StringResources.GetString(29410), typeof(global::TeltaTix.UI.Properties.Resources), 9);
			this.imageCollectionSmall.Images.SetKeyName(9, StringResources.GetString(29410));
			this.imageCollectionSmall.InsertImage(global::TeltaTix.UI.Properties.Resources.Image8, StringResources.GetString(28855), typeof(global::TeltaTix.UI.Properties.Resources), 10);
			this.imageCollectionSmall.Images.SetKeyName(10, StringResources.GetString(28855));
			//
			// detailStatusColumn
			//
			this.detailStatusColumn.Caption = StringResources.GetString(29037);
			this.detailStatusColumn.ColumnEdit = this.repositoryItemComboBox1;
			this.detailStatusColumn.FieldName = StringResources.GetString(28842);
			this.detailStatusColumn.Name = StringResources.GetString(28991);
			this.detailStatusColumn.Visible = true;
			this.detailStatusColumn.Width = 122;
			//
			// repositoryItemComboBox1
			//
			this.repositoryItemComboBox1.AutoHeight = false;
			this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem(StringResources.GetString(29034), 1, 2),
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem(StringResources.GetString(28952), 2, 4)});
			this.repositoryItemComboBox1.LargeImages = this.imageCollectionSmall;
			this.repositoryItemComboBox1.Name = StringResources.GetString(28939);
			//
			// detailDisableColumn
			//
			this.detailDisableColumn.Caption = StringResources.GetString(28951);
			this.detailDisableColumn.ColumnEdit = this.repositoryItemImageComboBox;
			this.detailDisableColumn.FieldName = StringResources.GetString(28835);
			this.detailDisableColumn.Name = StringResources.GetString(29008);
			this.detailDisableColumn.Visible = true;
			this.detailDisableColumn.Width = 159;
			//
			// repositoryItemImageComboBox
			//
			this.repositoryItemImageComboBox.AutoHeight = false;
			this.repositoryItemImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem(StringResources.GetString(28972), true, 1),
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem(StringResources.GetString(28962), false, 0)});
			this.repositoryItemImageComboBox.LargeImages = this.imageCollectionSmall;
			this.repositoryItemImageComboBox.Name = StringResources.GetString(28999);
			//
			// DayGrid
			//
			this.DayGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			gridLevelNode1.LevelTemplate = this.detailGridView;
			gridLevelNode1.RelationName = StringResources.GetString(28844);
			this.DayGrid.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] { gridLevelNode1 });
			this.DayGrid.Location = new System.Drawing.Point(0, 0);
			this.DayGrid.MainView = this.DayGridView;
			this.DayGrid.Name = StringResources.GetString(29046);
			this.DayGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryWeight,
			this.repositoryItemComboBox1,
			this.repositoryItemImageComboBox});
			this.DayGrid.Size = new System.Drawing.Size(1275, 499);
			this.DayGrid.TabIndex = 2;
			this.DayGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.DayGridView,
			this.detailGridView});
			//
			// DayGridView
			//
			this.DayGridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
			this.gridBand,
			this.gridBandCounts});
			this.DayGridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
			this.gridColumn2,
			this.gridColumn3,
			this.gridColumnCount,
			this.gridColumnTime,
			this.gridColumnSumm,
			this.gridColumnError,
			this.gridColumnTotal,
			this.gridColumnAddType,
			this.gridColumn1,
			this.ActivityColumn});
			this.DayGridView.GridControl = this.DayGrid;
			this.DayGridView.Images = this.imageCollectionSmall;
			this.DayGridView.Name = StringResources.GetString(29840);
			this.DayGridView.OptionsBehavior.Editable = false;
			this.DayGridView.OptionsDetail.SmartDetailHeight = true;
			this.DayGridView.OptionsView.ColumnAutoWidth = true;
			this.DayGridView.OptionsView.ShowAutoFilterRow = true;
			this.DayGridView.OptionsView.ShowFooter = true;
			this.DayGridView.OptionsView.ShowGroupPanel = false;
			this.DayGridView.OptionsView.ShowIndicator = false;
			this.DayGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.DrawActivityBars);
			this.DayGridView.MasterRowGetLevelDefaultView += new DevExpress.XtraGrid.Views.Grid.MasterRowGetLevelDefaultViewEventHandler(this.OnMasterRowGetLevelDefaultView);
			this.DayGridView.MasterRowGetChildList += new DevExpress.XtraGrid.Views.Grid.MasterRowGetChildListEventHandler(this.OnMasterRowGetChildList);
			this.DayGridView.MasterRowGetRelationName += new DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventHandler(this.OnMasterRowGetRelationName);
			this.DayGridView.MasterRowGetRelationDisplayCaption += new DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventHandler(this.OnMasterRowGetRelationDisplayCaption);
			this.DayGridView.MasterRowGetRelationCount += new DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationCountEventHandler(this.OnMasterRowGetRelationCount);
			this.DayGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnDayFocusedRowChanged);
			this.DayGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.OnDayColumnDisplayText);
			//
			// gridBand
			//
			this.gridBand.Caption = StringResources.GetString(29837);
			this.gridBand.Columns.Add(this.gridColumn2);
			this.gridBand.Columns.Add(this.gridColumn1);
			this.gridBand.Columns.Add(this.gridColumn3);
			this.gridBand.Columns.Add(this.ActivityColumn);
			this.gridBand.Columns.Add(this.gridColumnAddType);
			this.gridBand.Name = StringResources.GetString(29886);
			this.gridBand.VisibleIndex = 0;
			this.gridBand.Width = 734;
			//
			// gridColumn2
			//
			this.gridColumn2.Caption = StringResources.GetString(29872);
			this.gridColumn2.DisplayFormat.FormatString = StringResources.GetString(29871);
			this.gridColumn2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.gridColumn2.FieldName = StringResources.GetString(29443);
			this.gridColumn2.Name = StringResources.GetString(29859);
			this.gridColumn2.OptionsColumn.FixedWidth = true;
			this.gridColumn2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, StringResources.GetString(29443), StringResources.GetString(30039)) });
			this.gridColumn2.Visible = true;
			this.gridColumn2.Width = 90;
			//
			// gridColumn1
			//
			this.gridColumn1.AppearanceCell.ForeColor = System.Drawing.Color.Gray;
			this.gridColumn1.AppearanceCell.Options.UseForeColor = true;
			this.gridColumn1.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn1.Caption = StringResources.GetString(30360);
			this.gridColumn1.FieldName = StringResources.GetString(30353);
			this.gridColumn1.Name = StringResources.GetString(30346);
			this.gridColumn1.OptionsColumn.FixedWidth = true;
			this.gridColumn1.Visible = true;
			this.gridColumn1.Width = 60;
			//
			// gridColumn3
			//
			this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn3.Caption = StringResources.GetString(30390);
			this.gridColumn3.DisplayFormat.FormatString = StringResources.GetString(30379);
			this.gridColumn3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.gridColumn3.FieldName = StringResources.GetString(29443);
			this.gridColumn3.Name = StringResources.GetString(30370);
			this.gridColumn3.OptionsColumn.FixedWidth = true;
			this.gridColumn3.Visible = true;
			this.gridColumn3.Width = 80;
			//
			// ActivityColumn
			//
			this.ActivityColumn.Caption = StringResources.GetString(30545);
			this.ActivityColumn.Name = StringResources.GetString(30532);
			this.ActivityColumn.Visible = true;
			this.ActivityColumn.Width = 424;
			//
			// gridColumnAddType
			//
			this.gridColumnAddType.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumnAddType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.gridColumnAddType.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumnAddType.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumnAddType.Caption = StringResources.GetString(30581);
			this.gridColumnAddType.FieldName = StringResources.GetString(30568);
			this.gridColumnAddType.Name = StringResources.GetString(30492);
			this.gridColumnAddType.OptionsColumn.FixedWidth = true;
			this.gridColumnAddType.ToolTip = StringResources.GetString(29142);
			this.gridColumnAddType.Visible = true;
			this.gridColumnAddType.Width = 80;
			//
			// gridBandCounts
			//
			this.gridBandCounts.Caption = StringResources.GetString(29176);
			this.gridBandCounts.Columns.Add(this.gridColumnTime);
			this.gridBandCounts.Columns.Add(this.gridColumnCount);
			this.gridBandCounts.Columns.Add(this.gridColumnSumm);
			this.gridBandCounts.Columns.Add(this.gridColumnError);
			this.gridBandCounts.Columns.Add(this.gridColumnTotal);
			this.gridBandCounts.Name = StringResources.GetString(29169);
			this.gridBandCounts.OptionsBand.FixedWidth = true;
			this.gridBandCounts.VisibleIndex = 1;
			this.gridBandCounts.Width = 400;
			//
			// gridColumnTime
			//
			this.gridColumnTime.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumnTime.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumnTime.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumnTime.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumnTime.Caption = StringResources.GetString(29163);
			this.gridColumnTime.FieldName = StringResources.GetString(29155);
			this.gridColumnTime.ImageOptions.ImageIndex = 7;
			this.gridColumnTime.Name = StringResources.GetString(29078);
			this.gridColumnTime.OptionsColumn.FixedWidth = true;
			this.gridColumnTime.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
			new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum)});
			this.gridColumnTime.Visible = true;
			this.gridColumnTime.Width = 80;
			//
			// gridColumnCount
			//
			this.gridColumnCount.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumnCount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumnCount.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumnCount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumnCount.Caption = StringResources.GetString(28713);
			this.gridColumnCount.FieldName = StringResources.GetString(29117);
			this.gridColumnCount.ImageOptions.ImageIndex = 9;
			this.gridColumnCount.Name = StringResources.GetString(29111);
			this.gridColumnCount.OptionsColumn.FixedWidth = true;
			this.gridColumnCount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum) });
			this.gridColumnCount.Visible = true;
			this.gridColumnCount.Width = 80;
			//
			// gridColumnSumm
			//
			this.gridColumnSumm.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumnSumm.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumnSumm.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumnSumm.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumnSumm.Caption = StringResources.GetString(28872);
			this.gridColumnSumm.FieldName = StringResources.GetString(29690);
			this.gridColumnSumm.ImageOptions.ImageIndex = 10;
			this.gridColumnSumm.Name = StringResources.GetString(29679);
			this.gridColumnSumm.OptionsColumn.FixedWidth = true;
			this.gridColumnSumm.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum) });
			this.gridColumnSumm.Visible = true;
			this.gridColumnSumm.Width = 80;
			//
			// gridColumnError
			//
			this.gridColumnError.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumnError.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumnError.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumnError.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumnError.Caption = StringResources.GetString(28896);
			this.gridColumnError.FieldName = StringResources.GetString(29592);
			this.gridColumnError.ImageOptions.ImageIndex = 8;
			this.gridColumnError.Name = StringResources.GetString(29586);
			this.gridColumnError.OptionsColumn.FixedWidth = true;
			this.gridColumnError.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum) });
			this.gridColumnError.Visible = true;
			this.gridColumnError.Width = 80;
			//
			// gridColumnTotal
			//
			this.gridColumnTotal.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumnTotal.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumnTotal.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumnTotal.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumnTotal.Caption = StringResources.GetString(29628);
			this.gridColumnTotal.FieldName = StringResources.GetString(29626);
			this.gridColumnTotal.Name = StringResources.GetString(29615);
			this.gridColumnTotal.OptionsColumn.FixedWidth = true;
			this.gridColumnTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum) });
			this.gridColumnTotal.Visible = true;
			this.gridColumnTotal.Width = 80;
			//
			// barManager
			//
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.mainBar,
			this.statusBar});
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Images = this.imageCollectionSmall;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.loadFromServerItem,
			this.openFileItem,
			this.fileMenuItem,
			this.barGraph,
			this.FileToggleItem,
			this.FileSelectorItem,
			this.marqueeProgressItem,
			this.loadButtonItem,
			this.moduleStatusItem,
			this.statusTextItem,
			this.FilePathItem,
			this.EnableSwitchItem,
			this.ProgressItem,
			this.DownloadButton});
			this.barManager.MaxItemId = 23;
			this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryMarqueeProgress,
			this.FileLookUp,
			this.repositoryProgressBar,
			this.FileLookUpEdit});
			//
			// mainBar
			//
			this.mainBar.BarName = StringResources.GetString(29534);
			this.mainBar.DockCol = 0;
			this.mainBar.DockRow = 0;
			this.mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.fileMenuItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.FileSelectorItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.FilePathItem, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.EnableSwitchItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.DownloadButton),
			new DevExpress.XtraBars.LinkPersistInfo(this.ProgressItem)});
			this.mainBar.OptionsBar.AllowQuickCustomization = false;
			this.mainBar.OptionsBar.DrawDragBorder = false;
			this.mainBar.OptionsBar.UseWholeRow = true;
			this.mainBar.Text = StringResources.GetString(29534);
			//
			// fileMenuItem
			//
			this.fileMenuItem.Caption = StringResources.GetString(29524);
			this.fileMenuItem.Id = 2;
			this.fileMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.openFileItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.loadFromServerItem)});
			this.fileMenuItem.Name = StringResources.GetString(29365);
			//
			// openFileItem
			//
			this.openFileItem.Caption = StringResources.GetString(29352);
			this.openFileItem.Id = 1;
			this.openFileItem.ImageOptions.ImageIndex = 6;
			this.openFileItem.Name = StringResources.GetString(29339);
			this.openFileItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnOpenFileClick);
			//
			// loadFromServerItem
			//
			this.loadFromServerItem.Caption = StringResources.GetString(29316);
			this.loadFromServerItem.Id = 0;
			this.loadFromServerItem.ImageOptions.ImageIndex = 5;
			this.loadFromServerItem.Name = StringResources.GetString(29510);
			this.loadFromServerItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnLoadFromServerClick);
			//
			// FileSelectorItem
			//
			this.FileSelectorItem.Caption = StringResources.GetString(29523);
			this.FileSelectorItem.Edit = this.FileLookUpEdit;
			this.FileSelectorItem.EditWidth = 205;
			this.FileSelectorItem.Id = 9;
			this.FileSelectorItem.Name = StringResources.GetString(30605);
			this.FileSelectorItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.FileSelectorItem.EditValueChanged += new System.EventHandler(this.OnToggleChanged);
			//
			// FileLookUpEdit
			//
			this.FileLookUpEdit.AutoHeight = false;
			this.FileLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.FileLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringResources.GetString(30597), StringResources.GetString(30597), 60, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringResources.GetString(30654), StringResources.GetString(30641), 30, DevExpress.Utils.FormatType.DateTime, StringResources.GetString(30639), true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringResources.GetString(30057), StringResources.GetString(30624), 60, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringResources.GetString(26718), StringResources.GetString(26711), 50, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
			this.FileLookUpEdit.DisplayMember = StringResources.GetString(26701);
			this.FileLookUpEdit.Name = StringResources.GetString(26696);
			this.FileLookUpEdit.PopupWidth = 480;
			this.FileLookUpEdit.ShowFooter = false;
			//
			// FilePathItem
			//
			this.FilePathItem.Caption = StringResources.GetString(26691);
			this.FilePathItem.Edit = this.FileLookUp;
			this.FilePathItem.EditWidth = 168;
			this.FilePathItem.Id = 18;
			this.FilePathItem.Name = StringResources.GetString(26744);
			this.FilePathItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.FilePathItem.EditValueChanged += new System.EventHandler(this.BeginCardMonitoring);
			//
			// FileLookUp
			//
			this.FileLookUp.AutoHeight = false;
			this.FileLookUp.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.FileLookUp.Name = StringResources.GetString(26733);
			//
			// EnableSwitchItem
			//
			this.EnableSwitchItem.Caption = StringResources.GetString(26720);
			this.EnableSwitchItem.Id = 20;
			this.EnableSwitchItem.Name = StringResources.GetString(26632);
			this.EnableSwitchItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnToggleSwitchItemClick);
			//
			// DownloadButton
			//
			this.DownloadButton.Caption = StringResources.GetString(26687);
			this.DownloadButton.Id = 22;
			this.DownloadButton.Name = StringResources.GetString(26673);
			this.DownloadButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDownloadItemClick);
			//
			// ProgressItem
			//
			this.ProgressItem.AutoFillWidth = true;
			this.ProgressItem.Caption = StringResources.GetString(26660);
			this.ProgressItem.Edit = this.repositoryProgressBar;
			this.ProgressItem.EditValue = 12;
			this.ProgressItem.EditWidth = 243;
			this.ProgressItem.Id = 21;
			this.ProgressItem.Name = StringResources.GetString(29784);
			this.ProgressItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.ProgressItem.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
			//
			// repositoryProgressBar
			//
			this.repositoryProgressBar.Maximum = 15;
			this.repositoryProgressBar.Name = StringResources.GetString(29768);
			//
			// statusBar
			//
			this.statusBar.BarName = StringResources.GetString(29819);
			this.statusBar.DockCol = 0;
			this.statusBar.DockRow = 0;
			this.statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.statusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.statusTextItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.moduleStatusItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.loadButtonItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.marqueeProgressItem, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.FileToggleItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.barGraph)});
			this.statusBar.OptionsBar.AllowQuickCustomization = false;
			this.statusBar.OptionsBar.AllowRename = true;
			this.statusBar.OptionsBar.DrawBorder = false;
			this.statusBar.OptionsBar.UseWholeRow = true;
			this.statusBar.Text = StringResources.GetString(29819);
			//
			// statusTextItem
			//
			this.statusTextItem.Caption = StringResources.GetString(29810);
			this.statusTextItem.Id = 15;
			this.statusTextItem.Name = StringResources.GetString(29800);
			//
			// moduleStatusItem
			//
			this.moduleStatusItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.moduleStatusItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
			this.moduleStatusItem.Caption = StringResources.GetString(29725);
			this.moduleStatusItem.Id = 13;
			this.moduleStatusItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(29703))));
			this.moduleStatusItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(29732))));
			this.moduleStatusItem.Name = StringResources.GetString(29888);
			this.moduleStatusItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.moduleStatusItem.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
			//
			// loadButtonItem
			//
			this.loadButtonItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.loadButtonItem.Caption = StringResources.GetString(29940);
			this.loadButtonItem.Id = 11;
			this.loadButtonItem.Name = StringResources.GetString(29933);
			this.loadButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
			this.loadButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowStatusClick);
			//
			// marqueeProgressItem
			//
			this.marqueeProgressItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.marqueeProgressItem.Caption = StringResources.GetString(29855);
			this.marqueeProgressItem.Edit = this.repositoryMarqueeProgress;
			this.marqueeProgressItem.EditWidth = 221;
			this.marqueeProgressItem.Id = 10;
			this.marqueeProgressItem.Name = StringResources.GetString(28786);
			this.marqueeProgressItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.marqueeProgressItem.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
			//
			// repositoryMarqueeProgress
			//
			this.repositoryMarqueeProgress.Name = StringResources.GetString(28775);
			//
			// FileToggleItem
			//
			this.FileToggleItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.FileToggleItem.Caption = StringResources.GetString(28699);
			this.FileToggleItem.Down = true;
			this.FileToggleItem.GroupIndex = 1;
			this.FileToggleItem.Id = 6;
			this.FileToggleItem.Name = StringResources.GetString(28690);
			this.FileToggleItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRefreshClick);
			//
			// barGraph
			//
			this.barGraph.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barGraph.Caption = StringResources.GetString(28672);
			this.barGraph.GroupIndex = 1;
			this.barGraph.Id = 4;
			this.barGraph.Name = StringResources.GetString(28725);
			this.barGraph.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRefreshClick);
			//
			// barDockControlTop
			//
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.barManager;
			this.barDockControlTop.Size = new System.Drawing.Size(1275, 22);
			//
			// barDockControlBottom
			//
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 709);
			this.barDockControlBottom.Manager = this.barManager;
			this.barDockControlBottom.Size = new System.Drawing.Size(1275, 24);
			//
			// barDockControlLeft
			//
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 22);
			this.barDockControlLeft.Manager = this.barManager;
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 687);
			//
			// barDockControlRight
			//
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(1275, 22);
			this.barDockControlRight.Manager = this.barManager;
			this.barDockControlRight.Size = new System.Drawing.Size(0, 687);
			//
			// openFileDialog
			//
			this.openFileDialog.DefaultExt = StringResources.GetString(30472);
			this.openFileDialog.Multiselect = true;
			this.openFileDialog.RestoreDirectory = true;
			this.openFileDialog.Title = StringResources.GetString(30468);
			//
			// PieChart
			//
			this.PieChart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PieChart.Location = new System.Drawing.Point(0, 0);
			this.PieChart.Name = StringResources.GetString(30517);
			this.PieChart.SeriesTemplate.View = pieSeriesView1;
			this.PieChart.Size = new System.Drawing.Size(296, 178);
			this.PieChart.TabIndex = 3;
			//
			// GanttChart
			//
			this.GanttChart.CacheToMemory = true;
			this.GanttChart.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.False;
			this.GanttChart.CrosshairOptions.HighlightPoints = false;
			this.GanttChart.CrosshairOptions.ShowCrosshairLabels = false;
			this.GanttChart.CrosshairOptions.ShowGroupHeaders = false;
			this.GanttChart.CrosshairOptions.ShowOnlyInFocusedPane = false;
			this.GanttChart.Cursor = System.Windows.Forms.Cursors.Hand;
			this.GanttChart.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
			this.GanttChart.Location = new System.Drawing.Point(0, 0);
			this.GanttChart.Name = StringResources.GetString(30508);
			this.GanttChart.Size = new System.Drawing.Size(568, 178);
			this.GanttChart.TabIndex = 10;
			this.GanttChart.ToolTipController = this.ChartToolTip;
			this.GanttChart.ToolTipOptions.ShowForPoints = false;
			this.GanttChart.ObjectHotTracked += new DevExpress.XtraCharts.HotTrackEventHandler(this.ShowActivityHint);
			this.GanttChart.CustomDrawAxisLabel += new DevExpress.XtraCharts.CustomDrawAxisLabelEventHandler(this.FormatTimeAxisLabel);
			//
			// mainSplitContainer
			//
			this.mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainSplitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
			this.mainSplitContainer.Horizontal = false;
			this.mainSplitContainer.Location = new System.Drawing.Point(0, 22);
			this.mainSplitContainer.Name = StringResources.GetString(30506);
			this.mainSplitContainer.Panel1.Controls.Add(this.DayGrid);
			this.mainSplitContainer.Panel1.Text = StringResources.GetString(30675);
			this.mainSplitContainer.Panel2.Controls.Add(this.bottomSplitContainer);
			this.mainSplitContainer.Panel2.Text = StringResources.GetString(30664);
			this.mainSplitContainer.Size = new System.Drawing.Size(1275, 687);
			this.mainSplitContainer.SplitterPosition = 178;
			this.mainSplitContainer.TabIndex = 20;
			this.mainSplitContainer.Text = StringResources.GetString(30506);
			//
			// bottomSplitContainer
			//
			this.bottomSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bottomSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.bottomSplitContainer.Name = StringResources.GetString(30657);
			this.bottomSplitContainer.Panel1.Controls.Add(this.PieChart);
			this.bottomSplitContainer.Panel1.Text = StringResources.GetString(30675);
			this.bottomSplitContainer.Panel2.Controls.Add(this.layoutControl);
			this.bottomSplitContainer.Panel2.Text = StringResources.GetString(30664);
			this.bottomSplitContainer.Size = new System.Drawing.Size(1275, 178);
			this.bottomSplitContainer.SplitterPosition = 296;
			this.bottomSplitContainer.TabIndex = 0;
			this.bottomSplitContainer.Text = StringResources.GetString(30657);
			//
			// layoutControl
			//
			this.layoutControl.Controls.Add(this.infoEdit1);
			this.layoutControl.Controls.Add(this.eventsGrid);
			this.layoutControl.Controls.Add(this.infoEdit4);
			this.layoutControl.Controls.Add(this.infoEdit2);
			this.layoutControl.Controls.Add(this.infoEdit3);
			this.layoutControl.Controls.Add(this.infoEdit5);
			this.layoutControl.Controls.Add(this.GanttChart);
			this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl.Location = new System.Drawing.Point(0, 0);
			this.layoutControl.Name = StringResources.GetString(30702);
			this.layoutControl.Root = this.layoutRoot;
			this.layoutControl.Size = new System.Drawing.Size(969, 178);
			this.layoutControl.TabIndex = 3;
			this.layoutControl.Text = StringResources.GetString(30702);
			//
			// infoEdit1
			//
			this.infoEdit1.Location = new System.Drawing.Point(671, 32);
			this.infoEdit1.MenuManager = this.barManager;
			this.infoEdit1.Name = StringResources.GetString(30623);
			this.infoEdit1.Properties.ReadOnly = true;
			this.infoEdit1.Size = new System.Drawing.Size(289, 20);
			this.infoEdit1.StyleController = this.layoutControl;
			this.infoEdit1.TabIndex = 16;
			//
			// eventsGrid
			//
			this.eventsGrid.Location = new System.Drawing.Point(577, 32);
			this.eventsGrid.MainView = this.eventsGridView;
			this.eventsGrid.MenuManager = this.barManager;
			this.eventsGrid.Name = StringResources.GetString(29554);
			this.eventsGrid.Size = new System.Drawing.Size(383, 137);
			this.eventsGrid.TabIndex = 15;
			this.eventsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.eventsGridView});
			//
			// eventsGridView
			//
			this.eventsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.eventsColumn1,
			this.eventsColumn2,
			this.eventsColumn3,
			this.eventsColumn4});
			this.eventsGridView.GridControl = this.eventsGrid;
			this.eventsGridView.Name = StringResources.GetString(29543);
			this.eventsGridView.OptionsBehavior.Editable = false;
			this.eventsGridView.OptionsBehavior.ReadOnly = true;
			this.eventsGridView.OptionsView.ShowGroupPanel = false;
			this.eventsGridView.OptionsView.ShowIndicator = false;
			//
			// eventsColumn1
			//
			this.eventsColumn1.Caption = StringResources.GetString(29470);
			this.eventsColumn1.DisplayFormat.FormatString = StringResources.GetString(29456);
			this.eventsColumn1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.eventsColumn1.FieldName = StringResources.GetString(29443);
			this.eventsColumn1.Name = StringResources.GetString(29500);
			this.eventsColumn1.Visible = true;
			this.eventsColumn1.VisibleIndex = 0;
			//
			// eventsColumn2
			//
			this.eventsColumn2.Caption = StringResources.GetString(29489);
			this.eventsColumn2.FieldName = StringResources.GetString(29489);
			this.eventsColumn2.Name = StringResources.GetString(29487);
			this.eventsColumn2.Visible = true;
			this.eventsColumn2.VisibleIndex = 1;
			//
			// eventsColumn3
			//
			this.eventsColumn3.Caption = StringResources.GetString(29661);
			this.eventsColumn3.FieldName = StringResources.GetString(29661);
			this.eventsColumn3.Name = StringResources.GetString(29652);
			this.eventsColumn3.Visible = true;
			this.eventsColumn3.VisibleIndex = 2;
			//
			// eventsColumn4
			//
			this.eventsColumn4.AppearanceHeader.Options.UseTextOptions = true;
			this.eventsColumn4.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.eventsColumn4.Caption = StringResources.GetString(29639);
			this.eventsColumn4.FieldName = StringResources.GetString(30102);
			this.eventsColumn4.Name = StringResources.GetString(30089);
			this.eventsColumn4.OptionsColumn.FixedWidth = true;
			this.eventsColumn4.Visible = true;
			this.eventsColumn4.VisibleIndex = 3;
			//
			// infoEdit4
			//
			this.infoEdit4.Location = new System.Drawing.Point(671, 104);
			this.infoEdit4.MenuManager = this.barManager;
			this.infoEdit4.Name = StringResources.GetString(30136);
			this.infoEdit4.Properties.ReadOnly = true;
			this.infoEdit4.Size = new System.Drawing.Size(289, 20);
			this.infoEdit4.StyleController = this.layoutControl;
			this.infoEdit4.TabIndex = 14;
			//
			// infoEdit2
			//
			this.infoEdit2.Location = new System.Drawing.Point(671, 56);
			this.infoEdit2.MenuManager = this.barManager;
			this.infoEdit2.Name = StringResources.GetString(30120);
			this.infoEdit2.Properties.ReadOnly = true;
			this.infoEdit2.Size = new System.Drawing.Size(289, 20);
			this.infoEdit2.StyleController = this.layoutControl;
			this.infoEdit2.TabIndex = 13;
			//
			// infoEdit3
			//
			this.infoEdit3.Location = new System.Drawing.Point(671, 80);
			this.infoEdit3.MenuManager = this.barManager;
			this.infoEdit3.Name = StringResources.GetString(30302);
			this.infoEdit3.Properties.ReadOnly = true;
			this.infoEdit3.Size = new System.Drawing.Size(289, 20);
			this.infoEdit3.StyleController = this.layoutControl;
			this.infoEdit3.TabIndex = 12;
			//
			// infoEdit5
			//
			this.infoEdit5.Location = new System.Drawing.Point(671, 128);
			this.infoEdit5.MenuManager = this.barManager;
			this.infoEdit5.Name = StringResources.GetString(30276);
			this.infoEdit5.Properties.ReadOnly = true;
			this.infoEdit5.Size = new System.Drawing.Size(289, 20);
			this.infoEdit5.StyleController = this.layoutControl;
			this.infoEdit5.TabIndex = 11;
			//
			// layoutRoot
			//
			this.layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutRoot.GroupBordersVisible = false;
			this.layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.chartLayoutItem,
			this.infoTabbedGroup});
			this.layoutRoot.Name = StringResources.GetString(26843);
			this.layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutRoot.Size = new System.Drawing.Size(969, 178);
			this.layoutRoot.TextVisible = false;
			//
			// chartLayoutItem
			//
			this.chartLayoutItem.Control = this.GanttChart;
			this.chartLayoutItem.Location = new System.Drawing.Point(0, 0);
			this.chartLayoutItem.Name = StringResources.GetString(26823);
			this.chartLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.chartLayoutItem.Size = new System.Drawing.Size(568, 178);
			this.chartLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.chartLayoutItem.TextVisible = false;
			//
			// infoTabbedGroup
			//
			this.infoTabbedGroup.Location = new System.Drawing.Point(568, 0);
			this.infoTabbedGroup.Name = StringResources.GetString(26864);
			this.infoTabbedGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
			this.infoTabbedGroup.SelectedTabPage = this.infoGroup;
			this.infoTabbedGroup.Size = new System.Drawing.Size(401, 178);
			this.infoTabbedGroup.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.infoGroup,
			this.eventsGroup});
			//
			// infoGroup
			//
			this.infoGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.infoItem5,
			this.infoItem2,
			this.infoItem4,
			this.infoItem3,
			this.infoItem1});
			this.infoGroup.Location = new System.Drawing.Point(0, 0);
			this.infoGroup.Name = StringResources.GetString(26852);
			this.infoGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
			this.infoGroup.Size = new System.Drawing.Size(387, 141);
			this.infoGroup.Text = StringResources.GetString(26768);
			//
			// infoItem5
			//
			this.infoItem5.Control = this.infoEdit5;
			this.infoItem5.Location = new System.Drawing.Point(0, 96);
			this.infoItem5.Name = StringResources.GetString(26755);
			this.infoItem5.Size = new System.Drawing.Size(387, 45);
			this.infoItem5.Text = StringResources.GetString(26796);
			this.infoItem5.TextSize = new System.Drawing.Size(82, 13);
			//
			// infoItem2
			//
			this.infoItem2.Control = this.infoEdit2;
			this.infoItem2.Location = new System.Drawing.Point(0, 24);
			this.infoItem2.Name = StringResources.GetString(26790);
			this.infoItem2.Size = new System.Drawing.Size(387, 24);
			this.infoItem2.Text = StringResources.GetString(28842);
			this.infoItem2.TextSize = new System.Drawing.Size(82, 13);
			//
			// infoItem4
			//
			this.infoItem4.Control = this.infoEdit4;
			this.infoItem4.Location = new System.Drawing.Point(0, 72);
			this.infoItem4.Name = StringResources.GetString(30324);
			this.infoItem4.Size = new System.Drawing.Size(387, 24);
			this.infoItem4.Text = StringResources.GetString(30305);
			this.infoItem4.TextSize = new System.Drawing.Size(82, 13);
			//
			// infoItem3
			//
			this.infoItem3.Control = this.infoEdit3;
			this.infoItem3.Location = new System.Drawing.Point(0, 48);
			this.infoItem3.Name = StringResources.GetString(30225);
			this.infoItem3.Size = new System.Drawing.Size(387, 24);
			this.infoItem3.Text = StringResources.GetString(30210);
			this.infoItem3.TextSize = new System.Drawing.Size(82, 13);
			//
			// infoItem1
			//
			this.infoItem1.Control = this.infoEdit1;
			this.infoItem1.Location = new System.Drawing.Point(0, 0);
			this.infoItem1.Name = StringResources.GetString(30259);
			this.infoItem1.Size = new System.Drawing.Size(387, 24);
			this.infoItem1.Text = StringResources.GetString(30428);
			this.infoItem1.TextSize = new System.Drawing.Size(82, 13);
			//
			// eventsGroup
			//
			this.eventsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.eventsLayoutItem});
			this.eventsGroup.Location = new System.Drawing.Point(0, 0);
			this.eventsGroup.Name = StringResources.GetString(30416);
			this.eventsGroup.Size = new System.Drawing.Size(387, 141);
			this.eventsGroup.Text = StringResources.GetString(30460);
			//
			// eventsLayoutItem
			//
			this.eventsLayoutItem.Control = this.eventsGrid;
			this.eventsLayoutItem.Location = new System.Drawing.Point(0, 0);
			this.eventsLayoutItem.Name = StringResources.GetString(30453);
			this.eventsLayoutItem.Size = new System.Drawing.Size(387, 141);
			this.eventsLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.eventsLayoutItem.TextVisible = false;
			//
			// MainPanel
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.mainSplitContainer);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = StringResources.GetString(30438);
			this.Size = new System.Drawing.Size(1275, 733);
			this.Text = StringResources.GetString(29997);
			this.Load += new System.EventHandler(this.OnPanelLoad);
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.detailGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryWeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionSmall)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DayGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DayGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FileLookUpEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FileLookUp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryProgressBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryMarqueeProgress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pieSeriesView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PieChart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GanttChart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer.Panel1)).EndInit();
			this.mainSplitContainer.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer.Panel2)).EndInit();
			this.mainSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
			this.mainSplitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bottomSplitContainer.Panel1)).EndInit();
			this.bottomSplitContainer.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bottomSplitContainer.Panel2)).EndInit();
			this.bottomSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bottomSplitContainer)).EndInit();
			this.bottomSplitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
			this.layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.infoEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eventsGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eventsGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infoEdit4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infoEdit2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infoEdit3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infoEdit5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infoTabbedGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infoGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infoItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infoItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infoItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infoItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infoItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eventsGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eventsLayoutItem)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
