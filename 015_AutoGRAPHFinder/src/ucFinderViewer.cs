/*
 * Lets the user pick a time window, then searches the selected devices for hits on the selected
 * geofences within that window, and lists each hit in a grid. The start button toggles: when no
 * search is running it launches a BackgroundWorker, and when one is running it requests
 * cancellation. The worker loops over devices and their source types, reports combined progress to
 * the status bar, and hands a FindResult array back through WorkerArguments. Activating a result
 * row pushes its time, geofences and device to the other modules of the shell. Preset modes fill
 * the four date and time editors, and any manual edit switches the mode back to Fixed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
namespace AutoGRAPHFinder
{
    public class ucFinderViewer : ModuleControl
    {   
        #region LOCALIZATION
        [TranslatableAttribute]
        public string errorGeoFences = "";
        [TranslatableAttribute]
        public string errorDevices = "";
        [TranslatableAttribute]
        public string strStartFind = "";
        [TranslatableAttribute]
        public string strStopFind = "";
        /// <summary>
        /// Each entry pairs a mode with its caption. The lookup shows the Name member and stores
        /// the Value member as its EditValue. The captions are empty here and must be filled in
        /// before the list is shown.
        /// </summary>
        [TranslatableAttribute]
        public LookUpEditItem[] timeSpanComboBoxItems = {
            new LookUpEditItem(TimeSpanModeFinder.Fixed, ""),
            new LookUpEditItem(TimeSpanModeFinder.SinceHourStarting, ""),
            new LookUpEditItem(TimeSpanModeFinder.SinceDayStarting, ""),
            new LookUpEditItem(TimeSpanModeFinder.SinceWeekStarting, ""),
            new LookUpEditItem(TimeSpanModeFinder.SinceMonthStarting, ""),
            new LookUpEditItem(TimeSpanModeFinder.LastHour, ""),
            new LookUpEditItem(TimeSpanModeFinder.LastDay, ""),
            new LookUpEditItem(TimeSpanModeFinder.LastWeek, ""),
            new LookUpEditItem(TimeSpanModeFinder.LastMonth, "")
        };
        #endregion
        /// <summary>
        /// Shell that the search and the result hand-off use to query the viewer and to reach other
        /// modules.
        /// </summary>
        internal IZennoDor zennoDor;

        /// <summary>
        /// Doubles as the running flag: null means idle, non-null means a search is in flight. The
        /// start button and ReleaseWorkers both branch on it, and worker_RunWorkerCompleted resets
        /// it to null.
        /// </summary>
        BackgroundWorker backgroundWorker;

        private IContainer components;
        private DeviceSelectorControl deviceSelectorControl;
        private SplitContainerControl splitContainerControl1;
        private SplitContainerControl splitContainerControl2;
        private DevExpress.XtraGrid.GridControl gridControlFindResult;
        private GridView gvFindResult;
        private LookUpEdit lueTimeSpanMode;
        private DateEdit deEndDate;
        private DateEdit deStartDate;
        private TimeEdit teEndTime;
        private TimeEdit teStartTime;
        private LabelControl lblEnd;
        private LabelControl lblStart;
        private GridColumn colDriverAndDevInfo;
        private RepositoryItemButtonEdit repositoryItemIconEditFinder;
        private BarManager barManager1;
        private Bar barStatus;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarStaticItem bsiError;
        private BarEditItem beiPbeStatus;
        private RepositoryItemProgressBar repositoryItemProgressBar1;
        private BarButtonItem btnStartFind;

        public ucFinderViewer()
            : base()
        {
            InitializeComponent();
        }
        #region Временные рамки
        /// <summary>
        /// Binds the mode list once, sizing the drop-down to show every entry without scrolling,
        /// then unsubscribes so a later Load does not rebind it.
        /// </summary>
        void ucFinderViewer_Load(object sender, EventArgs e)
        {
            lueTimeSpanMode.Properties.DataSource = timeSpanComboBoxItems;
            lueTimeSpanMode.Properties.DropDownRows = timeSpanComboBoxItems.Length;
            this.Load -= ucFinderViewer_Load;
        }

        /// <summary>
        /// Fires both on user picks and on programmatic sets. The restore path in
        /// ucLogicsSetupSender_GetControlSettings relies on this, because setting the mode there
        /// already recomputes the editors.
        /// </summary>
        void TimeSpanMode_EditValueChanged(object sender, EventArgs e)
        {
            TimeSpanModeFinder TimeSpanModeFinder = ((TimeSpanModeFinder)lueTimeSpanMode.EditValue);

            SetTimeSpanByMode(TimeSpanModeFinder);
        }
        #endregion

        #region Обработчики для кнопок



        /// <summary>
        /// When idle, both selections must be non-empty: a null or empty device list shows
        /// errorDevices, and a null or empty geofence list shows errorGeoFences, and nothing
        /// starts. When a search is running, the click only requests cancellation, and the caption
        /// goes back to strStartFind in the completed handler.
        /// </summary>
        void btnStartFind_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (backgroundWorker == null)
            {
                var sDevices = zennoDor.Viewer.GetSelectedDSDevices(true);


                if (sDevices != null)
                {
                    var lDevices = sDevices.ToArray();

                    if (lDevices != null && lDevices.Length > 0)
                    {
                        var sGeoFences = zennoDor.Viewer.GetSelectedGeoFences(true);

                        if (sGeoFences != null)
                        {
                            var lGeoFences = sGeoFences.ToArray();

                            if (lGeoFences != null && lGeoFences.Length > 0)
                            {
                                // The date editors contribute only their date part and the time
                                // editors only their time of day, so a date of the 5th plus a time
                                // of 14:30 gives 14:30 on the 5th.
                                DateTime startTime = deStartDate.DateTime
                                    .Date.Add(teStartTime.Time.TimeOfDay);
                                DateTime endTime =  deEndDate.DateTime
                                    .Date.Add(teEndTime.Time.TimeOfDay);

                                btnLoadData_Click(lDevices, lGeoFences, startTime, endTime);

                                // The caption changes only after the worker has been started, so
                                // the button reads as Stop exactly while backgroundWorker is
                                // non-null.
                                this.btnStartFind.Caption = this.strStopFind;
                            }
                            else
                            {
                                showMessage(errorGeoFences);
                            }
                        }
                        else
                        {
                            showMessage(errorGeoFences);
                        }
                    }
                    else
                    {
                        showMessage(errorDevices);
                    }
                }
                else
                {
                    showMessage(errorDevices);
                }
            }
            else
            {
                backgroundWorker.CancelAsync();
            }
        }

        /// <summary>
        /// This handler, a double-click on the cell and Enter in the grid all act the same way:
        /// they take the focused row and forward it to SetCurrentTime. The RowCount guard and the
        /// 'as' cast skip the call when there is no real FindResult under focus.
        /// </summary>
        void repositoryItemIconEditFinder_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            FindResult rw;
            if (gvFindResult.RowCount > 0)
            {
                rw = gvFindResult.GetRow(gvFindResult.FocusedRowHandle) as FindResult;
                if (rw != null)
                {
                    SetCurrentTime(rw);
                }
            }
        }

        /// <summary>
        /// Any hand edit of a date or time means the window no longer matches a preset, so the mode
        /// drops to Fixed. Because Fixed has no case in SetTimeSpanByMode, the edited values stay
        /// as they are.
        /// </summary>
        void TimeSpan_EditValueChanged(object sender, EventArgs e)
        {
            this.lueTimeSpanMode.EditValue = TimeSpanModeFinder.Fixed;
        }
        private void gridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                FindResult rw;
                if (gvFindResult.RowCount > 0)
                {
                    rw = gvFindResult.GetRow(gvFindResult.FocusedRowHandle) as FindResult;
                    if (rw != null)
                    {
                        SetCurrentTime(rw);
                    }
                }
            }
        }

        private void repositoryItemIconEditFinder_DoubleClick(object sender, EventArgs e)
        {
            FindResult rw;
            if (gvFindResult.RowCount > 0)
            {
                rw = gvFindResult.GetRow(gvFindResult.FocusedRowHandle) as FindResult;
                if (rw != null)
                {
                    SetCurrentTime(rw);
                }
            }
        }


        /// <summary>
        /// Broadcasts in three steps to every module that implements each interface. Time selectors
        /// first jump to the hit's offset, FindResult.ms read as milliseconds. Next, maps show all
        /// geofences. Finally, device selectors select the hit's element by id and source type.
        /// Each call runs through ExecuteByAnotherProvider with that module's guid, and the lambdas
        /// return null because the caller ignores the result.
        /// </summary>
        void SetCurrentTime(FindResult FindResult)
        {
            if (FindResult != null)
            {
                var modules = zennoDor.GetModulesGuidArray(m => m is ITimeSpanSelector);

                Enumerable.Range(0, modules.Length)
                          .ToList()
                          .ForEach(x => zennoDor.ExecuteByAnotherProvider(shell => { ((ITimeSpanSelector)shell.module)
                                                                             .SetCurrentTimeSpan(new TimeSpan(0, 0, 0, 0, FindResult.ms), 0); return null; }, modules[x]));

                modules = zennoDor.GetModulesGuidArray(m => m is ISignalModuleMap);
                Enumerable.Range(0, modules.Length)
                          .ToList()
                          .ForEach(x => zennoDor.ExecuteByAnotherProvider(shell => { ((ISignalModuleMap)shell.module)
                                                                             .ShowAllGeoFence(shell); return null; }, modules[x]));

                modules = zennoDor.GetModulesGuidArray(m => m is IDeviceSelector);

                Enumerable.Range(0, modules.Length)
                          .ToList()
                          .ForEach(x => zennoDor.ExecuteByAnotherProvider(shell => { ((IDeviceSelector)(shell.module))
                                                                               .SetCurrentGroupOrDevice(shell, FindResult.id, FindResult.sourceType); return null; }, modules[x]));
            }
        }

        /// <summary>
        /// An empty or null message hides the status text entirely rather than showing a blank
        /// item. This is how a new search clears the previous error.
        /// </summary>
        private void showMessage(string message)
        {
            if (String.IsNullOrEmpty(message))
            {
                this.bsiError.Visibility = BarItemVisibility.Never;
                this.bsiError.Caption = String.Empty;
            }
            else
            {
                this.bsiError.Visibility = BarItemVisibility.Always;
                this.bsiError.Caption = message;
            }
        }
        #endregion

        /// <summary>
        /// Builds a fresh worker for each search with both cancellation and progress enabled. The
        /// grid and any old error are cleared, and the progress bar is reset to 0 and shown before
        /// the run starts. The shell is copied into the arguments so the worker thread does not
        /// read the field.
        /// </summary>
        void btnLoadData_Click(Guid[] IDDevicesArr, Guid[] IDGeoFencesArr, DateTime startTime, DateTime endTime)
        {
            var arguments = new WorkerArguments(IDDevicesArr, IDGeoFencesArr, startTime, endTime, zennoDor);

            backgroundWorker = new BackgroundWorker();
            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.DoWork += new DoWorkEventHandler(worker_DoWork);
            backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

            gridControlFindResult.DataSource = null;
            showMessage(String.Empty);

            beiPbeStatus.EditValue = 0;
            beiPbeStatus.Visibility = BarItemVisibility.Always;

            backgroundWorker.RunWorkerAsync(arguments);
        }


        /// <summary>
        /// A value of -1 is ignored, so it never moves the bar.
        /// </summary>
        void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage != -1)
            {
                beiPbeStatus.EditValue = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// Runs back on the UI thread whatever the outcome. It hides the progress bar, clears the
        /// running flag and restores the start caption, then picks one of three branches. On
        /// cancellation, or when DoWork threw, the grid is emptied, and an error shows its message.
        /// Only the success branch reads e.Result, because BackgroundWorker throws on that read
        /// after an error. A null Result, meaning no hits, leaves the grid empty.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var backgroundWorkerLocal = (BackgroundWorker)sender;

            beiPbeStatus.Visibility = BarItemVisibility.Never;

            backgroundWorker = null;

            this.btnStartFind.Caption = this.strStartFind;

            if (backgroundWorkerLocal.CancellationPending)
            {
                gridControlFindResult.DataSource = null;
            }
            else if (e.Error != null)
            {
                gridControlFindResult.DataSource = null;
                showMessage(e.Error.Message);
            }
            else
            {
                var result = (WorkerArguments)e.Result;
                gridControlFindResult.DataSource = result.Result;
                gridControlFindResult.RefreshDataSource();
            }
        }

        /// <summary>
        /// Checks cancellation before each device and before each source, so a stop lands within
        /// the current GetReportInfo call, which also polls it through cancellationPending. Each
        /// device/source pair whose report has at least one geofence status adds one FindResult,
        /// provided the element info lookup succeeds.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            var backgroundWorkerLocal = (BackgroundWorker)sender;
            var args = (WorkerArguments)e.Argument;
            var timeSpan = new ReportTimeSpan(args.StartTime, args.EndTime);
            var cancellationPending = new CancellationPending(() => backgroundWorkerLocal.CancellationPending);
            var rt = new List<FindResult>();
            var sourceTypes = new SourceType[1];

            var iZennoDor = args.Shell;
            var exceptSources = new SortedSet<SourceType>();

            sourceTypes[0] = SourceType.Track;
            var deviceIndex = 0;
            var sourceIndex = 0;
            // Combines per-device progress into an overall value using integer division. The
            // lambda captures deviceIndex, so it always uses the current device. With 4 devices,
            // deviceIndex 1 and statusProgress 50, this gives 100/4 + 50/4 = 25 + 12 = 37.
            ReportProgress reportProgress = (statusProgress, state) =>
                                                {
                                                    var totalProgress = deviceIndex * 100 / args.Devices.Length + statusProgress / args.Devices.Length;
                                                    backgroundWorkerLocal.ReportProgress(totalProgress);
                                                };

            #region foreach devices
            while (deviceIndex < args.Devices.Length)
            {
                if (backgroundWorkerLocal.CancellationPending)
                {
                    break;
                }
                Guid id = args.Devices[deviceIndex];

                var sourcesInfo = iZennoDor.Viewer.GetSourcesInfo(id);


                // The SortedSet removes duplicate source types and orders them, so each type is
                // queried once per device. A device with no source info falls back to Track alone.
                if (sourcesInfo != null && sourcesInfo.Length > 0)
                {
                    exceptSources.Clear();
                    for (int i = 0; i < sourcesInfo.Length; i++)
                    {
                        exceptSources.Add(sourcesInfo[i].sourceType);
                    }
                    sourceTypes = exceptSources.ToArray();
                }
                else
                {
                    sourceTypes = new SourceType[] { SourceType.Track };
                }

                
                sourceIndex = 0;
                #region foreach source
                while (sourceIndex < sourceTypes.Length)
                {
                    if (backgroundWorkerLocal.CancellationPending)
                    {
                        break;
                    }
                    var dataArrays = new DataArrays();
                    SourceType source = sourceTypes[sourceIndex];

                    var onlineInfo = iZennoDor.Viewer.GetReportInfo(Guid.Empty, id, source, null, dataArrays, true,
                                                                    timeSpan,
                                                                    ImagesSize.NotNecessary, ImagesSize.NotNecessary,
                                                                    null, null, args.GeoFences, null, cancellationPending, reportProgress);

                    // A null or empty gfStatuses means this source never met the selected
                    // geofences in the window, so no row is added.
                    if (dataArrays.computeInfo.initInfo.gfStatuses != null)
                    {
                        if (dataArrays.computeInfo.initInfo.gfStatuses.Count > 0)
                        {
                            GroupOrElementInfo info = iZennoDor.GetElementNodeInfo(ElementType.D, id);

                            if (info != null)
                            {
                                var rw = new FindResult(id, timeSpan, source);
                                // Display text is the group path, a '/' separator, the name, and
                                // the source type in parentheses, for example "Fleet/Truck 7
                                // (Track)".
                                rw.driverAndDevInfo = info.GroupPath + System.IO.Path.AltDirectorySeparatorChar + info.Name + " " + "(" +  source  + ")";

                                rt.Add(rw);
                            }

                        }
                    }
                    sourceIndex++;
                }
                #endregion
                deviceIndex++;
            }
            #endregion

            // Having no hits is reported as null rather than an empty array. The completed handler
            // binds that null straight to the grid.
            args.Result = rt.Count > 0 ? rt.ToArray() : null;
            e.Result = args;
        }

        #region Обработчики для выбора типов временных рамок с автозаполнением времени

        /// <summary>
        /// The window runs from the top of the current hour to the coming midnight. At 14:37 it is
        /// 14:00 to 00:00 of the next day.
        /// </summary>
        void SetSinceHourStarting()
        {
            DateTime dateTimeStart;
            DateTime dateTimeEnd;

            var now = DateTime.Now;
            now = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0, 0);

            dateTimeStart = now;

            dateTimeEnd = now.Date.AddDays(1);

            SetTimeSpan(dateTimeStart, dateTimeEnd);
        }

        /// <summary>
        /// The window covers the whole of today, from midnight to the next midnight.
        /// </summary>
        void SetTodaySpan()
        {
            DateTime dateTimeStart;
            DateTime dateTimeEnd;

            var tdy = DateTime.Today;
            tdy = new DateTime(tdy.Year, tdy.Month, tdy.Day, 0, 0, 0, 0);

            dateTimeStart = tdy;

            dateTimeEnd = dateTimeStart.AddDays(1);


            SetTimeSpan(dateTimeStart, dateTimeEnd);
        }

        /// <summary>
        /// The week start comes from the culture of the shell's two-letter language, or Sunday if
        /// no neutral culture matches. Adding 7 keeps the offset between 0 and 6. With Monday (1)
        /// as first day, a Thursday (4) gives 3 days back, and a Sunday (0) gives -1 + 7 = 6 days
        /// back.
        /// </summary>
        void SetSinceWeekStarting()
        {
            DateTime dateTimeStart;
            DateTime dateTimeEnd;

            var firstDayOfWeek = DayOfWeek.Sunday;
            var cultureInfo = GetCultureInfo(zennoDor.TwoLetterLang);
            if (cultureInfo != null)
            {
                firstDayOfWeek = cultureInfo.DateTimeFormat.FirstDayOfWeek;
            }

            var tdy = DateTime.Today;
            tdy = new DateTime(tdy.Year, tdy.Month, tdy.Day, 0, 0, 0, 0);

            var daysFromWeekStart = (int)tdy.DayOfWeek - (int)firstDayOfWeek;
            if (daysFromWeekStart < 0)
            {
                daysFromWeekStart += 7;
            }

            dateTimeStart = tdy.AddDays(-daysFromWeekStart);

            dateTimeEnd = tdy.AddDays(1);


            SetTimeSpan(dateTimeStart, dateTimeEnd);
        }

        /// <summary>
        /// Steps back Day - 1 days to reach day 1. Day 17 goes back 16 days. The end is the coming
        /// midnight.
        /// </summary>
        void SetSinceMonthStarting()
        {
            DateTime dateTimeStart;
            DateTime dateTimeEnd;

            var tdy = DateTime.Today;
            tdy = new DateTime(tdy.Year, tdy.Month, tdy.Day, 0, 0, 0, 0);

            dateTimeStart = tdy.AddDays(-tdy.Day + 1);

            dateTimeEnd = tdy.AddDays(1);

            SetTimeSpan(dateTimeStart, dateTimeEnd);
        }

        /// <summary>
        /// Each editor is detached from TimeSpan_EditValueChanged while it is set. Otherwise every
        /// programmatic fill would flip the mode to Fixed and overwrite the preset the user just
        /// chose. The full DateTime goes to both editors of a pair, since each one reads only its
        /// own part.
        /// </summary>
        void SetTimeSpan(DateTime start, DateTime end)
        {
            deStartDate.EditValueChanged -= TimeSpan_EditValueChanged;
            deStartDate.EditValue = start;
            deStartDate.EditValueChanged += TimeSpan_EditValueChanged;

            teStartTime.EditValueChanged -= TimeSpan_EditValueChanged;
            teStartTime.EditValue = start;
            teStartTime.EditValueChanged += TimeSpan_EditValueChanged;

            deEndDate.EditValueChanged -= TimeSpan_EditValueChanged;
            deEndDate.EditValue = end;
            deEndDate.EditValueChanged += TimeSpan_EditValueChanged;


            teEndTime.EditValueChanged -= TimeSpan_EditValueChanged;
            teEndTime.EditValue = end;
            teEndTime.EditValueChanged += TimeSpan_EditValueChanged;
        }

        /// <summary>
        /// Fixed, and any value without a case, leaves the editors untouched.
        /// </summary>
        private void SetTimeSpanByMode(TimeSpanModeFinder mode)
        {
            switch (mode)
            {
                case TimeSpanModeFinder.SinceHourStarting:
                    this.SetSinceHourStarting();
                    break;
                case TimeSpanModeFinder.SinceDayStarting:
                    this.SetTodaySpan();
                    break;
                case TimeSpanModeFinder.SinceWeekStarting:
                    this.SetSinceWeekStarting();
                    break;
                case TimeSpanModeFinder.SinceMonthStarting:
                    this.SetSinceMonthStarting();
                    break;
                case TimeSpanModeFinder.LastHour:
                    this.SetLastHour2();
                    break;
                case TimeSpanModeFinder.LastDay:
                    this.SetLastDay2();
                    break;
                case TimeSpanModeFinder.LastWeek:
                    this.SetLastWeek2();
                    break;
                case TimeSpanModeFinder.LastMonth:
                    this.SetLastMonth2();
                    break;
            }
        }
        #endregion



        /// <summary>
        /// Looks only at neutral cultures and compares the two-letter name with ordinal,
        /// case-sensitive equality. It returns null when nothing matches, and the caller then keeps
        /// Sunday.
        /// </summary>
        private static CultureInfo GetCultureInfo(string twoLetterLang)
        {
            return CultureInfo.GetCultures(CultureTypes.NeutralCultures)
                              .FirstOrDefault(c => c.TwoLetterISOLanguageName.Equals(twoLetterLang));
        }


        /// <summary>
        /// Goes back one hour from now, with milliseconds dropped, and ends at the coming midnight.
        /// At 14:37:12 the window is 13:37:12 to midnight. Shortly after midnight the start falls
        /// on the previous day.
        /// </summary>
        private void SetLastHour2()
        {
            var now = DateTime.Now;
            var start = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, 0);

            var endDateTime = start.Date.AddDays(1);

            var startDateTime = start.AddHours(-1);


         
            this.SetTimeSpan(startDateTime, endDateTime);
        }

        /// <summary>
        /// Starts exactly 24 hours before now, to the second, and ends at the coming midnight.
        /// </summary>
        private void SetLastDay2()
        {
            var now = DateTime.Now;
            var start = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, 0);

            var startDateTime = start.AddDays(-1);



            var endDateTime = start.Date.AddDays(1);
            this.SetTimeSpan(startDateTime, endDateTime);
        }

        /// <summary>
        /// Going back 6 days from today's midnight and ending at the next midnight covers seven
        /// calendar days, today included.
        /// </summary>
        private void SetLastWeek2()
        {
            var tdy = DateTime.Today;
            var start = new DateTime(tdy.Year, tdy.Month, tdy.Day, 0, 0, 0, 0);
            var startDateTime = start.AddDays(-6);



            var endDateTime = start.AddDays(1);
            this.SetTimeSpan(startDateTime, endDateTime);
        }

        /// <summary>
        /// The start is today minus one month plus one day. On the 15th it gives the 16th of the
        /// previous month. AddMonths clamps to shorter months, so on day 31 after a 30-day month it
        /// gives day 1 of this month.
        /// </summary>
        private void SetLastMonth2()
        {
            var tdy = DateTime.Today;
            var start = new DateTime(tdy.Year, tdy.Month, tdy.Day, 0, 0, 0, 0);
            var startDateTime = start.AddMonths(-1).AddDays(1);

            var endDateTime = start.AddDays(1);

            this.SetTimeSpan(startDateTime, endDateTime);
        }

        #region GetControlSettings SetControlSettings
        /// <summary>
        /// Saves the window as the editors show it, combined the same way the search combines them,
        /// along with the chosen mode and the outer splitter position.
        /// </summary>
        void ucLogicsSetupSender_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var o = e.SettingsObject as setModulFinder;
            if (o != null)
            {
                o.startDateTime = deStartDate.DateTime
                                    .Date.Add(teStartTime.Time.TimeOfDay);
                o.endDateTime = deEndDate.DateTime
                                   .Date.Add(teEndTime.Time.TimeOfDay);
                o.timeSpanModeFinder = ((TimeSpanModeFinder)lueTimeSpanMode.EditValue);
                o.SplitterPosition = splitContainerControl1.SplitterPosition;
            }
        }

        /// <summary>
        /// The saved window is applied first, then the mode. For Fixed the saved times stay. Any
        /// other mode recomputes the window relative to the current clock, so a restored "last day"
        /// means the last day as of loading. A saved splitter position of -1 keeps the designer
        /// default.
        /// </summary>
        void ucLogicsSetupSender_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var o = e.SettingsObject as setModulFinder;
            if (o != null)
            {
                SetTimeSpan(o.startDateTime, o.endDateTime);
                lueTimeSpanMode.EditValue = o.timeSpanModeFinder;
                SetTimeSpanByMode(o.timeSpanModeFinder);
                if (o.SplitterPosition != -1)
                {
                    this.splitContainerControl1.SplitterPosition = o.SplitterPosition;
                }
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer container and the components it owns, such as the bar manager,
        /// before the base control cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: device selector on the left, and on the right a fixed-height panel
        /// with the mode lookup and the four editors above the result grid. The status bar holds
        /// the start button, error text and progress bar. It also wires the editor, grid, button,
        /// settings and Load events that the handlers above depend on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.deviceSelectorControl = new GarraTix.DeviceSelectorControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.lblEnd = new DevExpress.XtraEditors.LabelControl();
            this.lblStart = new DevExpress.XtraEditors.LabelControl();
            this.deEndDate = new DevExpress.XtraEditors.DateEdit();
            this.deStartDate = new DevExpress.XtraEditors.DateEdit();
            this.teEndTime = new DevExpress.XtraEditors.TimeEdit();
            this.teStartTime = new DevExpress.XtraEditors.TimeEdit();
            this.lueTimeSpanMode = new DevExpress.XtraEditors.LookUpEdit();
            this.gridControlFindResult = new DevExpress.XtraGrid.GridControl();
            this.gvFindResult = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDriverAndDevInfo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemIconEditFinder = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barStatus = new DevExpress.XtraBars.Bar();
            this.btnStartFind = new DevExpress.XtraBars.BarButtonItem();
            this.bsiError = new DevExpress.XtraBars.BarStaticItem();
            this.beiPbeStatus = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            this.splitContainerControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deEndDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deEndDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deStartDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teEndTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teStartTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueTimeSpanMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFindResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFindResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemIconEditFinder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // deviceSelectorControl
            // 
            this.deviceSelectorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceSelectorControl.Location = new System.Drawing.Point(0, 0);
            this.deviceSelectorControl.Name = "deviceSelectorControl";
            this.deviceSelectorControl.Size = new System.Drawing.Size(245, 336);
            this.deviceSelectorControl.TabIndex = 0;
            this.deviceSelectorControl.ViewOptions.InaccessibleDevices = true;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.splitContainerControl1.Panel1.Controls.Add(this.deviceSelectorControl);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.splitContainerControl2);
            this.splitContainerControl1.Panel2.MinSize = 290;
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(544, 340);
            this.splitContainerControl1.SplitterPosition = 242;
            this.splitContainerControl1.TabIndex = 1;
            // 
            // splitContainerControl2
            // 
            this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl2.Horizontal = false;
            this.splitContainerControl2.IsSplitterFixed = true;
            this.splitContainerControl2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl2.Name = "splitContainerControl2";
            this.splitContainerControl2.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.splitContainerControl2.Panel1.Controls.Add(this.lblEnd);
            this.splitContainerControl2.Panel1.Controls.Add(this.lblStart);
            this.splitContainerControl2.Panel1.Controls.Add(this.deEndDate);
            this.splitContainerControl2.Panel1.Controls.Add(this.deStartDate);
            this.splitContainerControl2.Panel1.Controls.Add(this.teEndTime);
            this.splitContainerControl2.Panel1.Controls.Add(this.teStartTime);
            this.splitContainerControl2.Panel1.Controls.Add(this.lueTimeSpanMode);
            this.splitContainerControl2.Panel1.Text = "Panel1";
            this.splitContainerControl2.Panel2.Controls.Add(this.gridControlFindResult);
            this.splitContainerControl2.Panel2.Text = "Panel2";
            this.splitContainerControl2.Size = new System.Drawing.Size(290, 340);
            this.splitContainerControl2.SplitterPosition = 90;
            this.splitContainerControl2.TabIndex = 0;
            // 
            // lblEnd
            // 
            this.lblEnd.Location = new System.Drawing.Point(9, 60);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(10, 13);
            this.lblEnd.TabIndex = 7;
            this.lblEnd.Text = "to";
            // 
            // lblStart
            // 
            this.lblStart.Location = new System.Drawing.Point(9, 34);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(22, 13);
            this.lblStart.TabIndex = 6;
            this.lblStart.Text = "from";
            // 
            // deEndDate
            // 
            this.deEndDate.EditValue = new System.DateTime(2014, 1, 1, 0, 0, 0, 0);
            this.deEndDate.Location = new System.Drawing.Point(153, 57);
            this.deEndDate.Name = "deEndDate";
            this.deEndDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.deEndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deEndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deEndDate.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            this.deEndDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.deEndDate.Properties.Mask.EditMask = "dd.MM.yyyy";
            this.deEndDate.Size = new System.Drawing.Size(100, 20);
            this.deEndDate.TabIndex = 4;
            this.deEndDate.EditValueChanged += new System.EventHandler(this.TimeSpan_EditValueChanged);
            // 
            // deStartDate
            // 
            this.deStartDate.EditValue = new System.DateTime(2014, 1, 1, 0, 0, 0, 0);
            this.deStartDate.Location = new System.Drawing.Point(153, 31);
            this.deStartDate.Name = "deStartDate";
            this.deStartDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.deStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deStartDate.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            this.deStartDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.deStartDate.Properties.Mask.EditMask = "dd.MM.yyyy";
            this.deStartDate.Size = new System.Drawing.Size(100, 20);
            this.deStartDate.TabIndex = 3;
            this.deStartDate.EditValueChanged += new System.EventHandler(this.TimeSpan_EditValueChanged);
            // 
            // teEndTime
            // 
            this.teEndTime.EditValue = new System.DateTime(2014, 1, 1, 0, 0, 0, 0);
            this.teEndTime.Location = new System.Drawing.Point(47, 57);
            this.teEndTime.Name = "teEndTime";
            this.teEndTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.teEndTime.Size = new System.Drawing.Size(100, 20);
            this.teEndTime.TabIndex = 2;
            this.teEndTime.EditValueChanged += new System.EventHandler(this.TimeSpan_EditValueChanged);
            // 
            // teStartTime
            // 
            this.teStartTime.EditValue = new System.DateTime(2014, 1, 1, 0, 0, 0, 0);
            this.teStartTime.Location = new System.Drawing.Point(47, 31);
            this.teStartTime.Name = "teStartTime";
            this.teStartTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.teStartTime.Size = new System.Drawing.Size(100, 20);
            this.teStartTime.TabIndex = 1;
            this.teStartTime.EditValueChanged += new System.EventHandler(this.TimeSpan_EditValueChanged);
            // 
            // lueTimeSpanMode
            // 
            this.lueTimeSpanMode.Location = new System.Drawing.Point(47, 5);
            this.lueTimeSpanMode.Name = "lueTimeSpanMode";
            this.lueTimeSpanMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueTimeSpanMode.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.lueTimeSpanMode.Properties.DisplayMember = "Name";
            this.lueTimeSpanMode.Properties.NullText = "";
            this.lueTimeSpanMode.Properties.ShowFooter = false;
            this.lueTimeSpanMode.Properties.ShowHeader = false;
            this.lueTimeSpanMode.Properties.ShowPopupShadow = false;
            this.lueTimeSpanMode.Properties.ValueMember = "Value";
            this.lueTimeSpanMode.Size = new System.Drawing.Size(162, 20);
            this.lueTimeSpanMode.TabIndex = 0;
            this.lueTimeSpanMode.EditValueChanged += new System.EventHandler(this.TimeSpanMode_EditValueChanged);
            // 
            // gridControlFindResult
            // 
            this.gridControlFindResult.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControlFindResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlFindResult.Location = new System.Drawing.Point(0, 0);
            this.gridControlFindResult.MainView = this.gvFindResult;
            this.gridControlFindResult.Name = "gridControlFindResult";
            this.gridControlFindResult.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemIconEditFinder});
            this.gridControlFindResult.Size = new System.Drawing.Size(290, 245);
            this.gridControlFindResult.TabIndex = 0;
            this.gridControlFindResult.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvFindResult});
            // 
            // gvFindResult
            // 
            this.gvFindResult.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDriverAndDevInfo});
            this.gvFindResult.GridControl = this.gridControlFindResult;
            this.gvFindResult.Name = "gvFindResult";
            this.gvFindResult.OptionsCustomization.AllowColumnMoving = false;
            this.gvFindResult.OptionsCustomization.AllowFilter = false;
            this.gvFindResult.OptionsCustomization.AllowGroup = false;
            this.gvFindResult.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvFindResult.OptionsCustomization.AllowSort = false;
            this.gvFindResult.OptionsNavigation.UseTabKey = false;
            this.gvFindResult.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvFindResult.OptionsView.ShowColumnHeaders = false;
            this.gvFindResult.OptionsView.ShowGroupPanel = false;
            this.gvFindResult.OptionsView.ShowIndicator = false;
            this.gvFindResult.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvFindResult.OptionsView.ShowViewCaption = true;
            this.gvFindResult.ViewCaption = "Search results";
            this.gvFindResult.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView_KeyDown);
            // 
            // colDriverAndDevInfo
            // 
            this.colDriverAndDevInfo.Caption = "Object";
            this.colDriverAndDevInfo.ColumnEdit = this.repositoryItemIconEditFinder;
            this.colDriverAndDevInfo.FieldName = "driverAndDevInfo";
            this.colDriverAndDevInfo.Name = "colDriverAndDevInfo";
            this.colDriverAndDevInfo.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colDriverAndDevInfo.Visible = true;
            this.colDriverAndDevInfo.VisibleIndex = 0;
            this.colDriverAndDevInfo.Width = 358;
            // 
            // repositoryItemIconEditFinder
            // 
            this.repositoryItemIconEditFinder.AutoHeight = false;
            this.repositoryItemIconEditFinder.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo)});
            this.repositoryItemIconEditFinder.Name = "repositoryItemIconEditFinder";
            this.repositoryItemIconEditFinder.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemIconEditFinder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemIconEditFinder_ButtonClick);
            this.repositoryItemIconEditFinder.DoubleClick += new System.EventHandler(this.repositoryItemIconEditFinder_DoubleClick);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barStatus});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bsiError,
            this.beiPbeStatus,
            this.btnStartFind});
            this.barManager1.MaxItemId = 3;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar1});
            // 
            // barStatus
            // 
            this.barStatus.BarName = "StatusBar";
            this.barStatus.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.barStatus.DockCol = 0;
            this.barStatus.DockRow = 0;
            this.barStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barStatus.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnStartFind),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiError),
            new DevExpress.XtraBars.LinkPersistInfo(this.beiPbeStatus)});
            this.barStatus.OptionsBar.AllowQuickCustomization = false;
            this.barStatus.OptionsBar.DrawDragBorder = false;
            this.barStatus.OptionsBar.UseWholeRow = true;
            this.barStatus.Text = "StatusBar";
            // 
            // btnStartFind
            // 
            this.btnStartFind.Caption = "";
            this.btnStartFind.Glyph = global::AutoGRAPHFinder.Properties.Resources.Find;
            this.btnStartFind.GlyphDisabled = global::AutoGRAPHFinder.Properties.Resources.Find;
            this.btnStartFind.Id = 2;
            this.btnStartFind.Name = "btnStartFind";
            this.btnStartFind.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnStartFind.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnStartFind_ItemClick);
            // 
            // bsiError
            // 
            this.bsiError.Id = 0;
            this.bsiError.Name = "bsiError";
            this.bsiError.TextAlignment = System.Drawing.StringAlignment.Near;
            this.bsiError.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // beiPbeStatus
            // 
            this.beiPbeStatus.AutoFillWidth = true;
            this.beiPbeStatus.Edit = this.repositoryItemProgressBar1;
            this.beiPbeStatus.Id = 1;
            this.beiPbeStatus.Name = "beiPbeStatus";
            this.beiPbeStatus.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            this.repositoryItemProgressBar1.ShowTitle = true;
            this.repositoryItemProgressBar1.Step = 1;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(544, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 340);
            this.barDockControlBottom.Size = new System.Drawing.Size(544, 31);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 340);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(544, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 340);
            // 
            // ucFinderViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ucFinderViewer";
            this.Size = new System.Drawing.Size(544, 371);
            this.Text = "Finder";
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ucLogicsSetupSender_SetControlSettings);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ucLogicsSetupSender_GetControlSettings);
            this.Load += new System.EventHandler(this.ucFinderViewer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.deEndDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deEndDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teEndTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teStartTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueTimeSpanMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFindResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFindResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemIconEditFinder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            this.ResumeLayout(false);
        }

        // The module gives the panel its shell; the panel reads it as zennoDor.
        public IZennoDor Shell { get { return zennoDor; } set { zennoDor = value; } }

        // The module releases a running search when it closes.
        public void ReleaseWorkers()
        {
            // Only requests cancellation. The flag is cleared later by the completed handler, not
            // here.
            if (backgroundWorker != null)
                backgroundWorker.CancelAsync();
        }

        /// <summary>
        /// Carries the search inputs to the worker thread and brings the same object back as
        /// e.Result. Result is filled by worker_DoWork and read by worker_RunWorkerCompleted.
        /// </summary>
        private class WorkerArguments
        {
            internal Guid[] Devices;
            internal Guid[] GeoFences;
            internal DateTime StartTime;
            internal DateTime EndTime;
            internal IZennoDor Shell;
            internal FindResult[] Result;

            internal WorkerArguments(Guid[] devices, Guid[] geoFences, DateTime startTime, DateTime endTime, IZennoDor shell)
            {
                Devices = devices;
                GeoFences = geoFences;
                StartTime = startTime;
                EndTime = endTime;
                Shell = shell;
            }
        }
    }
}
