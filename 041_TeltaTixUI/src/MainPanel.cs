/*
 * Hosts a panel that lists parsed data files, shows them as day rows with expandable detail rows,
 * and draws charts for the focused day. On load it localizes editors and captions, makes sure the
 * data folder exists, and then starts two background tasks: one reads the file list, and a
 * long-running one watches card readers. The file-list result comes back on a pool thread and is
 * marshalled to the UI thread through Invoke before it is applied. Grid events supply display text
 * and master-detail relations, and the focused-row event refreshes the charts while the graph
 * button is down.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using PCSC;
using Tacho.Downloader;
using Tachograph;

#pragma warning disable CRRSP07
namespace TeltaTix.UI
{
   public partial class MainPanel : ModuleControl
   {
      /// <summary>
      /// Must be assigned before the Load event fires, because OnPanelLoad reads UserDataFolder and
      /// Logger from it without a null check.
      /// </summary>
      internal IZennoDor Shell;

      internal static string OutputSuffix;

      internal static string DataFileExtension;

      /// <summary>
      /// Concatenated into the open-dialog filter on load; if it was never assigned, C# string
      /// concatenation treats null as empty.
      /// </summary>
      internal static string SearchPattern;

      internal static string AltFileExtension;

      /// <summary>
      /// 24 × 60 × 60 = 86400 seconds in one day.
      /// </summary>
      private const double SecondsPerDay = 86400.0;

      private Task? loadTask;

      /// <summary>
      /// Passed to darker() when building each palette entry's second colour.
      /// </summary>
      private const double DarkerFactor = 0.65;

      private ISCardContext? cardContext;

      private ISCardMonitor? cardMonitor;

      private DDDFileDownloader? Downloader;

      private EnterPinCode? pinCodeForm;

      private IContainer components;

      private BarManager barManager;

      private Bar barTools;

      private BarDockControl barDockControlTop;

      private BarDockControl barDockControlBottom;

      private BarDockControl barDockControlLeft;

      private BarDockControl barDockControlRight;

      private BarButtonItem barButtonItem1;

      private BarSubItem barSubItem1;

      private BarButtonItem barButtonItem2;

      private OpenFileDialog openFileDialog;

      private BarButtonItem barGraph;

      private BarButtonItem barButtonItem3;

      private GridControl gridControlDays;

      private AdvBandedGridView DayGridView;

      private BandedGridColumn bandedGridColumn1;

      private BandedGridColumn bandedGridColumn2;

      private BandedGridColumn colOnDutyReady;

      private BandedGridColumn colRestRelax;

      private BandedGridColumn colDriving;

      private BandedGridColumn colActiveTaskWork;

      private BandedGridColumn bandedGridColumn3;

      private BandedGridColumn bandedGridColumn4;

      private AdvBandedGridView detailGridView;

      private BandedGridColumn bandedGridColumn5;

      private BandedGridColumn bandedGridColumn6;

      private BandedGridColumn bandedGridColumn7;

      private BandedGridColumn bandedGridColumn8;

      private BandedGridColumn bandedGridColumn9;

      private BandedGridColumn bandedGridColumn10;

      private BandedGridColumn bandedGridColumn11;

      private BandedGridColumn bandedGridColumn12;

      private BandedGridColumn bandedGridColumn13;

      private ImageCollection imageCollection;

      private GridBand gridBand1;

      private GridBand gridBand2;

      private GridBand gridBand3;

      private BandedGridColumn bandedGridColumn14;

      private RepositoryItemImageComboBox repositoryItemSlot;

      private RepositoryItemImageComboBox repositoryItemCrewStatus;

      private RepositoryItemImageComboBox repositoryItemCardStatus;

      private BandedGridColumn bandedGridColumn15;

      private ToolTipController toolTipController;

      private ChartControl chartControl1;

      private BarEditItem barEditItem1;

      private GridBand gridBand4;

      private BandedGridColumn bandedGridColumn16;

      private GridBand gridBand5;

      private ChartControl chartControl2;

      private BarEditItem barEditItem2;

      private RepositoryItemMarqueeProgressBar repositoryItemMarqueeProgressBar;

      private BarStaticItem barStaticItem1;

      private BarButtonItem barButtonItem4;

      private Bar barStatus;

      private BarStaticItem barStaticItem2;

      private SplitContainerControl splitContainerControl1;

      private SplitContainerControl splitContainerControl2;

      private LayoutControl layoutControl;

      private LayoutControlGroup layoutControlGroupRoot;

      private LayoutControlItem layoutControlItem1;

      private TextEdit textEdit1;

      private TextEdit textEdit2;

      private TextEdit textEdit3;

      private TextEdit textEdit4;

      private TextEdit textEdit5;

      private GridControl gridControl2;

      private GridView gridView2;

      private BandedGridColumn gridColumn1;

      private BandedGridColumn gridColumn2;

      private BandedGridColumn gridColumn3;

      private GridColumn gridColumn4;

      private TabbedControlGroup tabbedControlGroup;

      private LayoutControlGroup layoutControlGroup2;

      private LayoutControlItem layoutControlItem2;

      private LayoutControlItem layoutControlItem3;

      private LayoutControlItem layoutControlItem4;

      private LayoutControlItem layoutControlItem5;

      private LayoutControlItem layoutControlItem6;

      private LayoutControlGroup layoutControlGroup3;

      private LayoutControlItem layoutControlItem7;

      private BarEditItem barEditItem3;

      private RepositoryItemLookUpEdit repositoryItemLookUpEdit1;

      private BarToggleSwitchItem barToggleSwitchItem;

      private BarEditItem barEditItem4;

      private RepositoryItemProgressBar repositoryItemProgressBar;

      private BarButtonItem barButtonItem5;

      private RepositoryItemLookUpEdit repositoryItemLookUpEditFiles;

      /// <summary>
      /// These public strings are read when the constructor runs, and OnPanelLoad copies several of
      /// them into editor items and captions, so changing a field after load does not update what
      /// the editors already show.
      /// </summary>
      [Translatable]
      public string str_FilesDDD = StringResources.GetString(31896);

      [Translatable]
      public string str_SlotDriver = StringResources.GetString(31879);

      [Translatable]
      public string str_SlotCoDriver = StringResources.GetString(31932);

      [Translatable]
      public string str_StatusSingle = StringResources.GetString(31926);

      [Translatable]
      public string str_StatusCrew = StringResources.GetString(31908);

      [Translatable]
      public string str_StatusCardInserted = StringResources.GetString(31907);

      [Translatable]
      public string str_StatusCardAbsent = StringResources.GetString(32081);

      [Translatable]
      public string str_Days = StringResources.GetString(32069);

      [Translatable]
      public string str_CardID = StringResources.GetString(32064);

      [Translatable]
      public string str_ColumnDriverName = StringResources.GetString(32120);

      [Translatable]
      public string str_ColumnActivity = StringResources.GetString(32108);

      [Translatable]
      public string str_ColumnFileDate = StringResources.GetString(32103);

      [Translatable]
      public string str_ViewName = StringResources.GetString(32025);

      [Translatable]
      public string str_StartDate = StringResources.GetString(32021);

      [Translatable]
      public string str_EndDate = StringResources.GetString(32014);

      [Translatable]
      public string str_Duration = StringResources.GetString(32001);

      [Translatable]
      public string str_NoData = StringResources.GetString(32056);

      [Translatable]
      public string str_NoModule = StringResources.GetString(32209);

      [Translatable]
      public string str_NoActivity = StringResources.GetString(32150);

      [Translatable]
      public string str_NewFilesArrived = StringResources.GetString(32130);

      [Translatable]
      public string str_SentRequests = StringResources.GetString(32344);

      [Translatable]
      public string str_Downloading = StringResources.GetString(32380);

      [Translatable]
      public string str_Ready = StringResources.GetString(32280);

      [Translatable]
      public string str_NoNewFiles = StringResources.GetString(32278);

      [Translatable]
      public string str_Transferring = StringResources.GetString(32261);

      [Translatable]
      public string str_LastRequest = StringResources.GetString(32292);

      [Translatable]
      public string str_StateOK = StringResources.GetString(32470);

      [Translatable]
      public string str_StateInvalidSign = StringResources.GetString(32449);

      [Translatable]
      public string str_StateInvalidStructure = StringResources.GetString(32499);

      [Translatable]
      public string str_NoDataItem = StringResources.GetString(32413);

      /// <summary>
      /// The resource text with a line break appended, so anything written after it starts on a new
      /// line.
      /// </summary>
      private readonly string requestTag = StringResources.GetString(32405) + Environment.NewLine;

      /// <summary>
      /// Holds only the resource part until OnPanelLoad prefixes it with the user data folder.
      /// </summary>
      private string DataFolder = StringResources.GetString(32394);

      /// <summary>
      /// Filled on load with one entry per activity type, each mapped to the caption of a day-grid
      /// column; Add throws on a duplicate key, so it can only be filled once.
      /// </summary>
      private readonly Dictionary<TA_ActivityType, string> ActivityColors = new Dictionary<TA_ActivityType, string>();

      /// <summary>
      /// Both gates start unsignaled, so any WaitOne on them blocks until Set is called.
      /// </summary>
      private readonly ManualResetEvent readersGate = new ManualResetEvent(initialState: false);

      private readonly ManualResetEvent fileListGate = new ManualResetEvent(initialState: false);

      private readonly PaletteEntry[] ActivityPalette = new PaletteEntry[4]
      {
        new PaletteEntry(Color.DodgerBlue, Color.DodgerBlue.darker(DarkerFactor, null)),
        new PaletteEntry(Color.MediumPurple, Color.MediumPurple.darker(DarkerFactor, null)),
        new PaletteEntry(Color.Green, Color.Green.darker(DarkerFactor, null)),
        new PaletteEntry(Color.Red, Color.Red.darker(DarkerFactor, null))
      };

      private readonly TA_ActivityType[] ActivityTypes = new TA_ActivityType[4]
      {
        TA_ActivityType.Driving,
        TA_ActivityType.RestRelax,
        TA_ActivityType.OnDutyReady,
        TA_ActivityType.ActiveTaskWork
      };

      /// <summary>
      /// Captured once at construction, so it stays on the same date even if the panel is open past
      /// midnight; the display-text handlers use it only as a base date for formatting TimeSpans.
      /// </summary>
      private readonly DateTime today = DateTime.Now.Date;

      /// <summary>
      /// Starts as an empty array rather than null, so code can enumerate it before any file list
      /// arrives.
      /// </summary>
      private string[] FileNames = new string[0];

      public MainPanel()
      {
         InitializeComponent();
      }

      private void OnPanelLoad(object? sender, EventArgs e)
      {
         // In the designer the handler returns without unsubscribing and without touching Shell,
         // which is not assigned there.
         if (DesignMode)
         {
            return;
         }
         // Unsubscribing makes the setup run only once; a second run would throw on the duplicate
         // ActivityColors keys and prefix DataFolder a second time.
         base.Load -= new EventHandler(OnPanelLoad);
         ActivityColors.Add(TA_ActivityType.Driving, gridColumnError.Caption);
         ActivityColors.Add(TA_ActivityType.RestRelax, gridColumnCount.Caption);
         ActivityColors.Add(TA_ActivityType.ActiveTaskWork, gridColumnSumm.Caption);
         ActivityColors.Add(TA_ActivityType.OnDutyReady, gridColumnTime.Caption);
         repositoryWeight.Items[0].Description = str_SlotDriver;
         repositoryWeight.Items[1].Description = str_SlotCoDriver;
         repositoryItemComboBox1.Items[0].Description = str_StatusSingle;
         repositoryItemComboBox1.Items[1].Description = str_StatusCrew;
         repositoryItemImageComboBox.Items[0].Description = str_StatusCardInserted;
         repositoryItemImageComboBox.Items[1].Description = str_StatusCardAbsent;
         PieChart.EmptyChartText.Text = GanttChart.EmptyChartText.Text = str_NoData;
         openFileDialog.Filter = str_FilesDDD + StringResources.GetString(32443) + SearchPattern + StringResources.GetString(32436) + SearchPattern;
         FileLookUpEdit.Columns[0].Caption = str_ColumnDriverName;
         FileLookUpEdit.Columns[1].Caption = str_ColumnFileDate;
         FileLookUpEdit.Columns[2].Caption = str_ColumnActivity;
         FileLookUpEdit.Columns[3].Caption = str_CardID;
         // Joined by plain concatenation, not Path.Combine, so no separator is inserted between
         // the two parts.
         DataFolder = Shell.UserDataFolder + DataFolder;

         bool flag = !Directory.Exists(DataFolder);
         if (flag)
         {
            try
            {
               Directory.CreateDirectory(DataFolder);
            }
            catch
            {
               // If the folder cannot be created, the warning is logged and the method returns
               // before either background task starts, so the panel then gets no file list and no
               // reader watching.
               Shell.Logger.LogWarn(StringResources.GetString(32433) + DataFolder);
               return;
            }
         }

         // ContinueWith with no options also runs when ReadFileList faults or is cancelled, so
         // ApplyFileListResult receives the task in whatever state it ended and must check it
         // itself.
         Task.Factory.StartNew<DownloadOutcome>(ReadFileList).ContinueWith(ApplyFileListResult);
         // LongRunning asks the scheduler for a dedicated thread, so a reader watch that blocks
         // for a long time does not hold a pool thread.
         Task.Factory.StartNew(WatchReaderList, TaskCreationOptions.LongRunning);
      }

      private DownloadOutcome loadDDDFiles(string[] files, string source)
      {
         // Select is lazy: ParseDddFile runs for each path only when the Where below enumerates
         // it, once per file.
         IEnumerable<DDDFile> parsedFiles = files.Select(ParseDddFile);
         // Only parsed files accepted by DelegateCache.Instance.HasFile are turned into file info
         // entries; the result is tagged with source, and an empty input gives an empty outcome.
         return new DownloadOutcome(parsedFiles.Where(DelegateCache.Instance.HasFile).ToArray()
            .Select(CreateFileInfo)
            .ToArray(), source);
      }

      private void ApplyFileListResult(Task<DownloadOutcome> task)
      {
         FileListApplier applier = new FileListApplier();
         applier.Owner = this;
         applier.FileListTask = task;
         // The continuation runs on a pool thread, so the result is applied through Invoke on the
         // UI thread; Invoke is synchronous and blocks the pool thread until ApplyFileList
         // returns.
         Invoke(new Action(applier.ApplyFileList));
      }

      private void OnDayColumnDisplayText(object? sender, CustomColumnDisplayTextEventArgs e)
      {
         TimeSpan? timeSpan = null;
         // The four activity time columns format their TimeSpan value; ActivityColumn falls
         // through with timeSpan still null and so always gets a blank display text, and any other
         // column keeps its default text.
         if (e.Column == gridColumnError || e.Column == gridColumnTime || e.Column == gridColumnCount || e.Column == gridColumnSumm)
         {
            timeSpan = e.Value as TimeSpan?;
         }
         else if (e.Column != ActivityColumn)
         {
            return;
         }

         // A TimeSpan is shown by adding it to today's midnight and formatting that DateTime with
         // the resource format string; for example, 2:30 becomes today at 02:30. Null or zero
         // shows as blank, and a span of one day or more lands on a later date.
         e.DisplayText = (!timeSpan.HasValue || timeSpan.Value == TimeSpan.Zero) ? "" : today.Date.Add(timeSpan.Value).ToString(StringResources.GetString(32607));
      }

      private void OnMasterRowGetChildList(object? sender, MasterRowGetChildListEventArgs e)
      {
         // Rows that are not DFileItemDay, such as group rows, give null here.
         DFileItemDay dFileItemDay = DayGridView.GetRow(e.RowHandle) as DFileItemDay;
         MasterRowGetChildListEventArgs masterRowGetChildListEventArgs = e;
         int num;
         if (dFileItemDay != null)
         {
            num = 0;
         }
         else
         {
            num = 1;
         }

         // num is 0 only for a day row, which then exposes its source file's Items as the detail
         // list; any other row gets a null child list.
         masterRowGetChildListEventArgs.ChildList = ((num != 0) ? null : dFileItemDay.From.Items);
      }

      private void OnMasterRowGetRelationCount(object? sender, MasterRowGetRelationCountEventArgs e)
      {
         // Every master row reports exactly one relation, and the child-list handler decides
         // whether it actually has children.
         e.RelationCount = 1;
      }

      private void OnMasterRowGetLevelDefaultView(object? sender, MasterRowGetLevelDefaultViewEventArgs e)
      {
         // detailGridView acts as the pattern view that each expanded day's detail view is built
         // from.
         e.DefaultView = detailGridView;
      }

      private void OnMasterRowGetRelationName(object? sender, MasterRowGetRelationNameEventArgs e)
      {
         // The relation name comes from a resource string, while the caption shown to the user is
         // set separately from str_ViewName in the handler below.
         e.RelationName = StringResources.GetString(32597);
      }

      private void OnMasterRowGetRelationDisplayCaption(object? sender, MasterRowGetRelationNameEventArgs e)
      {
         e.RelationName = str_ViewName;
      }

      private void OnDetailColumnDisplayText(object? sender, CustomColumnDisplayTextEventArgs e)
      {
         // Detail rows are drawn by copies of detailGridView, so their columns are not the
         // designer instances; matching by FieldName is what makes the formatting apply inside
         // every expanded day.
         string fieldName = e.Column.FieldName;
         if (fieldName != detailCountColumn.FieldName
            && fieldName != detailTimeColumn.FieldName
            && fieldName != detailSummColumn.FieldName
            && fieldName != detailErrorColumn.FieldName
            && fieldName != detailTotalColumn.FieldName)
         {
            return;
         }

         // Null or zero shows as blank; any other value is formatted, like the day grid, as
         // today's midnight plus the span.
         TimeSpan? timeSpan = e.Value as TimeSpan?;
         e.DisplayText = (!timeSpan.HasValue || timeSpan.Value == TimeSpan.Zero) ? "" : today.Date.Add(timeSpan.Value).ToString(StringResources.GetString(32595));
      }

      private void OnDayFocusedRowChanged(object? sender, FocusedRowChangedEventArgs e)
      {
         // A focus change to a non-day row, such as a group row, is ignored and leaves the charts
         // as they are.
         DFileItemDay dFileItemDay = DayGridView.GetRow(e.FocusedRowHandle) as DFileItemDay;
         if (dFileItemDay == null)
         {
            return;
         }

         // Charts are refilled only while barGraph is down; otherwise they keep the
         // previously focused day.
         if (barGraph.Down)
         {
            // ShowData and FillPieChart both receive the same Items list of the focused day's
            // file.
            ShowData(dFileItemDay.From.Items, false);
            FillPieChart(dFileItemDay.From.Items);
         }
      }
   }
}
