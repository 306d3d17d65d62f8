using DevExpress.XtraEditors;

namespace TeltaTix.UI
{
	// The designer's controls (MainPanel.Designer.cs creates them; no file declared them).
	public partial class MainPanel
	{
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn ActivityColumn;
		private System.Drawing.SizeF AutoScaleDimensions;
		private DevExpress.Utils.ToolTipController ChartToolTip;
		private DevExpress.XtraGrid.GridControl DayGrid;
		private DevExpress.XtraBars.BarButtonItem DownloadButton;
		private DevExpress.XtraBars.BarToggleSwitchItem EnableSwitchItem;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit FileLookUp;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit FileLookUpEdit;
		private DevExpress.XtraBars.BarEditItem FilePathItem;
		private DevExpress.XtraBars.BarEditItem FileSelectorItem;
		private DevExpress.XtraBars.BarButtonItem FileToggleItem;
		private DevExpress.XtraCharts.ChartControl GanttChart;
		private DevExpress.XtraCharts.ChartControl PieChart;
		private DevExpress.XtraBars.BarEditItem ProgressItem;
		private System.Drawing.Size Size;
		private DevExpress.XtraEditors.SplitContainerControl bottomSplitContainer;
		private DevExpress.XtraLayout.LayoutControlItem chartLayoutItem;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand detailAttributesBand;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn detailCountColumn;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn detailDisableColumn;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn detailErrorColumn;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn detailModeColumn;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand detailNumberBand;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn detailNumberColumn;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn detailStatusColumn;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn detailSummColumn;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn detailTimeColumn;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn detailTotalColumn;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand detailValuesBand;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn detailWeightColumn;
		private DevExpress.XtraGrid.Columns.GridColumn eventsColumn1;
		private DevExpress.XtraGrid.Columns.GridColumn eventsColumn2;
		private DevExpress.XtraGrid.Columns.GridColumn eventsColumn3;
		private DevExpress.XtraGrid.Columns.GridColumn eventsColumn4;
		private DevExpress.XtraGrid.GridControl eventsGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView eventsGridView;
		private DevExpress.XtraLayout.LayoutControlGroup eventsGroup;
		private DevExpress.XtraLayout.LayoutControlItem eventsLayoutItem;
		private DevExpress.XtraBars.BarSubItem fileMenuItem;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBandCounts;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumnAddType;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumnCount;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumnError;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumnSumm;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumnTime;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumnTotal;
		private DevExpress.Utils.ImageCollection imageCollectionSmall;
		private DevExpress.XtraEditors.TextEdit infoEdit1;
		private DevExpress.XtraEditors.TextEdit infoEdit2;
		private DevExpress.XtraEditors.TextEdit infoEdit3;
		private DevExpress.XtraEditors.TextEdit infoEdit4;
		private DevExpress.XtraEditors.TextEdit infoEdit5;
		private DevExpress.XtraLayout.LayoutControlGroup infoGroup;
		private DevExpress.XtraLayout.LayoutControlItem infoItem1;
		private DevExpress.XtraLayout.LayoutControlItem infoItem2;
		private DevExpress.XtraLayout.LayoutControlItem infoItem3;
		private DevExpress.XtraLayout.LayoutControlItem infoItem4;
		private DevExpress.XtraLayout.LayoutControlItem infoItem5;
		private DevExpress.XtraLayout.TabbedControlGroup infoTabbedGroup;
		private DevExpress.XtraLayout.LayoutControlGroup layoutRoot;
		private DevExpress.XtraBars.BarButtonItem loadButtonItem;
		private DevExpress.XtraBars.BarButtonItem loadFromServerItem;
		private DevExpress.XtraBars.Bar mainBar;
		private DevExpress.XtraEditors.SplitContainerControl mainSplitContainer;
		private DevExpress.XtraBars.BarEditItem marqueeProgressItem;
		private DevExpress.XtraBars.BarStaticItem moduleStatusItem;
		private DevExpress.XtraBars.BarButtonItem openFileItem;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemComboBox1;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox;
		private DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar repositoryMarqueeProgress;
		private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryProgressBar;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryWeight;
		private DevExpress.XtraBars.Bar statusBar;
		private DevExpress.XtraBars.BarStaticItem statusTextItem;
	}
}
