/*
 * Hosts a module panel that lists report templates in a tree and lets the user choose a reporting
 * period, source type and export options. On load it reads the common module settings from the
 * shell and builds the system and user template folders. If the static ReportsList is empty it
 * fills it once, then copies page, style and export settings into static fields that every panel
 * instance shares. It then refreshes the tree and subscribes to list and skin changes. Period
 * shortcuts go through the pageActions delegate table, and progress messages from report building
 * go to the shell or to the wait panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using FastReport;
using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using Polenter.Serialization;

namespace AutoGraphReports.UI
{
	public partial class ReporterPanel : ModuleControl
	{
		private string clipboardFormat = "Подтверждение";

		/// <summary>
		/// Instance strings marked Translatable start with English defaults. These are the values
		/// used unless they are replaced with translated text.
		/// </summary>
		[Translatable]
		public string str_Confirmation = "Confirmation";

		[Translatable]
		public string str_SureConfirmation = "Are you sure you wish to remove the report template under the standard template group?";

		[Translatable]
		public string str_AdditionalFormCaption = "Additional parameters";

		/// <summary>
		/// Thirteen period modes with their display keys. OnPanelLoad binds this array as the
		/// lookup data source and sets DropDownRows to its length, so all thirteen entries show
		/// without scrolling.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] timeSpanComboBoxItems = new LookUpEditItem[13]
		{
			new LookUpEditItem(TimeSpanMode.Today, "Today"),
			new LookUpEditItem(TimeSpanMode.Yesterday, "Yesterday"),
			new LookUpEditItem(TimeSpanMode.WeekToDate, "WeekToDate"),
			new LookUpEditItem(TimeSpanMode.LastWeek, "LastWeek"),
			new LookUpEditItem(TimeSpanMode.MonthToDate, "MonthToDate"),
			new LookUpEditItem(TimeSpanMode.LastMonth, "LastMonth"),
			new LookUpEditItem(TimeSpanMode.QuarterToDate, "QuarterToDate"),
			new LookUpEditItem(TimeSpanMode.LastQuarter, "LastQuarter"),
			new LookUpEditItem(TimeSpanMode.HalfyearToDate, "HalfyearToDate"),
			new LookUpEditItem(TimeSpanMode.LastHalfyear, "LastHalfyear"),
			new LookUpEditItem(TimeSpanMode.YearToDate, "YearToDate"),
			new LookUpEditItem(TimeSpanMode.LastYear, "LastYear"),
			new LookUpEditItem(TimeSpanMode.Free, "Free")
		};

		[Translatable]
		public string str_ChooseElements = "Select ...";

		[Translatable]
		public string str_Clone = "Clone report template";

		[Translatable]
		public string str_EditTemplate = "Edit report template";

		/// <summary>
		/// These static Translatable strings have no initializer and stay null until assigned.
		/// OnPanelLoad copies several of them into ReportsList before that list is built.
		/// </summary>
		[Translatable]
		public static string str_Error;

		[Translatable]
		public static string str_RootGroup;

		[Translatable]
		public static string str_ReportAlreadyExists;

		[Translatable]
		public static string str_GroupAlreadyExists;

		[Translatable]
		public static string str_DynamicGroup;

		[Translatable]
		public static string str_DynamicTripReport;

		[Translatable]
		public static string str_DynamicTabularReport;

		[Translatable]
		public static string str_DynamicFinalReport;

		[Translatable]
		public static string str_Filter;

		[Translatable]
		public static string str_SelectAll;

		[Translatable]
		public static string str_ClearAll;

		[Translatable]
		public static string str_Cancel;

		[Translatable]
		public static string str_Trip;

		[Translatable]
		public static string str_NoData;

		[Translatable]
		public static string str_TripInfo;

		[Translatable]
		public static string str_Model;

		[Translatable]
		public static string str_Created;

		[Translatable]
		public static string str_Version;

		[Translatable]
		public static string str_StageDesc;

		[Translatable]
		public static string str_Status;

		public static readonly SharpSerializerXmlSettings serializerXmlSettings;

		public static Dictionary<string, Type> tripParameters;

		public static Dictionary<string, Type> tabularParameters;

		public static Dictionary<string, Type> finalParameters;

		internal GarraTix.UI.IZennoDor Shell;

		private List<string> visibleReports = new List<string>();

		private string outputFolder;

		private string systemTemplatesPath;

		private Guid elementGuid;

		private bool isClosing;

		private string lastReportId;

		private int currentIndex;

		private readonly RepositoryItem repositoryItem = new RepositoryItem();

		private Report Report;

		private UCWait waitPanel;

		private OperativeReportsListWasChangedDelegate operativeListChanged;

		private ReportTemplateWasChangedDelegate reportTemplateChanged;

		/// <summary>
		/// Filled only outside design mode, so in the designer it stays null. Entry 0 is a null
		/// delegate, so a caller indexing with 0 gets nothing to invoke.
		/// </summary>
		private readonly Action[] pageActions;

		/// <summary>
		/// Page geometry is kept in static fields. Whichever panel last called ApplyPageSettings
		/// decides the values seen by all instances.
		/// </summary>
		private static float extraSettingOne;

		private static float extraSettingTwo;

		private static float extraSettingThree;

		private static float extraSettingFour;

		private static float extraSettingFive;

		private static float bottomMargin;

		private static List<string> defaultFilterList;

		private static List<string> alternateFilterList;

		private static bool hasReportParameters;

		/// <summary>
		/// Both static fields are overwritten by the Apply methods below, so they always reflect
		/// the most recently applied settings object.
		/// </summary>
		internal static AGStyleCollection reportStyles;

		internal static ExportTrackSettings exportSettings;

		private ReportTimeSpan timeSpan = new ReportTimeSpan();

		private Color groupColor = Color.Green;

		private Color focusedColor = Color.Green;

		private Color templateColor = Color.Orange;

		private Color highlightOrangeColor = Color.Orange;

		private Timer refreshTimer;

		private bool hasGroupOption;

		private int focusedNodeId = -1;

		private IContainer components;

		public TreeList tlReportsList;

		private GroupControl reportsGroup;

		private TreeListColumn nameColumn;

		private TreeListColumn reportIdColumn;

		private GroupControl settingsGroup;

		private CheckEdit selectAllCheck;

		private LabelControl filterLabel;

		private LabelControl infoLabel;

		private LayoutControl layoutControl;

		internal PanelControl leftPanel;

		private PanelControl rightPanel;

		private LayoutControlGroup rootLayoutGroup;

		private LayoutControlItem treeLayoutItem;

		private LayoutControlItem panelLayoutItem;

		private SplitterItem splitterItem;

		private LayoutControlItem buttonLayoutItem;

		private LayoutControlItem infoLayoutItem;

		private SimpleButton actionButton;

		private TreeListColumn detailColumn;

		private BarDockControl dockTop;

		private BarDockControl dockBottom;

		private BarDockControl dockLeft;

		private BarDockControl dockRight;

		private BarManager barManager;

		private Bar mainBar;

		private BarButtonItem FilterButton;

		private BarButtonItem exportButton;

		private BarButtonItem detailsButton;

		private BarButtonItem filterButton;

		private RepositoryItemCheckEdit repositoryCheckEdit;

		private TreeListColumn actionColumn;

		private RepositoryItemButtonEdit editTemplateButtonEdit;

		private RepositoryItemButtonEdit cloneButtonEdit;

		private BarButtonItem searchButton;

		private LookUpEdit modeEdit;

		private DateEdit startDate;

		private TimeEdit startTime;

		private DateEdit endDate;

		private TimeEdit endTime;

		private LabelControl periodLabel;

		private ComboBoxEdit sourceTypeCombo;

		private DeviceSelectorControl deviceSelector;

		private BackgroundWorkerWithToken backgroundWorker;

		private EnvironmentSettings environmentSettings;

		private XtraTabControl tabControl;

		private XtraTabPage firstTabPage;

		private XtraTabPage reportTabPage;

		private PanelControl footerPanel;

		private CheckEdit includeHeaders;

		private BarButtonItem exportItem;

		private TreeListColumn editableColumn;

		private BarButtonItem deleteButton;

		private FolderBrowserDialog folderBrowser;

		private SpinEdit durationSpin;

		private SvgImageCollection svgImages;

		private LabelControl statusLabel;

		private BarButtonItem addReportItem;

		private BarButtonItem pasteButton;

		private PopupMenu contextMenu;

		private BarButtonItem menuRenameItem;

		private BarButtonItem menuDeleteItem;

		private PopupMenu treeContextMenu;

		private BarSubItem exportSubItem;

		private BarButtonItem exportPdfItem;

		private BarSubItem columnsMenu;

		private BarButtonItem viewListItem;

		private BarButtonItem viewTreeItem;

		private BarButtonItem sortItem;

		private BarButtonItem filterItem;

		private BarSubItem optionsMenu;

		private BarButtonItem toolsOptionsItem;

		private BarButtonItem toolsRefreshItem;

		private BarButtonItem toolsExitItem;

		private PanelControl statusPanel;

		/// <summary>
		/// The event accessors only add handlers to, and remove them from, the private delegate
		/// field. A handler removed without having been added leaves the field unchanged.
		/// </summary>
		public event OperativeReportsListWasChangedDelegate OperativeReportsListWasChanged
		{
			add
			{
				operativeListChanged += value;
			}
			remove
			{
				operativeListChanged -= value;
			}
		}

		public event ReportTemplateWasChangedDelegate ReportTemplateWasChanged
		{
			add
			{
				reportTemplateChanged += value;
			}
			remove
			{
				reportTemplateChanged -= value;
			}
		}

		/// <summary>
		/// Copies six page values from the settings into the shared static fields, overwriting what
		/// an earlier call stored.
		/// </summary>
		internal static void ApplyPageSettings(ModComSettings settings)
		{
			extraSettingOne = settings.PageWidth;
			extraSettingTwo = settings.PageHeight;
			extraSettingThree = settings.LeftMargin;
			extraSettingFour = settings.RightMargin;
			extraSettingFive = settings.TopMargin;
			bottomMargin = settings.BottomMargin;
		}

		/// <summary>
		/// Resolves the style collection, then re-runs the focused-node handler directly with null
		/// event args so the current selection is handled again under the new style. That handler
		/// must therefore tolerate a null argument.
		/// </summary>
		internal void ApplySelectedStyle(ModComSettings settings)
		{
			reportStyles = Reporter.GetSelectedStyle(settings);
			OnFocusedNodeChanged(tlReportsList, null);
		}

		/// <summary>
		/// Stores the settings object's export track settings in the shared static field.
		/// </summary>
		internal void ApplyExportTrackSettings(ModComSettings settings)
		{
			exportSettings = settings.ExportTrackSettings;
		}

		/// <summary>
		/// Parses the text of the selected combo item as a SourceType member name with the
		/// case-sensitive TryParse overload. No selection, or text such as "xyz" that names no
		/// member, falls back to Operative.
		/// </summary>
		internal SourceType SelectedSourceType
		{
			get
			{
				SourceType result;
				if (sourceTypeCombo.SelectedItem == null || !Enum.TryParse(sourceTypeCombo.SelectedItem.ToString(), out result))
				{
					return SourceType.Operative;
				}
				return result;
			}
		}

		public ReporterPanel()
		{
			InitializeComponent();
			// The designer creates the control without a running shell, so the delegate table is
			// built only at run time.
			if (!base.DesignMode)
			{
				pageActions = new Action[13]
				{
					default(Action),
					ApplyCurrentDayRange,
					ApplyTodayRange,
					ApplyWeekRange,
					ApplyMonthRange,
					ApplyLastHourRange,
					ApplyLastDayRange,
					ApplyLastSevenDaysRange,
					ApplyLastMonthRange,
					ApplyPastHourRange,
					ApplyYesterdayRange,
					ApplyPreviousWeekRange,
					ApplyFreeRange
				};
			}
		}

		private void OnPanelLoad(object sender, EventArgs e)
		{
			// Takes the first entry of the common module settings returned by the shell and uses
			// it for every Apply call below.
			ModComSettings myMSettings = ((GarraTix.IZennoDor)Shell).GetMySettings(SettingsType.Common, ElementType.Module, Guid.Empty, InheritType.Current)[0] as ModComSettings;
			// Builds ModulesFolder\AutoGraphReports\Templates\<two-letter language>, for example
			// ...\Templates\en, so system templates are looked up per interface language.
			systemTemplatesPath = Path.Combine(new string[4]
			{
				Shell.ModulesFolder,
				"AutoGraphReports",
				"Templates",
				Shell.TwoLetterLang
			});
			outputFolder = Shell.GetAbsoluteFileName(Shell.UserDataFolder, myMSettings.UserTemplatesPath, true);
			// The report list is static and built only when it is null or empty, so a second panel
			// reuses it. The translated messages are copied first so that text produced while
			// filling the list uses them.
			if (ReportsList.reports == null || ReportsList.reports.Count == 0)
			{
				ReportsList.str_ReportAlreadyExists = str_ReportAlreadyExists;
				ReportsList.str_GroupAlreadyExists = str_GroupAlreadyExists;
				ReportsList.str_DynamicGroup = str_DynamicGroup;
				ReportsList.str_DynamicTripReport = str_DynamicTripReport;
				ReportsList.str_DynamicTabularReport = str_DynamicTabularReport;
				ReportsList.str_DynamicFinalReport = str_DynamicFinalReport;
				ReportsList.ReFillReportsList(systemTemplatesPath, outputFolder);
			}
			// Settings are applied before the first tree refresh, and ApplySelectedStyle already
			// triggers the focused-node handler once.
			ApplyPageSettings(myMSettings);
			ApplySelectedStyle(myMSettings);
			ApplyExportTrackSettings(myMSettings);
			tlReportsListRefresh(1);
			ReportsList.SetVisibleSettings(visibleReports);
			UpdateToolbarVisibility(null, null);
			// From here on, each change that ReportsList announces refreshes this tree.
			ReportsList.OnChangeReportsList += tlReportsListRefresh;
			((RepositoryItemLookUpEditBase)modeEdit.Properties).DataSource = (object)timeSpanComboBoxItems;
			modeEdit.Properties.DropDownRows = timeSpanComboBoxItems.Length;
			// Skin colors are applied once now and again on every later skin change of the tree.
			ApplySkinColors(tlReportsList.LookAndFeel);
			tlReportsList.LookAndFeel.StyleChanged += OnStyleChanged;
			// The handler detaches itself, so the setup above runs at most once per panel
			// instance.
			base.Load -= OnPanelLoad;
			// Each chained assignment sets the tooltip of the first button and then reuses that
			// same translated string as its caption, for both the clone and the edit editors.
			EditorButton cloneButton = cloneButtonEdit.Buttons[0];
			string cloneText = cloneButtonEdit.Buttons[0].ToolTip = str_Clone;
			cloneButton.Caption = cloneText;
			EditorButton editButton = editTemplateButtonEdit.Buttons[0];
			string editText = editTemplateButtonEdit.Buttons[0].ToolTip = str_EditTemplate;
			editButton.Caption = editText;
		}

		/// <summary>
		/// Passes -1 with the message, so only text is forwarded to the panel's own progress
		/// reporting, with no numeric position.
		/// </summary>
		private void OnReportProgress(object sender, FastReport.ProgressEventArgs e)
		{
			ForwardProgress(-1, e.Message);
		}

		/// <summary>
		/// Progress is dropped when no wait panel exists or the panel is closing, so updates never
		/// reach a wait panel during shutdown.
		/// </summary>
		private void OnWaitProgress(object sender, FastReport.ProgressEventArgs e)
		{
			if (waitPanel != null && !isClosing)
			{
				waitPanel.Progress(-1, e.Message, true);
			}
		}

		private void OnPanelResize(object sender, EventArgs e)
		{
		}

		private void OnPanelPaint(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The only subscription made here is on the tree's LookAndFeel, so sender is that object
		/// and the cast matches it.
		/// </summary>
		private void OnStyleChanged(object sender, EventArgs e)
		{
			ApplySkinColors((UserLookAndFeel)sender);
		}
	}
}
