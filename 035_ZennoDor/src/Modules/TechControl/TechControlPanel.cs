/*
 * Shows a grid of one device's inspected objects with how much of each tech-control interval is
 * left, colours each row by alert level, and opens the inspection, history and interval-correction
 * dialogs. UpdateData sets the device and reads its objects, parameters and time zone, then loads
 * current mileages on a pool thread and applies them on the UI thread, where RebuildTable clears
 * and refills the DataTable through FillTable. A hidden notification column in every row holds the
 * worst level of that row's parameters; OnRowStyle colours rows by it and OnRowFilter filters on
 * it. Footer cells come from OnCustomSummary using the same current values. Export and print go
 * through OnExport, which keeps export options between runs in TechControl.PrintSettings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
// ReSharper disable StringIndexOfIsCultureSpecific.1
// ReSharper disable LocalizableElement
// ReSharper disable LoopCanBeConvertedToQuery
namespace ZennoDor.Modules.TechControl
{
    public partial class TechControlPanel : ModuleControl
    {
        #region Translation

        /// <summary>
        /// Fields marked TranslatableAttribute hold the UI texts. The values of NameStr,
        /// DescriptionStr, PredictedDateStr and NotificationStr are also the DataTable column names
        /// and grid field names. Changing that text changes the keys that FillTable, RebuildTable,
        /// OnRowStyle, OnRowFilter and OnCustomSummary look up.
        /// </summary>
        [TranslatableAttribute]
        public String TechControlStr = @"Tech control";
        [TranslatableAttribute]
        public String PageStr = @"Page";
        [TranslatableAttribute]
        public String OfStr = @"of";
        [TranslatableAttribute]
        public String NameStr = @"Name";
        [TranslatableAttribute]
        public String DescriptionStr = @"Description";
        [TranslatableAttribute]
        public String PredictedDateStr = @"Predicted date";
        /// <summary>
        /// Name of the hidden column that holds each row's NotificationFilter value, which drives
        /// row colour and filtering.
        /// </summary>
        [TranslatableAttribute]
        public String NotificationStr = @"Notification";
        /// <summary>
        /// First line of every parameter column caption, placed above the parameter caption and
        /// unit.
        /// </summary>
        [TranslatableAttribute]
        public String LeftOnStr = @"Left on";
        [TranslatableAttribute]
        public String NoItemsStr = @"No items";
        [TranslatableAttribute]
        public String DoInspectionQuestionStr = @"Do inspection?";
        [TranslatableAttribute]
        public String CurrentValuesStr = @"Current values";
        /// <summary>
        /// Added as a second line in a cell once the remaining time is zero or less, or the
        /// remaining numeric value is below zero.
        /// </summary>
        [TranslatableAttribute]
        public String IntervalExceededStr = @"Interval exceeded";

        #endregion

        #region Fields

        /// <summary>
        /// Alias of the time-based parameter. It gets no threshold, is shown as a time span instead
        /// of a number, and is left out of the inspection and correction dialogs.
        /// </summary>
        private const String DateTimeStr = @"DateTime";
        /// <summary>
        /// Stays Empty until the history dialog closes for the first time; after that, every later
        /// opening reuses the last size.
        /// </summary>
        private Size m_formSize = Size.Empty;
        private readonly IZennoDor m_shell;
        private readonly TechControl m_tc;
        private readonly DataTable m_techControlDataTable = new DataTable();
        private readonly Type m_stringType = typeof(String);
        private readonly Type m_notificationType = typeof(NotificationFilter);
        /// <summary>
        /// Guid.Empty until UpdateData runs. The report header is skipped while it is empty, and
        /// SetBusyState and ReportProgress pass their device guid on only when it matches.
        /// </summary>
        private Guid m_device = Guid.Empty;
        /// <summary>
        /// Set to null when a load returns no result. A null value keeps the Intervals button
        /// disabled and makes its handler return at once.
        /// </summary>
        private PrmMileage[] m_currentValues;
        private InspectedObject[] m_objects;
        private readonly Dictionary<String, Double> m_additionalParamValues = new Dictionary<String, Double>();
        private DevPrmInfo[] m_parameters;
        /// <summary>
        /// Time of the last known mileage. The time-left cells and the DateTime footer are measured
        /// from it.
        /// </summary>
        private DateTime m_lastPrmMileageDateTime = DateTime.MinValue;
        /// <summary>
        /// Predicted dates keyed by object display name, replaced on every completed load.
        /// </summary>
        private Dictionary<String, DateTime> m_objectsToPredictedDates = new Dictionary<String, DateTime>();
        /// <summary>
        /// Device time zone used to show predicted dates and passed to the dialogs.
        /// </summary>
        private TimeZoneInfo m_timeZone;
        /// <summary>
        /// Read only by OnFocusChanged. A change made through SetBusyState takes effect on the next
        /// selection change or rebuild.
        /// </summary>
        private Boolean m_isBusy;
        /// <summary>
        /// Raised by each UpdateData call, so a load that finishes late can tell it is no longer
        /// the latest.
        /// </summary>
        private Int32 m_loadVersion;
        /// <summary>
        /// Taken from the constructor's runCalculationAction and called by the Calculate button.
        /// The constructor does not check it for null, so the click needs a non-null action.
        /// </summary>
        private readonly Action m_recalculateIntervalsAction;
        public Action OnMileageUpdatedAction { get; set; }

        /// <summary>
        /// Дата последнего обновления
        /// </summary>
        public DateTime LastUpdateDateTime { get; set; }

        #endregion

        #region Designer fields

        private IContainer components;
        private CustomGridControl m_techControlGrid;
        private CustomGridView m_techControlGridView;
        private BarManager m_barManager;
        private BarSubItem m_exportSubItem;
        private BarButtonItem m_exportReportToImageButton;
        private BarButtonItem m_exportReportToPdfButton;
        private BarButtonItem m_exportReportToExcelButton;
        private BarButtonItem m_exportReportToTxtButton;
        private BarButtonItem m_exportReportToCsvButton;
        private BarButtonItem m_exportReportToRtfButton;
        private BarButtonItem m_exportReportToHtmlButton;
        private BarButtonItem m_exportReportToXlsxButton;
        private BarButtonItem m_exportReportToMhtButton;
        private BarButtonItem m_printReportButton;
        private BarDockControl m_barDockControlTop;
        private BarDockControl m_barDockControlBottom;
        private BarDockControl m_barDockControlLeft;
        private BarDockControl m_barDockControlRight;
        private PopupMenu m_popupMenu;
        private BarButtonItem m_doInspectionBarItem;
        private PanelControl m_bottomPanel;
        private SimpleButton m_refresh;
        private ProgressBarControl m_progress;
        internal SimpleButton m_runCalculationButton;
        private SimpleButton m_inspectionHistoryButton;
        private SimpleButton m_recalculateIntervalsButton;

        #endregion

        #region Constructor

        /// <summary>
        /// Marked as an error so code cannot call it. It only builds the controls and leaves
        /// m_shell and m_tc null.
        /// </summary>
        [Obsolete(@"Please, use constructor with parameters", true)]
        public TechControlPanel()
        {
            InitializeComponents();
        }

        /// <summary>
        /// Throws ArgumentNullException for a null shell or tc.
        /// </summary>
        public TechControlPanel(IZennoDor shell, TechControl tc, Action runCalculationAction)
        {
            #region Contract

            if (shell == null)
            {
                throw new ArgumentNullException(@"shell");
            }
            if (tc == null)
            {
                throw new ArgumentNullException(@"tc");
            }

            #endregion

            // Controls must exist before InitializeOffsetComponents and the event subscriptions
            // below attach handlers to them.
            InitializeComponents();
            InitializeOffsetComponents();
            m_shell = shell;
            m_tc = tc;
            m_recalculateIntervalsAction = runCalculationAction;
            CustomGridPanel.Initialize(m_techControlGridView, shell);
            m_techControlGridView.PopupMenuShowing += OnPopupMenuShowingHandler;
            // Changing the grid's filter value calls RefreshData, which runs CustomRowFilter again
            // so OnRowFilter applies the new level.
            m_techControlGridView.FilterValueChanged += OnRefreshButtonClick;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Handed to the inspection and correction dialogs as a callback. It reads m_device when
        /// called, not when the dialog is created.
        /// </summary>
        private PrmMileage[] GetPrmMileageOnPeriod(DateTime startDate, CancellationToken cancellationToken)
        {
            return m_tc.UpdatePrmMileages(m_device, startDate, cancellationToken);
        }

        /// <summary>
        /// Restores the grid layout only when the stored settings are ViewSettings; any other
        /// settings object is ignored.
        /// </summary>
        private void OnLoadSettings(Object sender, ControlSettingsEventArgs e)
        {
            var settings = e.Settings as ViewSettings;
            if (settings != null)
            {
                RestoreLayout(settings.GridLayout);
            }
        }

        /// <summary>
        /// Saves the layout only into ViewSettings objects; any other settings object is left
        /// unchanged.
        /// </summary>
        private void OnSaveSettings(Object sender, ControlSettingsEventArgs e)
        {
            var settings = e.Settings as ViewSettings;
            if (settings != null)
            {
                settings.GridLayout = SaveLayout();
            }
        }

        /// <summary>
        /// The DataTable is bound once here; after that, RebuildTable only changes its columns and
        /// rows. If a visible column exists at load time, the first one gets a fixed width of 30
        /// that cannot be resized.
        /// </summary>
        private void OnPanelLoad(Object sender, EventArgs e)
        {
            m_techControlGrid.DataSource = m_techControlDataTable;
            GridColumn column = m_techControlGridView.VisibleColumns.Cast<GridColumn>().FirstOrDefault();
            if (column != null)
            {
                column.OptionsColumn.FixedWidth = true;
                column.OptionsColumn.AllowSize = false;
                column.Width = 30;
            }
            m_progress.Visible = false;
        }

        /// <summary>
        /// Ignores calls for any device other than the one currently shown, so a busy state
        /// reported for another device does not lock this view.
        /// </summary>
        public void SetBusyState(Boolean isBusy, Guid deviceGuid)
        {
            if (m_device == deviceGuid)
            {
                m_isBusy = isBusy;
            }
        }

        /// <summary>
        /// Control.Invoke needs a window handle, so calls made before the handle exists are
        /// dropped. Invoke blocks the calling thread until ShowProgress has run on the UI thread.
        /// </summary>
        public void ReportProgress(Int32 percent, Guid deviceGuid)
        {
            if (!IsHandleCreated)
            {
                return;
            }

            m_progress.Invoke(new Action(() => ShowProgress(deviceGuid, percent)));
        }

        /// <summary>
        /// Drops objects and parameters, so FillTable returns early and the grid ends with no
        /// columns and no footer. m_device, m_currentValues and the predicted dates are kept.
        /// </summary>
        public void ClearData()
        {
            m_objects = null;
            m_additionalParamValues.Clear();
            m_parameters = null;
            RebuildTable();
        }

        /// <summary>
        /// Must be called on the UI thread. TaskScheduler.FromCurrentSynchronizationContext below
        /// throws InvalidOperationException when there is no current synchronization context.
        /// </summary>
        public void UpdateData(Guid currentDevice)
        {
            m_device = currentDevice;
            m_objects = m_shell.GetInspectedObjects(m_device);
            m_parameters = m_shell.DeviceSettings.GetDeviceTechControlParameters(m_device);
            m_timeZone = m_shell.GetDeviceTimeZone(m_device);
            m_additionalParamValues.Clear();
            if (m_parameters != null)
            {
                if (m_parameters.Length != 0)
                {
                    foreach (var parameter in m_parameters)
                    {
                        // The DateTime parameter has no numeric threshold, so it is skipped here.
                        if (!parameter.alias.Equals(DateTimeStr))
                        {
                            // Dictionary.Add throws ArgumentException when two parameters share an
                            // alias.
                            m_additionalParamValues.Add(parameter.alias, m_tc.GetThreshold(m_device, parameter.alias));
                        }
                    }
                }
            }
            m_refresh.Enabled = m_inspectionHistoryButton.Enabled = m_recalculateIntervalsButton.Enabled = false;
            // The buttons stay disabled until the background load finishes; the continuation runs
            // on the UI thread, where the grid and buttons can be touched safely.
            // Only the most recent load is applied; results of earlier loads are dropped.
            var loadVersion = ++m_loadVersion;
            // The load runs on a thread-pool thread with no cancellation. The continuation is
            // queued on the context captured here.
            Task.Factory.StartNew<PrmMileagesOnPeriod>(GetMileagesOnPeriod, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default)
                .ContinueWith(task =>
                {
                    if (loadVersion != m_loadVersion)
                    {
                        // Reading Exception marks a faulted stale task's exception as observed, so
                        // the exception is not reported later as unobserved.
                        var ignored = task.Exception;
                        return;
                    }
                    _currentValuesLoader_RunWorkerCompleted(task);
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Runs on the pool thread and reads m_device at that moment. If a newer UpdateData has
        /// already changed it, the version check discards this result.
        /// </summary>
        private PrmMileagesOnPeriod GetMileagesOnPeriod()
        {
            return m_tc.GetPrmMileagesOnPeriod(m_device, CancellationToken.None);
        }

        /// <summary>
        /// Runs on the UI thread after the load. It stores the values, rebuilds the grid, and then
        /// enables History and Intervals according to what was loaded.
        /// </summary>
        void _currentValuesLoader_RunWorkerCompleted(Task<PrmMileagesOnPeriod> task)
        {
            var result = AsyncHelper.UnwrapTaskResult(task);
            if (result != null)
            {
                m_currentValues = result.Mileages;
                m_lastPrmMileageDateTime = result.DateTime;
            }
            else
            {
                // With no result, "time since last mileage" is measured from now, so the time-left
                // values start from the current instant.
                m_currentValues = null;
                m_lastPrmMileageDateTime = DateTime.UtcNow;
            }

            m_objectsToPredictedDates = m_tc.GetPredictedTimes(m_device);
            RebuildTable();
            InspectionHistory[] inspectionHistoryArray = m_tc.GetInspectionHistory(m_device);
            // History is enabled only when at least one inspection record exists for the device.
            m_inspectionHistoryButton.Enabled = inspectionHistoryArray.Length != 0;
            m_recalculateIntervalsButton.Enabled = m_currentValues != null;
        }

        /// <summary>
        /// Grid columns are regenerated from the table on every rebuild, so widths, fixing and
        /// summary types are applied again each time.
        /// </summary>
        private void RebuildTable()
        {
            m_techControlDataTable.Columns.Clear();
            m_techControlDataTable.Rows.Clear();
            FillTable();
            m_techControlGridView.PopulateColumns(m_techControlDataTable);
            // An empty table, with no objects, shows no footer row.
            m_techControlGridView.OptionsView.ShowFooter = m_techControlDataTable.Columns.Count > 0;
            if (m_techControlGridView.Columns.Cast<GridColumn>().Any())
            {
                // Name, Description and Predicted date are fixed to the left only when parameter
                // columns follow them, so they stay visible while the wider parameter columns
                // scroll.
                if (!m_techControlGridView.Columns.Cast<GridColumn>().Last().FieldName.Equals(PredictedDateStr))
                {
                    var nameColumn = m_techControlGridView.Columns.ColumnByFieldName(NameStr);
                    if (nameColumn != null)
                    {
                        nameColumn.Fixed = FixedStyle.Left;
                    }
                    var descriptionColumn = m_techControlGridView.Columns.ColumnByFieldName(DescriptionStr);
                    if (descriptionColumn != null)
                    {
                        descriptionColumn.Fixed = FixedStyle.Left;
                    }
                    var predictedDateColumn = m_techControlGridView.Columns.ColumnByFieldName(PredictedDateStr);
                    if (predictedDateColumn != null)
                    {
                        predictedDateColumn.Fixed = FixedStyle.Left;
                    }
                }
            }
            foreach (GridColumn column in m_techControlGridView.Columns)
            {
                // Custom summaries make the footer text come from OnCustomSummary.
                column.SummaryItem.SummaryType = SummaryItemType.Custom;
                try
                {
                    // If GetBestWidth throws, that column keeps its current width and the loop
                    // continues with the next column.
                    column.Width = column.GetBestWidth();
                }
                catch
                {
                }
            }
            // Re-evaluates the Inspection button after the rows change, because the selection may
            // now be empty.
            OnFocusChanged(m_techControlGridView);
        }

        /// <summary>
        /// Builds one row per inspected object. Parameter columns are added the first time any
        /// object uses an alias, so column order follows first appearance across objects.
        /// </summary>
        private void FillTable()
        {
            if (m_objects == null || m_objects.Length == 0)
            {
                return;
            }
            // Holds the NotificationFilter value for colouring and filtering and is mapped as
            // hidden.
            m_techControlDataTable.Columns.Add(NotificationStr, m_notificationType).ColumnMapping = MappingType.Hidden;
            var innerNameColumn = m_techControlDataTable.Columns.Add(NameStr, m_stringType);
            var innerDescriptionColumn = m_techControlDataTable.Columns.Add(DescriptionStr, m_stringType);
            var innerPredictedDateColumn = m_techControlDataTable.Columns.Add(PredictedDateStr, m_stringType);
            // Captured once so every row's time-left value is measured against the same instant.
            var now = DateTime.UtcNow;
            foreach (var inspectedObject in m_objects)
            {
                var row = m_techControlDataTable.NewRow();
                row.SetField(NameStr, inspectedObject.GetDisplayName());
                row.SetField(DescriptionStr, inspectedObject.GetDescription());
                DateTime predictedDateTime;
                // The lookup is by display name, so objects that share a display name show the
                // same predicted date.
                if (m_objectsToPredictedDates.TryGetValue(inspectedObject.GetDisplayName(), out predictedDateTime))
                {
                    // Converted into the device time zone and shown in day.month.year 24-hour
                    // form.
                    row.SetField(PredictedDateStr, TimeZoneInfo.ConvertTime(predictedDateTime, m_timeZone).ToString(@"dd.MM.yyyy HH:mm:ss"));
                }

                // Without device parameters, a row has only name, description and date, and it is
                // never highlighted.
                if (m_parameters == null)
                {
                    row.SetField(NotificationStr, NotificationFilter.WithoutNotice);
                    m_techControlDataTable.Rows.Add(row);
                    continue;
                }

                var levels = new List<NotificationFilter>();
                var techControlParameters = inspectedObject.GetTechControlParameters();
                for (var index = 0; index < techControlParameters.Length; index++)
                {
                    var techControlParameter = techControlParameters[index];
                    // A parameter of the object that the device does not configure gets no column
                    // and no level.
                    var parameter = m_parameters.FirstOrDefault(p => p.alias.Equals(techControlParameter.GetAlias()));
                    if (parameter == null)
                    {
                        continue;
                    }

                    String techControlRow;
                    if (!m_techControlDataTable.Columns.Contains(techControlParameter.GetAlias()))
                    {
                        var column = m_techControlDataTable.Columns.Add(techControlParameter.GetAlias(), m_stringType);
                        var columnName = parameter.caption;
                        if (!String.IsNullOrEmpty(parameter.unit))
                        {
                            if (!techControlParameter.GetAlias().Equals(DateTimeStr))
                            {
                                columnName += Environment.NewLine + parameter.unit;
                            }
                        }
                        // For caption "Mileage" with unit "km", the header reads "Left on",
                        // "Mileage", "km" on three lines. The DateTime column never gets a unit
                        // line.
                        column.Caption = String.Format("{0}\r\n{1}", LeftOnStr, columnName);
                    }
                    if (techControlParameter.GetAlias().Equals(DateTimeStr))
                    {
                        var timeDifference = m_tc.GetTimeDifference(m_device, inspectedObject, techControlParameter, m_lastPrmMileageDateTime, now);
                        levels.Add(CalculateNotificationLevel(techControlParameter, timeDifference));
                        // A custom TimeSpan format prints no sign, so 2 days 3 hours 4 minutes 5
                        // seconds shows as "02.03:04:05". A span one day in the past shows as
                        // "01.00:00:00", with only the added text below marking it as past.
                        techControlRow = timeDifference.ToString(@"dd\.hh\:mm\:ss");
                        // Zero time left already counts as exceeded. For numeric values, only a
                        // negative difference does.
                        if (timeDifference <= TimeSpan.Zero)
                        {
                            techControlRow += Environment.NewLine + IntervalExceededStr;
                        }
                    }
                    else
                    {
                        var difference = m_tc.GetDifference(m_device, inspectedObject, techControlParameter, m_currentValues);
                        levels.Add(CalculateNotificationLevel(techControlParameter, difference));
                        // Formatted with the parameter's own format string, so decimals follow the
                        // device settings.
                        techControlRow = difference.ToString(parameter.format);
                        if (difference < 0)
                        {
                            techControlRow += Environment.NewLine + IntervalExceededStr;
                        }
                    }

                    // Cells for aliases this object lacks stay DBNull, because their columns exist
                    // only through other objects.
                    row.SetField(techControlParameter.GetAlias(), techControlRow);
                }
                // The row's level is the worst level among its parameters.
                row.SetField(NotificationStr, CalculateNotificationLevel(levels));
                m_techControlDataTable.Rows.Add(row);
            }
        }

        /// <summary>
        /// Alert is checked first. With Alert 100 and Reminder 500, a difference of 50 gives Alert,
        /// 300 gives Reminder and 600 gives WithoutNotice. Both comparisons include the threshold
        /// value itself.
        /// </summary>
        private static NotificationFilter CalculateNotificationLevel(TechControlParameter parameter, Double difference)
        {
            if (difference <= parameter.Alert)
            {
                return NotificationFilter.Alert;
            }

            if (difference <= parameter.Reminder)
            {
                return NotificationFilter.Reminder;
            }

            return NotificationFilter.WithoutNotice;
        }

        /// <summary>
        /// Alert and Reminder are read as hours, and both sides add the same now, so this compares
        /// the span with the hour thresholds strictly. With Alert 24 and Reminder 72, 10 hours
        /// gives Alert, 30 hours gives Reminder and 100 hours gives WithoutNotice.
        /// </summary>
        private static NotificationFilter CalculateNotificationLevel(TechControlParameter parameter, TimeSpan difference)
        {
            var now = DateTime.UtcNow;
            var dateTime = now.Add(difference);
            if (dateTime < now.AddHours(parameter.Alert))
            {
                return NotificationFilter.Alert;
            }

            if (dateTime < now.AddHours(parameter.Reminder))
            {
                return NotificationFilter.Reminder;
            }

            return NotificationFilter.WithoutNotice;
        }

        /// <summary>
        /// Returns the most severe level present. An empty collection, from an object with no
        /// matched parameters, gives WithoutNotice.
        /// </summary>
        private static NotificationFilter CalculateNotificationLevel(ICollection<NotificationFilter> levels)
        {
            if (levels.Contains(NotificationFilter.Alert))
            {
                return NotificationFilter.Alert;
            }
            if (levels.Contains(NotificationFilter.Reminder))
            {
                return NotificationFilter.Reminder;
            }
            return NotificationFilter.WithoutNotice;
        }

        /// <summary>
        /// Reruns the grid's row filtering and summaries over the unchanged table; no data is
        /// reloaded.
        /// </summary>
        private void OnRefreshButtonClick(Object sender, EventArgs e)
        {
            m_techControlGridView.RefreshData();
        }

        private void RunCalibrationProcedure(Object sender, ItemClickEventArgs e)
        {
            StartCalibrationForm();
        }

        /// <summary>
        /// Opens the inspection dialog for the objects whose names are not among the checked rows.
        /// On OK, the entered values are saved off the UI thread.
        /// </summary>
        private void StartCalibrationForm()
        {
            if (m_objects.Length == 0)
            {
                return;
            }
            // The grid is bound to the DataTable, so its data source is seen here as the table's
            // DataView.
            var view = m_techControlGridView.DataSource as DataView;
            if (view == null)
            {
                return;
            }
            var excludedDevices = new List<String>(m_techControlGridView.SelectedRowsCount);
            foreach (var rowHandle in m_techControlGridView.GetSelectedRows())
            {
                // Row handles follow the grid's sort and filter, so each one is mapped back to the
                // index of its table row.
                var rowIndex = m_techControlGridView.GetDataSourceRowIndex(rowHandle);
                var dataRow = view.Table.Rows.GetRow(rowIndex);
                // If any checked row cannot be resolved, the whole inspection is abandoned rather
                // than run on a partial list.
                if (dataRow == null)
                {
                    return;
                }
                excludedDevices.Add((String)dataRow[NameStr]);
            }
            // Keeps only objects whose display name is not in the list gathered from the checked
            // rows.
            var selectedObjects = m_objects.Where(io => !excludedDevices.Contains(io.GetDisplayName())).ToArray();
            // Distinct non-empty aliases, without DateTime, each mapped to its device threshold.
            // Distinct comes before ToDictionary, so no duplicate key can occur.
            var techControlParameters = selectedObjects.SelectMany(io => io.GetTechControlParameters()).Where(io => !String.IsNullOrEmpty(io.GetAlias())).Select(tc => tc.GetAlias()).Where(alias => !alias.Equals(DateTimeStr)).Distinct().ToDictionary(pp => pp, x => m_tc.GetThreshold(m_device, x));
            var objectNames = selectedObjects.Select(io => io.GetDisplayName()).ToArray();
            var mainForm = InspectionForm.Create(m_timeZone, techControlParameters, m_parameters, objectNames, GetPrmMileageOnPeriod);
            m_shell.OpenToolForm(mainForm);
            // Any result other than OK leaves all data unchanged.
            if (mainForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Values are read from the dialog on the UI thread before the background task starts,
            // so the task does not touch the form.
            var lastDt = mainForm.GetLastMileageTime();
            var comment = mainForm.GetComment();
            var performer = mainForm.GetPerformer();
            var mileages = mainForm.GetMileages();
            var corrections = mainForm.GetCorrections();
            // UpdateInspection runs off the UI thread; OnInspectionUpdated is queued back on the
            // UI thread's context.
            Task.Factory.StartNew(() => UpdateInspection(selectedObjects, lastDt, comment, performer, mileages, corrections))
                .ContinueWith(task => OnInspectionUpdated(task), TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// When the grid has no rows, "No items" is drawn centred in the empty area.
        /// </summary>
        void OnCustomDrawNoDataToDisplayHandler(Object sender, CustomDrawEventArgs e)
        {
            var gridView = (GridView)sender;
            if (gridView.RowCount > 0)
            {
                return;
            }
            var drawString = new StringFormat
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Center
            };
            e.Graphics.DrawString(NoItemsStr, e.Appearance.Font, Brushes.Black, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height), drawString);
        }

        /// <summary>
        /// Only PDF, XLS, TXT, CSV, RTF, HTML, XLSX and Print get handlers. The image and MHT items
        /// get none and are hidden in InitializeComponents.
        /// </summary>
        private void InitializeOffsetComponents()
        {
            m_exportReportToPdfButton.ItemClick += OnExportReportToPdfHandler;
            m_exportReportToExcelButton.ItemClick += OnExportReportToExcelHandler;
            m_exportReportToTxtButton.ItemClick += OnExportReportToTxtHandler;
            m_exportReportToCsvButton.ItemClick += OnExportReportToCsvHandler;
            m_exportReportToRtfButton.ItemClick += OnExportReportToRtfHandler;
            m_exportReportToHtmlButton.ItemClick += OnExportReportToHtmlHandler;
            m_exportReportToXlsxButton.ItemClick += OnExportReportToXlsxHandler;
            m_printReportButton.ItemClick += OnPrintReportHandler;
        }

        /// <summary>
        /// Builds a printable document from the grid, applies saved export options or the default
        /// page layout, saves it in the chosen format, then stores the export options for the next
        /// run.
        /// </summary>
        private void OnExport(Extension extension)
        {
            if (m_techControlDataTable == null)
            {
                return;
            }
            foreach (GridColumn column in m_techControlGridView.Columns)
            {
                if (m_techControlGridView.VisibleColumns.Contains(column))
                {
                    column.UnboundType = UnboundColumnType.Object;
                }
            }
            var printingSystem = new PrintingSystem();
            // Scales the document to fit one page wide.
            printingSystem.Document.AutoFitToPagesWidth = 1;
            var printableComponentLink = new PrintableComponentLink(printingSystem);
            printableComponentLink.Component = m_techControlGrid;
            // Saved export options are reused when present. The default landscape A4 layout
            // applies only when there are none or when restoring them throws.
            if (TechControl.PrintSettings != null)
            {
                try
                {
                    using (var stream = new MemoryStream(TechControl.PrintSettings))
                    {
                        printingSystem.ExportOptions.RestoreFromStream(stream);
                    }
                }
                catch
                {
                    DoDefaultLayout(printableComponentLink);
                }
            }
            else
            {
                DoDefaultLayout(printableComponentLink);
            }
            // The header and footer handlers must be attached before CreateDocument, because the
            // areas are built while the document is created.
            printableComponentLink.CreateReportHeaderArea += OnHandleCreateReportHeaderAreaHandler;
            printableComponentLink.CreateMarginalFooterArea += HandleCreateFooterAreaEvent;
            printableComponentLink.CreateDocument();
            try
            {
                // The file name is the translated title followed by local time as yyyyMMddHHmmss.
                var name = String.Format(@"{0}_{1:yyyyMMddHHmmss}", TechControlStr, DateTime.Now);
                printableComponentLink.SaveDocument(extension, name, this);
                using (var stream = new MemoryStream())
                {
                    // Options the user picked during this save are written back, so the next
                    // export starts from them.
                    printingSystem.ExportOptions.SaveToStream(stream);
                    TechControl.PrintSettings = stream.ToArray();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets landscape A4 with margins of left 5, right 5, top 70 and bottom 40, in hundredths
        /// of an inch.
        /// </summary>
        private static void DoDefaultLayout(LinkBase printableComponentLink)
        {
            printableComponentLink.Landscape = true;
            printableComponentLink.Margins = new Margins(5, 5, 70, 40);
            printableComponentLink.PaperKind = System.Drawing.Printing.PaperKind.A4;
        }

        private void OnHandleCreateReportHeaderAreaHandler(Object sender, CreateAreaEventArgs e)
        {
            // With no device chosen, no report header is added.
            if (m_device == Guid.Empty)
            {
                return;
            }
            var deviceName = m_shell.GetDeviceName(m_device);
            // Joins title, current local time and device name with underscores; the time uses the
            // culture's default format.
            var headerString = String.Format(@"{0}_{1}_{2}", TechControlStr, DateTime.Now, deviceName);
            var link = sender as PrintableComponentLink;
            if (link != null)
            {
                link.HandleCreateReportHeaderArea(e, headerString, null);
            }
        }

        private void HandleCreateFooterAreaEvent(Object sender, CreateAreaEventArgs e)
        {
            var link = sender as PrintableComponentLink;
            if (link != null)
            {
                // String.Concat leaves {0} and {1} as literal placeholders for
                // HandleCreateFooterArea to fill with page number and page count.
                link.HandleCreateFooterArea(e, String.Concat(PageStr, @" {0} ", OfStr, @" {1}"));
            }
        }

        /// <summary>
        /// Cancels every editor request, so cells can never be edited, in addition to the view
        /// being read-only.
        /// </summary>
        private void OnCancel(Object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Wired to the Inspection button in the bottom panel, which opens the same dialog as the
        /// context-menu item.
        /// </summary>
        void _updateNowLinkLabel_LinkClicked(Object sender, EventArgs e)
        {
            StartCalibrationForm();
        }

        void OnSelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            OnFocusChanged((GridView)sender);
        }

        /// <summary>
        /// Inspection is allowed only with at least one checked row and while the current device is
        /// not busy.
        /// </summary>
        private void OnFocusChanged(ColumnView sender)
        {
            m_refresh.Enabled = sender.SelectedRowsCount > 0 && !m_isBusy;
        }

        /// <summary>
        /// Colours a row by its hidden level: Alert gets half-transparent red and Reminder
        /// half-transparent yellow, both with light text. Negative handles are not data rows and
        /// are skipped.
        /// </summary>
        void OnRowStyle(Object sender, RowStyleEventArgs e)
        {
            var gridView = (GridView)sender;
            if (e.RowHandle < 0)
            {
                return;
            }
            var view = gridView.DataSource as DataView;
            if (view == null)
            {
                return;
            }
            var rowIndex = gridView.GetDataSourceRowIndex(e.RowHandle);
            var dataRow = view.Table.Rows.GetRow(rowIndex);
            if (dataRow == null)
            {
                return;
            }
            var level = (NotificationFilter)dataRow[NotificationStr];
            if (level == NotificationFilter.Alert)
            {
                e.Appearance.BackColor = Color.FromArgb(128, Color.Red);
                e.Appearance.ForeColor = Color.GhostWhite;
                return;
            }
            if (level == NotificationFilter.Reminder)
            {
                e.Appearance.BackColor = Color.FromArgb(128, Color.Yellow);
                e.Appearance.ForeColor = Color.GhostWhite;
            }
        }

        /// <summary>
        /// Combines the grid's own visibility decision with the selected level. A filter value of 0
        /// lets every level through; any other value keeps only rows with exactly that level.
        /// </summary>
        void OnRowFilter(Object sender, RowFilterEventArgs e)
        {
            var view = (CustomGridView)sender;
            var v = view.DataSource as DataView;
            if (v == null)
            {
                return;
            }
            var dataRow = v.Table.Rows.GetRow(e.ListSourceRow);
            if (dataRow == null || dataRow.ItemArray.Length <= 0)
            {
                return;
            }
            var selectedLevel = view.GetFilterValue();
            var rowLevel = (NotificationFilter)dataRow[NotificationStr];
            e.Visible = e.Visible && (selectedLevel == 0 || selectedLevel == rowLevel);
            // Handled tells the grid to use the visibility set here instead of its default.
            e.Handled = true;
        }

        /// <summary>
        /// Fills footer cells only in the Finalize stage. The Name column shows the "Current
        /// values:" label, the DateTime column shows time since the last mileage, and other columns
        /// show the device's current value for that alias.
        /// </summary>
        void OnCustomSummary(Object sender, CustomSummaryEventArgs e)
        {
            if (e.SummaryProcess != CustomSummaryProcess.Finalize)
            {
                return;
            }
            var item = e.Item as GridColumnSummaryItem;
            if (item == null)
            {
                return;
            }
            if (item.FieldName.Equals(NameStr))
            {
                e.TotalValue = String.Concat(CurrentValuesStr, @":");
                return;
            }
            if (m_parameters == null)
            {
                return;
            }
            // Looked up before the DateTime check, but the DateTime branch does not use it.
            var parameter = m_parameters.FirstOrDefault(p => p.alias.Equals(item.FieldName));
            if (item.FieldName.Equals(DateTimeStr))
            {
                var difference = m_tc.GetTimeDifference(m_device, m_lastPrmMileageDateTime);
                e.TotalValue = difference.ToString(@"dd\.hh\:mm\:ss");
                return;
            }
            var value = m_tc.GetDevicePrmMileage(m_device, item.FieldName, m_currentValues);
            String val;
            if (parameter == null)
            {
                // Without a matching parameter, the value uses the default number format.
                val = value.Value.ToString();
            }
            else
            {
                val = value.Value.ToString(parameter.format);
            }
            e.TotalValue = val;
        }

        /// <summary>
        /// Right-aligns every cell except Name and Description, including the predicted date.
        /// </summary>
        void OnCustomDrawNumericCell(Object sender, RowCellCustomDrawEventArgs e)
        {
            var columnName = e.Column.FieldName;
            if (columnName.Equals(NameStr) || columnName.Equals(DescriptionStr))
            {
                return;
            }
            e.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        }

        /// <summary>
        /// Left-aligns only the Name footer, which holds the "Current values:" label.
        /// </summary>
        void OnCustomDrawNumericFooter(Object sender, FooterCellCustomDrawEventArgs e)
        {
            if (!e.Column.FieldName.Equals(NameStr))
            {
                return;
            }
            e.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
        }

        void OnRunCalculationButtonClick(Object sender, EventArgs e)
        {
            m_recalculateIntervalsAction();
        }

        /// <summary>
        /// The dialog opens at the size it had when last closed, and its size is remembered again
        /// after it closes.
        /// </summary>
        void OnInspectionHistoryButtonClick(Object sender, EventArgs e)
        {
            var inspectionHistoryForm = InspectionHistoryForm.Create(m_tc, m_device, m_parameters, m_timeZone, m_shell.GetDeviceName(m_device));
            m_shell.OpenToolForm(inspectionHistoryForm);
            if (m_formSize != Size.Empty)
            {
                inspectionHistoryForm.Size = m_formSize;
            }
            DialogResult result = inspectionHistoryForm.ShowDialog(this);
            m_formSize = inspectionHistoryForm.Size;
        }

        /// <summary>
        /// Пересчитывает интервалы от фиксированной отметки общего пробега
        /// </summary>
        private void OnRecalculateIntervalsButtonClick(Object sender, EventArgs e)
        {
            // Without current values there is nothing to correct, and the button is disabled in
            // that case.
            if (m_currentValues == null)
            {
                return;
            }

            // The same distinct, non-empty, non-DateTime aliases as in the inspection dialog,
            // taken from every object this time.
            var items = m_objects.SelectMany(iObject => iObject.GetTechControlParameters()).Where(object1 => !String.IsNullOrEmpty(object1.GetAlias())).Select(tc => tc.GetAlias()).Where(alias => !alias.Equals(DateTimeStr)).Distinct();
            DateTime? rewriteTime = m_tc.GetRewriteTime(m_device);
            DateTime dateTime;
            // With no stored rewrite time, the dialog starts from the last mileage time converted
            // into the device time zone.
            if (!rewriteTime.HasValue)
            {
                var timeZone = m_shell.GetDeviceTimeZone(m_device);
                dateTime = TimeZoneInfo.ConvertTime(m_lastPrmMileageDateTime, timeZone);
            }
            else
            {
                dateTime = rewriteTime.Value;
            }
            // Each alias is paired with the device's current value. The result is built with
            // ToArray so the dialog receives a fixed array.
            var form = CorrectionForm.Create(items.Select(alias => GetPrmMileageForGenerator(alias)).ToArray(), dateTime, m_parameters, m_shell, m_timeZone, GetPrmMileageOnPeriod);
            if (form.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // Only on OK is the additional mileage stored, followed by a mileage-changed call with
            // the dialog's preserve choice.
            m_tc.SetAdditionalMileageWithEngineHours(m_device, form.GetAdditionalMileage());
            m_tc.OnMileageChanged(m_device, m_currentValues, form.PreserveMileage);
        }

        /// <summary>
        /// Returns the current value of one alias, used as the starting point for the correction
        /// dialog.
        /// </summary>
        private ParameterValue GetPrmMileageForGenerator(String parameterAlias)
        {
            return m_tc.GetDevicePrmMileage(m_device, parameterAlias, m_currentValues);
        }

        /// <summary>
        /// Inspection in the context menu is enabled only when rows are checked. The menu is shown
        /// at the click point converted to screen coordinates.
        /// </summary>
        private void OnPopupMenuShowingHandler(Object sender, PopupMenuShowingEventArgs e)
        {
            m_doInspectionBarItem.Enabled = m_techControlGridView.SelectedRowsCount > 0;
            m_popupMenu.ShowPopup(m_techControlGridView.GridControl.PointToScreen(e.Point));
        }

        /// <summary>
        /// Print goes through the same export path with Extension.None instead of a file format.
        /// </summary>
        private void OnPrintReportHandler(Object sender, ItemClickEventArgs e)
        {
            OnExport(Extension.None);
        }

        private void OnExportReportToPdfHandler(Object sender, ItemClickEventArgs e)
        {
            OnExport(Extension.Pdf);
        }

        private void OnExportReportToExcelHandler(Object sender, ItemClickEventArgs e)
        {
            OnExport(Extension.Xls);
        }

        private void OnExportReportToTxtHandler(Object sender, ItemClickEventArgs e)
        {
            OnExport(Extension.Txt);
        }

        private void OnExportReportToCsvHandler(Object sender, ItemClickEventArgs e)
        {
            OnExport(Extension.Csv);
        }

        private void OnExportReportToRtfHandler(Object sender, ItemClickEventArgs e)
        {
            OnExport(Extension.Rtf);
        }

        private void OnExportReportToHtmlHandler(Object sender, ItemClickEventArgs e)
        {
            OnExport(Extension.Html);
        }

        private void OnExportReportToXlsxHandler(Object sender, ItemClickEventArgs e)
        {
            OnExport(Extension.Xlsx);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Disposes the components container, which owns the bar manager and popup menu, before the
        /// base dispose.
        /// </summary>
        protected override void Dispose(Boolean disposing)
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

        /// <summary>
        /// Builds the grid, bar manager, popup menu and bottom button panel. It also attaches the
        /// grid and panel event handlers the rest of the class depends on.
        /// </summary>
        private void InitializeComponents()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(TechControlPanel));
            m_techControlGrid = new CustomGridControl();
            m_techControlGridView = new CustomGridView();
            m_barManager = new BarManager(components);
            m_barDockControlTop = new BarDockControl();
            m_barDockControlBottom = new BarDockControl();
            m_barDockControlLeft = new BarDockControl();
            m_barDockControlRight = new BarDockControl();
            m_printReportButton = new BarButtonItem();
            m_exportSubItem = new BarSubItem();
            m_exportReportToImageButton = new BarButtonItem();
            m_exportReportToPdfButton = new BarButtonItem();
            m_exportReportToExcelButton = new BarButtonItem();
            m_exportReportToTxtButton = new BarButtonItem();
            m_exportReportToCsvButton = new BarButtonItem();
            m_exportReportToRtfButton = new BarButtonItem();
            m_exportReportToHtmlButton = new BarButtonItem();
            m_exportReportToXlsxButton = new BarButtonItem();
            m_exportReportToMhtButton = new BarButtonItem();
            m_doInspectionBarItem = new BarButtonItem();
            m_popupMenu = new PopupMenu(components);
            m_bottomPanel = new PanelControl();
            m_recalculateIntervalsButton = new SimpleButton();
            m_inspectionHistoryButton = new SimpleButton();
            m_runCalculationButton = new SimpleButton();
            m_progress = new ProgressBarControl();
            m_refresh = new SimpleButton();
            ((ISupportInitialize)m_techControlGrid).BeginInit();
            ((ISupportInitialize)m_techControlGridView).BeginInit();
            ((ISupportInitialize)m_barManager).BeginInit();
            ((ISupportInitialize)m_popupMenu).BeginInit();
            ((ISupportInitialize)m_bottomPanel).BeginInit();
            m_bottomPanel.SuspendLayout();
            ((ISupportInitialize)m_progress.Properties).BeginInit();
            // Layout and initialization are suspended while properties are set, then resumed once
            // at the end.
            SuspendLayout();
            //
            // m_techControlGrid
            //
            m_techControlGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_techControlGrid.Location = new Point(0, 0);
            m_techControlGrid.MainView = m_techControlGridView;
            m_techControlGrid.Margin = new Padding(3, 3, 3, 0);
            m_techControlGrid.MenuManager = m_barManager;
            m_techControlGrid.Name = "m_techControlGrid";
            m_techControlGrid.Size = new Size(657, 397);
            m_techControlGrid.TabIndex = 0;
            m_techControlGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { m_techControlGridView });
            //
            // m_techControlGridView
            //
            m_techControlGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            m_techControlGridView.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
            m_techControlGridView.FocusRectStyle = DrawFocusRectStyle.None;
            m_techControlGridView.GridControl = m_techControlGrid;
            m_techControlGridView.Name = "m_techControlGridView";
            // Read-only together with OnCancel means no cell can be edited.
            m_techControlGridView.OptionsBehavior.ReadOnly = true;
            m_techControlGridView.OptionsCustomization.AllowFilter = false;
            m_techControlGridView.OptionsCustomization.AllowGroup = false;
            m_techControlGridView.OptionsCustomization.AllowQuickHideColumns = false;
            m_techControlGridView.OptionsFind.AlwaysVisible = true;
            m_techControlGridView.OptionsFind.FindDelay = 100;
            // The find panel is always shown and filters 100 ms after typing.
            m_techControlGridView.OptionsFind.FindMode = FindMode.Always;
            m_techControlGridView.OptionsFind.ShowClearButton = false;
            m_techControlGridView.OptionsFind.ShowFindButton = false;
            m_techControlGridView.OptionsMenu.EnableColumnMenu = false;
            m_techControlGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            m_techControlGridView.OptionsSelection.MultiSelect = true;
            // Selection is made through row checkboxes. SelectedRowsCount and GetSelectedRows
            // return the checked rows used by StartCalibrationForm and OnFocusChanged.
            m_techControlGridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
            m_techControlGridView.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
            m_techControlGridView.OptionsView.ShowFooter = false;
            m_techControlGridView.OptionsView.RowAutoHeight = true;
            m_techControlGridView.OptionsView.ShowGroupPanel = false;
            m_techControlGridView.OptionsView.ShowIndicator = false;
            m_techControlGridView.CustomDrawCell += OnCustomDrawNumericCell;
            m_techControlGridView.CustomDrawFooterCell += OnCustomDrawNumericFooter;
            m_techControlGridView.RowStyle += OnRowStyle;
            m_techControlGridView.CustomSummaryCalculate += OnCustomSummary;
            m_techControlGridView.SelectionChanged += OnSelectionChanged;
            m_techControlGridView.CustomDrawEmptyForeground += OnCustomDrawNoDataToDisplayHandler;
            m_techControlGridView.ShowingEditor += OnCancel;
            m_techControlGridView.CustomRowFilter += OnRowFilter;
            //
            // m_barManager
            //
            m_barManager.AllowCustomization = false;
            m_barManager.DockControls.Add(m_barDockControlTop);
            m_barManager.DockControls.Add(m_barDockControlBottom);
            m_barManager.DockControls.Add(m_barDockControlLeft);
            m_barManager.DockControls.Add(m_barDockControlRight);
            // The bar manager attaches its dock controls and menus to this panel.
            m_barManager.Form = this;
            m_barManager.Items.AddRange(new BarItem[]
            {
                m_printReportButton,
                m_exportSubItem,
                m_exportReportToImageButton,
                m_exportReportToPdfButton,
                m_exportReportToExcelButton,
                m_exportReportToTxtButton,
                m_exportReportToCsvButton,
                m_exportReportToRtfButton,
                m_exportReportToHtmlButton,
                m_exportReportToXlsxButton,
                m_exportReportToMhtButton,
                m_doInspectionBarItem
            });
            // MaxItemId must stay above every bar item id so new items get unique pelrimex.
            m_barManager.MaxItemId = 51;
            //
            // m_barDockControlTop
            //
            m_barDockControlTop.CausesValidation = false;
            m_barDockControlTop.Dock = DockStyle.Top;
            m_barDockControlTop.Location = new Point(0, 0);
            m_barDockControlTop.Manager = m_barManager;
            m_barDockControlTop.Size = new Size(657, 0);
            //
            // m_barDockControlBottom
            //
            m_barDockControlBottom.CausesValidation = false;
            m_barDockControlBottom.Dock = DockStyle.Bottom;
            m_barDockControlBottom.Location = new Point(0, 430);
            m_barDockControlBottom.Manager = m_barManager;
            m_barDockControlBottom.Size = new Size(657, 0);
            //
            // m_barDockControlLeft
            //
            m_barDockControlLeft.CausesValidation = false;
            m_barDockControlLeft.Dock = DockStyle.Left;
            m_barDockControlLeft.Location = new Point(0, 0);
            m_barDockControlLeft.Manager = m_barManager;
            m_barDockControlLeft.Size = new Size(0, 430);
            //
            // m_barDockControlRight
            //
            m_barDockControlRight.CausesValidation = false;
            m_barDockControlRight.Dock = DockStyle.Right;
            m_barDockControlRight.Location = new Point(657, 0);
            m_barDockControlRight.Manager = m_barManager;
            m_barDockControlRight.Size = new Size(0, 430);
            //
            // m_printReportButton
            //
            m_printReportButton.Caption = "Print";
            m_printReportButton.ImageIndex = 25;
            m_printReportButton.Name = "m_printReportButton";
            //
            // m_exportSubItem
            //
            m_exportSubItem.Caption = "Export";
            m_exportSubItem.ImageIndex = 33;
            m_exportSubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(m_exportReportToImageButton),
                new LinkPersistInfo(m_exportReportToPdfButton),
                new LinkPersistInfo(m_exportReportToExcelButton),
                new LinkPersistInfo(m_exportReportToTxtButton),
                new LinkPersistInfo(m_exportReportToCsvButton),
                new LinkPersistInfo(m_exportReportToRtfButton),
                new LinkPersistInfo(m_exportReportToHtmlButton),
                new LinkPersistInfo(m_exportReportToXlsxButton),
                new LinkPersistInfo(m_exportReportToMhtButton)
            });
            m_exportSubItem.Name = "m_exportSubItem";
            //
            // m_exportReportToImageButton
            //
            m_exportReportToImageButton.Caption = "Image";
            m_exportReportToImageButton.ImageIndex = 34;
            m_exportReportToImageButton.Name = "m_exportReportToImageButton";
            // Hidden and given no click handler, so image export is never offered.
            m_exportReportToImageButton.Visibility = BarItemVisibility.Never;
            //
            // m_exportReportToPdfButton
            //
            m_exportReportToPdfButton.Caption = "PDF";
            m_exportReportToPdfButton.ImageIndex = 35;
            m_exportReportToPdfButton.Name = "m_exportReportToPdfButton";
            //
            // m_exportReportToExcelButton
            //
            m_exportReportToExcelButton.Caption = "XLS";
            m_exportReportToExcelButton.ImageIndex = 36;
            m_exportReportToExcelButton.Name = "m_exportReportToExcelButton";
            //
            // m_exportReportToTxtButton
            //
            m_exportReportToTxtButton.Caption = "TXT";
            m_exportReportToTxtButton.ImageIndex = 37;
            m_exportReportToTxtButton.Name = "m_exportReportToTxtButton";
            //
            // m_exportReportToCsvButton
            //
            m_exportReportToCsvButton.Caption = "CSV";
            m_exportReportToCsvButton.ImageIndex = 38;
            m_exportReportToCsvButton.Name = "m_exportReportToCsvButton";
            //
            // m_exportReportToRtfButton
            //
            m_exportReportToRtfButton.Caption = "RTF";
            m_exportReportToRtfButton.ImageIndex = 39;
            m_exportReportToRtfButton.Name = "m_exportReportToRtfButton";
            //
            // m_exportReportToHtmlButton
            //
            m_exportReportToHtmlButton.Caption = "HTML";
            m_exportReportToHtmlButton.ImageIndex = 40;
            m_exportReportToHtmlButton.Name = "m_exportReportToHtmlButton";
            //
            // m_exportReportToXlsxButton
            //
            m_exportReportToXlsxButton.Caption = "XLSX";
            m_exportReportToXlsxButton.ImageIndex = 41;
            m_exportReportToXlsxButton.Name = "m_exportReportToXlsxButton";
            //
            // m_exportReportToMhtButton
            //
            m_exportReportToMhtButton.Caption = "MHT";
            m_exportReportToMhtButton.ImageIndex = 42;
            m_exportReportToMhtButton.Name = "m_exportReportToMhtButton";
            // Hidden and given no click handler, so MHT export is never offered.
            m_exportReportToMhtButton.Visibility = BarItemVisibility.Never;
            //
            // m_doInspectionBarItem
            //
            m_doInspectionBarItem.Caption = "Inspection";
            m_doInspectionBarItem.ImageIndex = 49;
            m_doInspectionBarItem.Name = "m_doInspectionBarItem";
            m_doInspectionBarItem.ItemClick += RunCalibrationProcedure;
            //
            // m_popupMenu
            //
            m_popupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(m_doInspectionBarItem),
                new LinkPersistInfo(m_exportSubItem),
                new LinkPersistInfo(m_printReportButton)
            });
            m_popupMenu.Manager = m_barManager;
            m_popupMenu.Name = "m_popupMenu";
            //
            // m_bottomPanel
            //
            m_bottomPanel.Controls.Add(m_recalculateIntervalsButton);
            m_bottomPanel.Controls.Add(m_inspectionHistoryButton);
            m_bottomPanel.Controls.Add(m_runCalculationButton);
            m_bottomPanel.Controls.Add(m_progress);
            m_bottomPanel.Controls.Add(m_refresh);
            m_bottomPanel.Dock = DockStyle.Bottom;
            m_bottomPanel.Location = new Point(0, 397);
            m_bottomPanel.Margin = new Padding(3, 0, 3, 3);
            m_bottomPanel.Name = "m_bottomPanel";
            m_bottomPanel.Size = new Size(657, 33);
            m_bottomPanel.TabIndex = 5;
            //
            // m_recalculateIntervalsButton
            //
            m_recalculateIntervalsButton.Location = new Point(187, 5);
            m_recalculateIntervalsButton.Name = "m_recalculateIntervalsButton";
            m_recalculateIntervalsButton.Size = new Size(75, 23);
            m_recalculateIntervalsButton.TabIndex = 4;
            m_recalculateIntervalsButton.Text = "Intervals";
            m_recalculateIntervalsButton.Click += OnRecalculateIntervalsButtonClick;
            //
            // m_inspectionHistoryButton
            //
            m_inspectionHistoryButton.Location = new Point(112, 5);
            m_inspectionHistoryButton.Name = "m_inspectionHistoryButton";
            m_inspectionHistoryButton.Size = new Size(69, 23);
            m_inspectionHistoryButton.TabIndex = 3;
            m_inspectionHistoryButton.Text = "History";
            m_inspectionHistoryButton.Click += OnInspectionHistoryButtonClick;
            //
            // m_runCalculationButton
            //
            m_runCalculationButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // Starts disabled; nothing in InitializeComponents enables it.
            m_runCalculationButton.Enabled = false;
            m_runCalculationButton.Location = new Point(556, 5);
            m_runCalculationButton.Name = "m_runCalculationButton";
            m_runCalculationButton.Size = new Size(95, 23);
            m_runCalculationButton.TabIndex = 2;
            m_runCalculationButton.Text = "Calculate";
            m_runCalculationButton.Click += OnRunCalculationButtonClick;
            //
            // m_progress
            //
            m_progress.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_progress.Location = new Point(425, 5);
            m_progress.MenuManager = m_barManager;
            m_progress.Name = "m_progress";
            m_progress.Size = new Size(125, 23);
            m_progress.TabIndex = 1;
            //
            // m_refresh
            //
            m_refresh.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            // Starts disabled; RebuildTable and selection changes enable it through
            // OnFocusChanged.
            m_refresh.Enabled = false;
            m_refresh.Image = (Image)resources.GetObject("m_refresh.Image");
            m_refresh.Location = new Point(5, 5);
            m_refresh.Name = "m_refresh";
            m_refresh.Size = new Size(100, 23);
            m_refresh.TabIndex = 0;
            m_refresh.Text = "Inspection";
            // The button labelled Inspection opens the inspection dialog.
            m_refresh.Click += _updateNowLinkLabel_LinkClicked;
            //
            // TechControlPanel
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_bottomPanel);
            Controls.Add(m_techControlGrid);
            Controls.Add(m_barDockControlLeft);
            Controls.Add(m_barDockControlRight);
            Controls.Add(m_barDockControlBottom);
            Controls.Add(m_barDockControlTop);
            Name = "TechControlPanel";
            Size = new Size(657, 430);
            Text = "Tech control";
            // Settings events from the base module control save and restore the grid layout. Load
            // binds the table once the panel is shown.
            SaveSettings += OnSaveSettings;
            LoadSettings += OnLoadSettings;
            Load += OnPanelLoad;
            ((ISupportInitialize)m_techControlGrid).EndInit();
            ((ISupportInitialize)m_techControlGridView).EndInit();
            ((ISupportInitialize)m_barManager).EndInit();
            ((ISupportInitialize)m_popupMenu).EndInit();
            ((ISupportInitialize)m_bottomPanel).EndInit();
            m_bottomPanel.ResumeLayout(false);
            ((ISupportInitialize)m_progress.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
