/*
 * Lists a device's inspected objects in a DevExpress grid, showing for each tracked parameter how
 * much is left before the next service. Rows are coloured by notification level, and the panel
 * drives inspections, corrections, history, recalculation and export. UpdateData pulls objects,
 * parameter infos, time zone and per-parameter corrections from the shell synchronously, then
 * loads mileages on a pool task. OnMileagesLoaded stores the result and predicted dates on the UI
 * thread and rebuilds the table. FillDataTable writes a hidden notification value per row, which
 * OnRowStyle and OnCustomRowFilter read back. currentDeviceGuid is set only by UpdateData and read
 * by nearly every other path, so callbacks act on whichever device is current when they run.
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
using GarraTix.UI;
using ZennoDor.Modules.TechControl;
using ZennoDor.UI.Classes.ModuleProviders;
using ZennoDor.UI.Modules.TechControl.CustomGridControl;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using PrintableComponentLink = DevExpress.XtraPrinting.PrintableComponentLink;

namespace ZennoDor.UI.Modules.TechControl
{
    public partial class TechControlPanel : ModuleControl
    {
        #region Overrides of ControlBase

        /// <summary>
        /// Releases the designer container, which owns the bar manager and both popup menus, before
        /// the base class tears down the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Invoked on the UI thread after an inspection has been written and the panel reloaded; a
        /// null value is simply skipped.
        /// </summary>
        public Action OnMileageUpdatedAction { get; set; }


        /// <summary>
        /// Only round-tripped through ViewSettings by the two control-settings handlers; nothing
        /// else in this class reads it.
        /// </summary>
        public DateTime LastUpdateDateTime { get; set; }

        #region Private fields

        private const string DateTimeKey        = "DateTime";
        private const string InspectionKey      = "Inspection";
        private const string InitialValueKey    = "InitialValue";
        private const string CorrectionKey      = "Correction";

        /// <summary>
        /// Shell that supplies inspected objects, time zones, formatters, form translation and the
        /// properties registry.
        /// </summary>
        private readonly GarraTix.UI.IZennoDor agShell;
        private readonly ZennoDor.Modules.TechControl.TechControl techControl;
        /// <summary>
        /// Set only by UpdateData; SetBusyState ignores other devices, and the export header is
        /// skipped while it is Guid.Empty.
        /// </summary>
        private Guid currentDeviceGuid;
        /// <summary>
        /// Null until a mileage load finishes, and also when the load returned no result; the
        /// correction button stays disabled and its handler returns early while this is null.
        /// </summary>
        private PrmMileage[] prmMileages;
        private InspectedObject[] inspectedObjects;
        private DevPrmInfo[] devPrmInfos;
        private DateTime mileagesStart;
        private TimeZoneInfo deviceTimeZone;
        /// <summary>
        /// Read only when the selection changes, so a new busy state does not toggle the inspection
        /// button until the user changes the selection.
        /// </summary>
        private bool busy;
        /// <summary>
        /// Bumped by every UpdateData call; the continuation compares it on the synchronization
        /// context captured by that call, so the counter is not locked.
        /// </summary>
        private int mileagesLoadVersion;
        /// <summary>
        /// Receives true from the full-recalculation menu item and false from the plain calculate
        /// button.
        /// </summary>
        private readonly Action<bool> runCalculation;

        /// <summary>
        /// Keeps the history dialog size between openings; Size.Empty means the form keeps its own
        /// default size.
        /// </summary>
        private Size historyFormSize = Size.Empty;
        /// <summary>
        /// Bound to the grid once in Load and never replaced; FillDataTable adds its columns and
        /// rows.
        /// </summary>
        private readonly DataTable dataTable = new DataTable();
        private readonly Type stringType = typeof(string);
        private readonly Type notificationType = typeof(NotificationFilter);
        /// <summary>
        /// Maps each non-odometer alias to its stored correction; DoInspection reads it, and an
        /// alias missing here yields 0.
        /// </summary>
        private readonly Dictionary<string, double> parameterCorrections = new Dictionary<string, double>();
        /// <summary>
        /// Object name mapped to a UTC predicted date; OnMileagesLoaded replaces the whole
        /// dictionary.
        /// </summary>
        private Dictionary<string, DateTime> predictedDates = new Dictionary<string, DateTime>();

        private IContainer components;
        private CustomGridControl.CustomGridControl gridControl;
        private CustomGridView gridView;
        private BarManager barManager;
        private BarSubItem exportBarSubItem;
        private BarButtonItem hiddenBarButtonItem1;
        private BarButtonItem pdfBarButtonItem;
        private BarButtonItem htmlBarButtonItem;
        private BarButtonItem xlsBarButtonItem;
        private BarButtonItem xlsxBarButtonItem;
        private BarButtonItem csvBarButtonItem;
        private BarButtonItem mhtBarButtonItem;
        private BarButtonItem rtfBarButtonItem;
        private BarButtonItem hiddenBarButtonItem2;
        private BarButtonItem txtBarButtonItem;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private PopupMenu gridPopupMenu;
        private PopupMenu calculatePopupMenu;
        private BarButtonItem inspectionBarButtonItem;
        private BarButtonItem fullCalculationBarButtonItem;
        private PanelControl buttonsPanel;
        private SimpleButton btnOk;
        private ProgressBarControl pnlProgressBar;
        internal DropDownButton calculateDropDownButton;
        private SimpleButton btnHistory;
        private SimpleButton btnApplyCorrection;

        #endregion

        /// <summary>
        /// The translatable strings are public fields so translation can replace them at run time.
        /// NameStr, DescriptionStr, NotificationStr and PredictedDateStr double as DataTable column
        /// names, so translating them also renames the keys used by the row, filter and summary
        /// handlers.
        /// </summary>
        [ Translatable ]
        public string TechControlStr = "Техническое обслуживание и ремонт";

        [ Translatable ]
        public string PageStr = "Страница";

        [ Translatable ]
        public string OfStr = "из";

        [ Translatable ]
        public string NameStr = "Наименование";

        [ Translatable ]
        public string DescriptionStr = "Описание";

        [ Translatable ]
        public string PredictedDateStr = "Прогнозируемая дата";

        [ Translatable ]
        public string NotificationStr = "Уведомление";

        [ Translatable ]
        public string LeftOnStr = "Остаток до";

        [ Translatable ]
        public string NoItemsStr = "Нет инспектируемых объектов";

        [ Translatable ]
        public string DoInspectionQuestionStr = "Выполнить инспекцию?";

        [ Translatable ]
        public string CurrentValuesStr = "Текущие значения";

        [ Translatable ]
        public string IntervalExceededStr = "(Превышен интервал)";

        /// <summary>
        /// Passed as a delegate to InspectionForm and CorrectionForm so they can fetch the current
        /// device's mileages at a date the user picks, honouring the form's cancellation token.
        /// </summary>
        private PrmMileage[] GetPrmMileage( DateTime dateTime, CancellationToken ct )
        {
            return ((TechControl)techControl).GetPrmMileagesOnDate( currentDeviceGuid, dateTime, ct );
        }

        /// <summary>
        /// The attribute's error flag makes any call from code fail to compile; an instance built
        /// this way has no shell, TechControl or calculation action.
        /// </summary>
        [ Obsolete( "Please, use constructor with parameters", true ) ]
        public TechControlPanel()
        {
            InitializeComponent();
        }

        public TechControlPanel(GarraTix.UI.IZennoDor shell, ZennoDor.Modules.TechControl.TechControl tc, 
            Action<bool> runCalculationAction) 
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates the bar items these handlers are
            // attached to.
            SubscribeExportItems();
            agShell             = shell;
            techControl         = tc;
            runCalculation      = runCalculationAction;
            gridView.TakeShell( shell );

            gridView.PopupMenuShowing                       += OnPopupMenuShowing;
            gridView.FilterItemChanged                      += OnFilterItemChanged;
        }

        /// <summary>
        /// Pulls the saved timestamp only when the settings object is a ViewSettings; any other
        /// type is ignored.
        /// </summary>
        private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is ViewSettings viewSettings)
                LastUpdateDateTime = viewSettings.LastUpdateDateTime;
        }

        /// <summary>
        /// Mirror of OnGetControlSettings: writes the current timestamp into a ViewSettings object
        /// and ignores any other type.
        /// </summary>
        private void OnSetControlSettings( object sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is ViewSettings viewSettings)
                viewSettings.LastUpdateDateTime = LastUpdateDateTime;
        }

        #region View

        /// <summary>
        /// Устанавливает все настройки отображения объектов грида
        /// </summary>
        private void TechControlPanel_Load(object sender, EventArgs e)
        {
            // Runs once on Load: binds the grid to the shared table and pins the first visible
            // column.
            var gvMain = gridControl;

            gvMain.DataSource = dataTable; // делаем таблицу источником данных для грида

#region Adjust column width

            var firstColumn = gridView.VisibleColumns.FirstOrDefault();

            // When no column is visible yet, the width is not adjusted and later columns keep
            // default sizing.
            if (firstColumn != null)
            {
                firstColumn.OptionsColumn.AllowSize = false;
                firstColumn.OptionsColumn.FixedWidth = true;
                // Width 30 is fixed and non-resizable so it keeps its size even though column
                // resizing is disabled globally.
                firstColumn.Width = 30;
            }

            #endregion
            pnlProgressBar.Visible = false;
        }

        /// <summary>
        /// Stores the flag without touching btnOk; the new value takes effect at the next selection
        /// change.
        /// </summary>
        public void SetBusyState(bool isBusy, Guid deviceGuid)
        {
            if (deviceGuid == currentDeviceGuid)
                busy = isBusy;
        }

        /// <summary>
        /// Очистка данных панели
        /// </summary>
        public void ClearData()
        {
            // Drops the object list, parameter infos and corrections, but leaves prmMileages and
            // predictedDates as they are until the next load.
            inspectedObjects = null;
            devPrmInfos = null;
            parameterCorrections.Clear();

            RebuildTable();
        }

        /// <summary>
        /// Обновление данных панели
        /// </summary>
        public void UpdateData( Guid currentDevice )
        {
            // Everything up to the task runs on the caller's thread; only the mileage load is
            // moved to the pool.
            currentDeviceGuid = currentDevice;

            inspectedObjects = agShell.GetInspectedObjects( currentDeviceGuid );

            devPrmInfos = ( (TechControlProvider) agShell.TechControl ).GetParameters( currentDeviceGuid );

            deviceTimeZone = agShell.GetDeviceTimeZone( currentDeviceGuid );

            parameterCorrections.Clear();
            if ((devPrmInfos != null) && (devPrmInfos.Length > 0))
            {
                foreach (DevPrmInfo devPrmInfo in devPrmInfos)
                {
                    // The odometer alias is skipped because its remaining value is a time span
                    // derived from dates, and it never takes a numeric correction.
                    if ( devPrmInfo.alias != TechControl.odomparamname )
                        parameterCorrections[ devPrmInfo.alias ] = techControl.GetCorrection( currentDeviceGuid, devPrmInfo.alias );
                }
            }
            // Inspection, correction and history stay disabled until OnMileagesLoaded; it
            // re-enables history and correction, while btnOk waits for a selection change.
            btnOk.Enabled = btnApplyCorrection.Enabled = btnHistory.Enabled = false;
            // only the latest load is applied: an earlier device's load that ends later is dropped
            var loadVersion = ++mileagesLoadVersion;
            // TaskScheduler.Default forces the load onto the pool even when UpdateData is called
            // from a task on another scheduler. GetFullPrmMileages reads currentDeviceGuid when it
            // runs, not when it is queued.
            Task.Factory
                .StartNew( GetFullPrmMileages, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default )
                .ContinueWith( t => { if ( loadVersion == mileagesLoadVersion ) OnMileagesLoaded( t ); }, TaskScheduler.FromCurrentSynchronizationContext() );
        }

        /// <summary>
        /// Создание таблицы с данными для отображения
        /// </summary>
        private void FillDataTable()
        {

            // With no objects, the method returns before adding any columns, so the grid shows the
            // empty-state text.
            if ( ( inspectedObjects == null ) || ( inspectedObjects.Length <= 0 ) )
                return;

            // Holds the NotificationFilter value for each row; MappingType.Hidden keeps it in the
            // table for styling and filtering but out of the displayed columns.
            dataTable.Columns.Add( NotificationStr, notificationType ).ColumnMapping = MappingType.Hidden;
            dataTable.Columns.Add( NameStr, stringType );
            dataTable.Columns.Add( DescriptionStr, stringType );
            dataTable.Columns.Add( PredictedDateStr, stringType );

            // Captured once so every row's time-based remaining value is measured against the same
            // instant.
            DateTime dateTimeNow = DateTime.UtcNow;

            var dataFormatter    = agShell.GetFormatters(); //перевод значения в строковое представление

            InspectedObject[] inspObjects = inspectedObjects;

            for (int io = 0; io < inspObjects.Length; io++)
            {
                InspectedObject inspObject = inspObjects[ io ];
                var tableRow = dataTable.NewRow();

                tableRow[ NameStr ]         = inspObject.Name;
                tableRow[ DescriptionStr ]  = inspObject.Description;
                // Predictions are stored in UTC and shown in the device's time zone; objects
                // without a prediction leave the cell as DBNull.
                if ( predictedDates.TryGetValue( inspObject.Name, out var prDate ) )
                    tableRow[PredictedDateStr] = TimeZoneInfo.ConvertTimeFromUtc(prDate, deviceTimeZone).ToString(@"dd.MM.yyyy HH:mm");

                // Without parameter infos no remaining values can be computed, so the row gets no
                // notice.
                if ( devPrmInfos == null )
                {
                    tableRow[ NotificationStr ] = NotificationFilter.WithoutNotice;
                    dataTable.Rows.Add( tableRow );
                    return;
                }

                var notifications = new List<NotificationFilter>();

                TechControlParameter[] parameters = inspObject.Parameters;
                for (int pr = 0; pr < parameters.Length; pr++)
                {
                    var parameter = parameters[ pr ];
                    // Parameters the device does not report get no column, cell or notification.
                    var paramInfo = devPrmInfos.FirstOrDefault( e => e.alias == parameter.Name );
                    if ( paramInfo == null )
                        continue;
                    // One column per alias, created the first time any object uses it, so objects
                    // sharing a parameter share the column; the caption comes from that first
                    // DevPrmInfo.
                    if ( !dataTable.Columns.Contains( parameter.Name ) )
                    {
                        var columnAdd = dataTable.Columns.Add( parameter.Name, stringType );
                        string capt = paramInfo.caption;
                        if ( !string.IsNullOrWhiteSpace( paramInfo.unit ) )
                        {
                            if ( parameter.Name != TechControl.odomparamname )
                                capt += " (" + paramInfo.unit;
                        }

                        columnAdd.Caption = string.Format( "{0}, {1}", LeftOnStr, capt );
                    }

                    string                  valueFormatted;
                    // The odometer parameter is time-based: the remaining span is measured from
                    // mileagesStart to now and formatted as days.hours:minutes, so 2 days 5 h 30
                    // min is passed with the pattern dd\.hh\:mm.
                    if (parameter.Name == TechControl.odomparamname)
                    {
                        TimeSpan                timeSpan    = techControl.GetLeftValueForDateTime( currentDeviceGuid, inspObject, parameter, mileagesStart, dateTimeNow );

                        notifications.Add( GetNotificationFilter( parameter, timeSpan ) );

                        valueFormatted      = dataFormatter.ToCustomString( timeSpan, @"dd\.hh\:mm" );

                        // A negative span means the interval has already passed; the suffix is
                        // added to the text only, and the notification comes from the raw span.
                        if ( timeSpan < TimeSpan.Zero )
                            valueFormatted  += " " + IntervalExceededStr;
                    }
                    else
                    {
                        // Other parameters are computed from the loaded mileages, which may still
                        // be null if the load returned nothing.
                        double                  value       = techControl.GetLeftValue( currentDeviceGuid, inspObject, parameter, prmMileages );

                        notifications.Add( GetNotificationFilter( parameter, value ) );

                        valueFormatted      = dataFormatter.ToCustomString( value, paramInfo.format );

                        if ( value < 0 )
                            valueFormatted  += " " + IntervalExceededStr;
                    }

                    tableRow[parameter.Name] = valueFormatted;

                }

                // Each row takes the worst level among its parameters; a row with no matched
                // parameters gets WithoutNotice.
                tableRow[ NotificationStr ] = GetResultNotification( notifications );
                dataTable.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Получить уведомление по разнице значений двух double
        /// </summary>
        private static NotificationFilter GetNotificationFilter( TechControlParameter param, double value )
        {
            // Alert is checked first, so a value below both thresholds reports Alert. With Alert
            // 100 and Reminder 500, a value of 80 gives Alert, 300 gives Reminder and 600 gives
            // WithoutNotice.
            if ( value <= param.Alert )
                return NotificationFilter.Alert;

            if ( value <= param.Reminder )
                return NotificationFilter.Reminder;

            return NotificationFilter.WithoutNotice;
        }

        /// <summary>
        /// Получить уведомление по разнице значений двух TimeSpan
        /// </summary>
        private static NotificationFilter GetNotificationFilter( TechControlParameter param, TimeSpan value)
        {
            // Both sides are offsets from the same now, so the result compares the threshold span
            // with the remaining span. The order matches the double overload, with Alert winning
            // over Reminder.
            DateTime now = DateTime.UtcNow;

            if ( now.AddDoubleValue( param.Alert ) >= ( now + value ) )
                return NotificationFilter.Alert;

            if ( now.AddDoubleValue( param.Reminder ) >= ( now + value ) )
                return NotificationFilter.Reminder;


            return NotificationFilter.WithoutNotice;
        }

        /// <summary>
        /// Получить результирующее уведомление для коллекции уведомлений
        /// </summary>
        private static NotificationFilter GetResultNotification(ICollection<NotificationFilter> filters)
        {
            // Precedence is Alert, then Reminder, then WithoutNotice; an empty collection yields
            // WithoutNotice.
            if ( filters.Contains( NotificationFilter.Alert ) )
                return NotificationFilter.Alert;

            if ( filters.Contains( NotificationFilter.Reminder ) )
                return NotificationFilter.Reminder;

            return NotificationFilter.WithoutNotice;
        }

        private void OnFilterItemChanged( object sender, EventArgs e)
        {
            // Filtering itself happens in OnCustomRowFilter; refreshing makes the grid call it
            // again with the new CurrentFilter.
            gridView.RefreshData();
        }

        private void OnInspectionItemClick( object sender, ItemClickEventArgs e)
        {
            DoInspection();
        }

        private void DoInspection()
        {
            if ( inspectedObjects.Length == 0 )
                return;

            if ( !( gridView.DataSource is DataView dataView ) )
                return;

            // Selected row handles are mapped to data-source indexes because sorting and filtering
            // make them differ, and then to object names.
            var names = new List<string>( gridView.SelectedRowsCount );
            var selectedRows = gridView.GetSelectedRows();
            for (int i = 0; i < selectedRows.Length; i++)
            {
                int selectedRow = selectedRows[i];
                int rowNumber            = gridView.GetDataSourceRowIndex( selectedRow );
                var selectedRowData      = dataView.Table.Rows[ rowNumber ];
                // A missing source row aborts the whole inspection rather than skipping that row.
                if ( selectedRowData == null )
                    return;
                names.Add( (string) selectedRowData[ NameStr ] );
            }

            // Objects are matched by name, so every object that shares a selected name is
            // included.
            var selectedInspectedObjects    = inspectedObjects.Where( e => names.Contains( e.Name ) ).ToArray();

            // TryGetValue leaves val at 0 when the alias has no stored correction.
            double GetDecimalParameterValue( string alias )
            {
                parameterCorrections.TryGetValue( alias, out double val );
                return val;
            }

            // Builds one entry per distinct, non-empty, non-odometer alias across the selected
            // objects; Distinct is required because ToDictionary throws on a duplicate key.
            var corrections = selectedInspectedObjects.SelectMany(e => e.Parameters).Where(e => !string.IsNullOrEmpty(e.Name))
                .Select( e => e.Name ).Where(e => e != TechControl.odomparamname).Distinct()
                .ToDictionary(e => e, GetDecimalParameterValue);
            var inspectionNames = selectedInspectedObjects.Select( e => e.Name ).ToArray();
            var form                = new InspectionForm( agShell, deviceTimeZone, corrections, devPrmInfos, inspectionNames, GetPrmMileage );
            agShell.TranslateForm( form );
            var dialogResult        = form.ShowDialog();
            if ( dialogResult != DialogResult.OK )
                return;

            // The dialog results are copied into locals on the UI thread, so the background lambda
            // never touches the form.
            var inspectionDateTime      = form.InspectionDateTime;
            var inspectionName          = form.InspectionName;
            var comment                 = form.Comment;
            var inspectionMileages      = form.PrmMileages;
            var inspectionCorrections   = form.Corrections;

            Task.Factory
                .StartNew( () =>
                {
                    // The inspection date is converted to UTC before it is stored.
                    techControl.CreateInspectionProperties( currentDeviceGuid, inspectionMileages, inspectionCorrections, selectedInspectedObjects,
                        inspectionDateTime.ToUniversalTime(), inspectionName, comment );
                } )
                .ContinueWith( t =>
                {
                    // With no continuation options this runs whether the write succeeded or
                    // failed. It then prunes properties and reloads the same device on the UI
                    // thread.
                    RemoveUnusedProprs();
                    UpdateData( currentDeviceGuid );

                    if ( OnMileageUpdatedAction != null )
                        OnMileageUpdatedAction();
                }, TaskScheduler.FromCurrentSynchronizationContext() );
        }

        private void OnCustomDrawEmptyForeground( object sender, CustomDrawEventArgs e)
        {
            GridView gView = (GridView)sender;

            // RowCount counts the rows left after filtering, so the empty-state text also appears
            // when a filter hides every row.
            var rowCount = gView.RowCount;

            if (rowCount > 0)
                return;

            #region Use Case When Have No Grid Data
            
            var sFormat = new StringFormat();

            sFormat.LineAlignment = StringAlignment.Center;
            sFormat.Alignment = StringAlignment.Center;

            e.Graphics.DrawString( NoItemsStr, e.Appearance.Font, SystemBrushes.ControlDark,
                new RectangleF( e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height ), sFormat );
            #endregion
        }

        /// <summary>
        /// The TXT item sits directly in the grid popup menu rather than in the export submenu, but
        /// it still gets its handler here.
        /// </summary>
        private void SubscribeExportItems()
        {
            pdfBarButtonItem.ItemClick               += OnExportPdfItemClick;

            htmlBarButtonItem.ItemClick              += OnExportHtmlItemClick;
            xlsBarButtonItem.ItemClick               += OnExportXlsItemClick;
            csvBarButtonItem.ItemClick               += OnExportCsvItemClick;
            mhtBarButtonItem.ItemClick               += OnExportMhtItemClick;
            xlsxBarButtonItem.ItemClick              += OnExportXlsxItemClick;
            rtfBarButtonItem.ItemClick               += OnExportRtfItemClick;
            txtBarButtonItem.ItemClick               += OnExportTxtItemClick;
        }

        private void Export( Extension exportType )
        {
            if ( dataTable == null )
                return;

            // Columns that are not visible are switched to an unbound object type before the
            // printable link is built from the grid.
            foreach ( GridColumn gridColumn in gridView.Columns )
            {
                if ( !gridView.VisibleColumns.Contains( gridColumn ) )
                    gridColumn.UnboundType = UnboundColumnType.Object;
            }

            var printingSystem = new PrintingSystem();
            // Scales the printed grid so it fits one page wide.
            printingSystem.Document.AutoFitToPagesWidth = 1;

            var printableComponentLink = new PrintableComponentLink(printingSystem);
            printableComponentLink.Component = gridControl;

            try
            {
                // Page settings saved by the last successful export are restored first; a missing
                // or unreadable blob falls back to the defaults.
                if ( AppBootstrap.PrintPageSettings != null )
                {
                    using ( var ms = new MemoryStream( AppBootstrap.PrintPageSettings ) )
                        printingSystem.PageSettings.RestoreFromStream( ms );
                }
                else
                {
                    SetDefaultPageSettings( printableComponentLink );
                }
            }
            catch
            {
                SetDefaultPageSettings( printableComponentLink );
            }

            // The header and footer handlers must be attached before CreateDocument, which raises
            // them while it builds the pages.
            printableComponentLink.CreateMarginalHeaderArea += OnCreateMarginalHeaderArea;
            printableComponentLink.CreateMarginalFooterArea += OnCreateMarginalFooterArea;
            printableComponentLink.CreateDocument();

            try
            {
                // The file goes to the user's temp directory, and its name embeds DateTime.Now's
                // default string form.
                string filePath = string.Format("{0}Yandex.Disk{1}", Path.GetTempPath(), DateTime.Now);

                printableComponentLink.Export( exportType, filePath, this );

                // Settings are saved back only after the export call returns. Any exception is
                // swallowed, which leaves the previous settings blob in place.
                using ( var ms = new MemoryStream() )
                {
                    printingSystem.PageSettings.SaveToStream( ms );
                    AppBootstrap.PrintPageSettings = ms.ToArray();
                }
            }
            catch ( Exception )
            {
                // ignored
            }
        }

        /// <summary>
        /// Margins are in hundredths of an inch: 0.05 in left and right, 0.7 in top for the header,
        /// 0.4 in bottom for the footer.
        /// </summary>
        private static void SetDefaultPageSettings( LinkBase linkBase )
        {
            linkBase.PaperKind      = PaperKind.A4;
            linkBase.Landscape      = true;
            linkBase.Margins        = new Margins( 5, 5, 70, 40 );
        }

        private void OnCreateMarginalHeaderArea( object sender, CreateAreaEventArgs e)
        {
            if ( currentDeviceGuid == Guid.Empty )
                return;

            var deviceInfo      = agShell.GetCurrentDeviceInfo( currentDeviceGuid );
            // The header combines the section caption, the local print time and the device
            // description from the shell.
            var captionMarginal = String.Format("{0} {1:dd.MM.yyyy HH:mm:ss} {2}", TechControlStr, DateTime.Now, deviceInfo);

            if ( sender is PrintableComponentLink mlink )
                mlink.SetMarginalHeaderArea( e, captionMarginal, null );
        }

        private void OnCreateMarginalFooterArea( object sender, CreateAreaEventArgs e)
        {
            if ( sender is PrintableComponentLink mlink )
                mlink.SetMarginalFooterArea( e, PageStr + " " + "[Page # of Pages #]" + OfStr + " " + "[Date Printed]" );
        }

        #endregion

        #region Event Handlers

        private void OnShowingEditor( object sender, CancelEventArgs e )
        {
            // Cancelling every editor keeps cells non-editable even for checkbox or button cells,
            // on top of the read-only view option.
            e.Cancel = true;
        }

        private void OnInspectionButtonClick( object sender, EventArgs e )
        {
            DoInspection();
        }

        private void OnSelectionChanged( object sender, SelectionChangedEventArgs e )
        {
            UpdateInspectionButtonState( (GridView)sender );
        }

        private void UpdateInspectionButtonState( ColumnView gridView )
        {
            // Inspection needs at least one selected row and no calculation running for the
            // current device.
            btnOk.Enabled = (gridView.SelectedRowsCount > 0) && ( !busy );
        }

        private void OnRowStyle(object sender, RowStyleEventArgs e)
        {
            GridView gridView = (GridView)sender;

            // Negative handles are group or special rows, which have no source row to style.
            if ( e.RowHandle < 0 )
                return;

            if ( ( gridView.DataSource is DataView source ) == false )
                return;


            // The visual handle is translated to the source table index so the notification of the
            // right row is read after sorting.
            int rowNumber                   = gridView.GetDataSourceRowIndex( e.RowHandle );

            var rows                        = source.Table.Rows;
            var currRow                     = rows[ rowNumber ];

            if ( currRow == null )
                return;

            var valueOfRequiredField    = (NotificationFilter)currRow[ NotificationStr ];

            if ( valueOfRequiredField == NotificationFilter.Alert )
            {
                // Alpha 128 draws the colour at about half opacity over the row; Reminder below
                // uses the same scheme in yellow.
                e.Appearance.BackColor          = Color.FromArgb( 128, Color.OrangeRed );
                e.Appearance.BackColor2         = Color.Transparent;
            }

            if ( valueOfRequiredField == NotificationFilter.Reminder )
            {
                e.Appearance.BackColor          = Color.FromArgb( 128, Color.Yellow );
                e.Appearance.BackColor2         = Color.Transparent;
            }
        }

        private void OnCustomRowFilter( object sender, RowFilterEventArgs e )
        {
            var gridView                        = (CustomGridView)sender;

            if ( !( gridView.DataSource is DataView source ) )
                return;

            var rowNumber                       = e.ListSourceRow;

            var row                             = source.Table.Rows[ rowNumber ];

            if ( ( row == null ) || ( row.ItemArray.Any() == false ) ) return;

            var filter     = gridView.CurrentFilter;

            var val = (NotificationFilter) row[NotificationStr];

            // A filter of 0 shows every row; any other value shows only matching rows. An existing
            // false from another filter, such as the find panel, is kept. With the filter set to
            // Reminder, Alert rows are hidden.
            e.Visible = e.Visible && (filter == 0 || filter == val );

            // Handled tells the grid to use e.Visible instead of its own filter result.
            e.Handled   = true;
        }

        private void OnCustomSummaryCalculate( object sender, CustomSummaryEventArgs e )
        {
            // Only the Finalize stage sets a total, so earlier stages leave the value untouched.
            if ( e.SummaryProcess != CustomSummaryProcess.Finalize ) return;

            if ( !( e.Item is GridColumnSummaryItem item ) ) return;

            if ( item.FieldName == NameStr )
            {
                // The Name column's footer shows a label in front of the per-parameter current
                // values.
                e.TotalValue    = CurrentValuesStr + ":";
                return;
            }

            if ( devPrmInfos == null ) return;

            // Parameter columns are named by alias, so the summary's field name doubles as the
            // lookup key.
            DevPrmInfo devPrmInfo   = devPrmInfos.FirstOrDefault( p => p.alias == item.FieldName );

            var dataFormatter   = agShell.GetFormatters(); //перевод значения в строковое представление

            if ( item.FieldName != TechControl.odomparamname )
            {
                ParameterValue result = techControl.GetCurrentValue( currentDeviceGuid, item.FieldName, prmMileages );

                // Without a matching DevPrmInfo the value is shown with plain ToString and no
                // format.
                string strVal = ( devPrmInfo == null ) ? result.Value.ToString() : dataFormatter.ToCustomString( result.Value, devPrmInfo.format );
                e.TotalValue = strVal;
            }
            else
            {
                // The odometer column shows the time elapsed since mileagesStart in the same
                // days.hours:minutes pattern as its cells.
                e.TotalValue = dataFormatter.ToCustomString( techControl.GetCurrentValueForDateTime( currentDeviceGuid, mileagesStart ), @"dd\.hh\:mm" );
            }
        }

        private void OnCustomDrawCell( object sender, RowCellCustomDrawEventArgs e )
        {
            string valueToCheck = e.Column.FieldName;

            // Name and Description stay left-aligned; every parameter and date column is
            // right-aligned.
            if ((valueToCheck == NameStr) || ( valueToCheck == DescriptionStr ))
                return;

            e.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        }

        private void OnCustomDrawFooterCell( object sender, FooterCellCustomDrawEventArgs e )
        {
            if ( e.Column.FieldName != NameStr )
                return;
            // Only the Name footer, which holds the label, is forced left; the other footers keep
            // the grid's alignment.
            e.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
        }

        private void OnCalculateButtonClick( object sender, EventArgs e )
        {
            runCalculation( false );
        }

        private void OnFullCalculationItemClick( object sender, ItemClickEventArgs e )
        {
            runCalculation( true );
        }

        private void OnHistoryButtonClick( object sender, EventArgs e )
        {
            var historyForm = new InspectionHistoryForm(agShell, techControl, currentDeviceGuid, devPrmInfos, deviceTimeZone, agShell.GetCurrentDeviceInfo(currentDeviceGuid));
            agShell.TranslateForm( historyForm );
            // The size is read back after the modal dialog closes, so a resize carries over to the
            // next opening.
            if ( historyFormSize != Size.Empty )
                historyForm.Size = historyFormSize;
            historyForm.ShowDialog( this );
            historyFormSize = historyForm.Size;
        }

        private void OnCorrectionButtonClick( object sender, EventArgs e )
        {
            if ( prmMileages == null ) return;

            // Aliases are collected across all objects, not only the selected ones, leaving out
            // empty names and the odometer.
            var paramAliases    = inspectedObjects.SelectMany(o => o.Parameters).Where( p => !string.IsNullOrEmpty( p.Name ) ).Select( p => p.Name )
                .Where( n => n != TechControl.odomparamname ).Distinct();
            DateTime initTime;

            var lastInitialDate = techControl.GetInitialValueDateTime(currentDeviceGuid);

            // Without a stored initial date, the start of the loaded period converted to device
            // time is offered; a stored date is passed through as is.
            if ( lastInitialDate == null )
            {
                var timeZone    = agShell.GetDeviceTimeZone( currentDeviceGuid );
                initTime        = TimeZoneInfo.ConvertTimeFromUtc( mileagesStart, timeZone );
            }
            else
            {
                initTime        = lastInitialDate.Value;
            }

            var form            = new CorrectionForm( paramAliases.Select( GetCurrentParameter ).ToArray(), initTime, devPrmInfos,
                agShell, deviceTimeZone, GetPrmMileage );

            var dialogResult    = form.ShowDialog( this );

            if ( dialogResult != DialogResult.OK ) return;

            // The initial date is written before the corrections. The panel is not reloaded here,
            // so the grid shows the old values until the next update.
            techControl.CreateInitialValueDateTime( currentDeviceGuid, form.InitialDate );
            techControl.CreateCorrectionProperties( currentDeviceGuid, prmMileages, form.Values );
        }

        public void RemoveUnusedProprs()
        {
            var oldProperties = ((TechControl)techControl).GetAllPropertyTechControl( currentDeviceGuid );

            if ((oldProperties    != null) && (oldProperties.Length > 0))
            {
                // Any property whose name starts with an object's name is kept, so an object named
                // Oil also keeps OilFilter properties.
                var notClearedGlobalProps    = inspectedObjects.Select( e => e.Name ).SelectMany( e => oldProperties.Where( f => f.name.StartsWith(e) ) );
                var notClearedUnitProps      = inspectedObjects.SelectMany(e => e.Parameters)
                .Select( e => e.Name ).Where( e => e != TechControl.odomparamname ).Distinct().SelectMany( e => oldProperties.Where( f => f.name == "Current_value." + e ) );

                var notClearedDeviceProps   = oldProperties.Where( e => ( e.name == TechControl.initialvaluename ) || ( e.name == TechControl.correctionparamname ) );

                var notClearedProps         = notClearedUnitProps.Concat( notClearedGlobalProps ).Concat( notClearedDeviceProps );

                var clearProperties     = oldProperties.Except( notClearedProps );


                // The remaining properties get null values and are written back as Tracker
                // properties. The table is rebuilt only when the device had any properties.
                foreach (var prop in clearProperties)
                    prop.value = null;

                agShell.PropertiesRegistry.SetPropsTable( ElementType.Tracker, currentDeviceGuid, clearProperties.ToArray() );

                RebuildTable();
            }
        }

        private void OnPopupMenuShowing( object sender, PopupMenuShowingEventArgs e )
        {
            // The context-menu inspection item follows the selection but ignores the busy flag,
            // unlike btnOk.
            inspectionBarButtonItem.Enabled = gridView.SelectedRowsCount > 0;
            gridPopupMenu.ShowPopup( gridView.GridControl.PointToScreen( e.Point ) );
        }

        private PrmMileagesOnPeriod GetFullPrmMileages()
        {
            // Runs on a pool thread with no cancellation; a later UpdateData does not stop it, and
            // only its result is discarded.
            return techControl.GetFullPrmMileages( currentDeviceGuid, CancellationToken.None );
        }

        private void OnMileagesLoaded( System.Threading.Tasks.Task<PrmMileagesOnPeriod> t )
        {
            // Reading Result rethrows a load failure here on the UI thread.
            var res = t.Result;

            if ( res != null )
            {
                prmMileages = res.Mileages;
                mileagesStart = res.Start;
            }
            else
            {
                prmMileages = null;
                mileagesStart = DateTime.UtcNow;
            }

            // Predicted dates are refreshed before the rebuild so FillDataTable sees the current
            // ones.
            predictedDates = techControl.GetPredictObjectDates( currentDeviceGuid );
            RebuildTable();

            ZennoDor.Modules.TechControl.InspectionHistory[] ins = techControl.GetInspectionsHistory( currentDeviceGuid );

            // History becomes available only when at least one inspection exists; correction needs
            // loaded mileages.
            btnHistory.Enabled = (ins.Length > 0);
            btnApplyCorrection.Enabled = (prmMileages != null);
        }

        private void OnExportPdfItemClick( object sender, ItemClickEventArgs e )
        {
            Export( Extension.pdf );
        }

        private void OnExportHtmlItemClick( object sender, ItemClickEventArgs e )
        {
            Export( Extension.html );
        }

        private void OnExportXlsItemClick( object sender, ItemClickEventArgs e )
        {
            Export( Extension.xls );
        }

        private void OnExportXlsxItemClick( object sender, ItemClickEventArgs e )
        {
            Export( Extension.xlsx );
        }

        private void OnExportCsvItemClick( object sender, ItemClickEventArgs e )
        {
            Export( Extension.csv );
        }

        private void OnExportMhtItemClick( object sender, ItemClickEventArgs e )
        {
            Export( Extension.mht );
        }

        private void OnExportRtfItemClick( object sender, ItemClickEventArgs e )
        {
            Export( Extension.rtf );
        }

        private void OnExportTxtItemClick( object sender, ItemClickEventArgs e )
        {
            Export( Extension.txt );
        }

        private ParameterValue GetCurrentParameter( string alias )
        {
            // Supplies CorrectionForm with each alias's current value, computed from the loaded
            // mileages.
            return techControl.GetCurrentValue( currentDeviceGuid, alias, prmMileages );
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The grid is read-only, uses checkbox multi-selection, hides column headers, shows the
        /// footer for summaries and keeps the find panel visible. The grid popup holds inspection,
        /// the export submenu and TXT, and the calculate drop-down starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager( typeof( TechControlPanel ) );
            gridControl = new CustomGridControl.CustomGridControl();
            gridView = new CustomGridView();
            barManager = new BarManager( components );
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            txtBarButtonItem = new BarButtonItem();
            exportBarSubItem = new BarSubItem();
            hiddenBarButtonItem1 = new BarButtonItem();
            pdfBarButtonItem = new BarButtonItem();
            htmlBarButtonItem = new BarButtonItem();
            xlsBarButtonItem = new BarButtonItem();
            xlsxBarButtonItem = new BarButtonItem();
            csvBarButtonItem = new BarButtonItem();
            mhtBarButtonItem = new BarButtonItem();
            rtfBarButtonItem = new BarButtonItem();
            hiddenBarButtonItem2 = new BarButtonItem();
            inspectionBarButtonItem = new BarButtonItem();
            fullCalculationBarButtonItem = new BarButtonItem();
            calculateDropDownButton = new DropDownButton();
            calculatePopupMenu = new PopupMenu( components );
            gridPopupMenu = new PopupMenu( components );
            buttonsPanel = new PanelControl();
            pnlProgressBar = new ProgressBarControl();
            btnApplyCorrection = new SimpleButton();
            btnHistory = new SimpleButton();
            btnOk = new SimpleButton();
            ( (ISupportInitialize) bs ).BeginInit();
            ( (ISupportInitialize) gridControl ).BeginInit();
            ( (ISupportInitialize) gridView ).BeginInit();
            ( (ISupportInitialize) barManager ).BeginInit();
            ( (ISupportInitialize) calculatePopupMenu ).BeginInit();
            ( (ISupportInitialize) gridPopupMenu ).BeginInit();
            ( (ISupportInitialize) buttonsPanel ).BeginInit();
            buttonsPanel.SuspendLayout();
            ( (ISupportInitialize) pnlProgressBar.Properties ).BeginInit();
            SuspendLayout();
            // 
            // gridControl
            // 
            gridControl.Dock = DockStyle.Fill;
            gridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding( 4, 3, 4, 3 );
            gridControl.Location = new Point( 0, 0 );
            gridControl.MainView = gridView;
            gridControl.Margin = new System.Windows.Forms.Padding( 4, 3, 4, 0 );
            gridControl.MenuManager = barManager;
            gridControl.Name = "gridControl";
            gridControl.Size = new Size( 766, 458 );
            gridControl.TabIndex = 0;
            gridControl.ViewCollection.AddRange( new BaseView[] { gridView } );
            // 
            // gridView
            // 
            gridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            gridView.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
            gridView.DetailHeight = 404;
            gridView.FocusRectStyle = DrawFocusRectStyle.None;
            gridView.GridControl = gridControl;
            gridView.Name = "gridView";
            gridView.OptionsBehavior.ReadOnly = true;
            gridView.OptionsCustomization.AllowColumnMoving = false;
            gridView.OptionsCustomization.AllowColumnResizing = false;
            gridView.OptionsCustomization.AllowQuickHideColumns = false;
            gridView.OptionsFind.AlwaysVisible = true;
            gridView.OptionsFind.FindDelay = 100;
            gridView.OptionsFind.FindMode = FindMode.Always;
            gridView.OptionsFind.ShowClearButton = false;
            gridView.OptionsFind.ShowFindButton = false;
            gridView.OptionsMenu.EnableFooterMenu = false;
            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.OptionsSelection.MultiSelect = true;
            gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
            gridView.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedCell;
            gridView.OptionsView.ShowColumnHeaders = false;
            gridView.OptionsView.ShowFooter = true;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.ShowIndicator = false;
            gridView.CustomDrawCell += OnCustomDrawCell;
            gridView.CustomDrawFooterCell += OnCustomDrawFooterCell;
            gridView.RowStyle += OnRowStyle;
            gridView.CustomSummaryCalculate += OnCustomSummaryCalculate;
            gridView.SelectionChanged += OnSelectionChanged;
            gridView.CustomDrawEmptyForeground += OnCustomDrawEmptyForeground;
            gridView.ShowingEditor += OnShowingEditor;
            gridView.CustomRowFilter += OnCustomRowFilter;
            // 
            // barManager
            // 
            barManager.AllowShowToolbarsPopup = false;
            barManager.DockControls.Add( barDockControlTop );
            barManager.DockControls.Add( barDockControlBottom );
            barManager.DockControls.Add( barDockControlLeft );
            barManager.DockControls.Add( barDockControlRight );
            barManager.Form = this;
            barManager.Items.AddRange( new BarItem[] {
                txtBarButtonItem,
                exportBarSubItem,
                hiddenBarButtonItem1,
                pdfBarButtonItem,
                htmlBarButtonItem,
                xlsBarButtonItem,
                xlsxBarButtonItem,
                csvBarButtonItem,
                mhtBarButtonItem,
                rtfBarButtonItem,
                hiddenBarButtonItem2,
                inspectionBarButtonItem,
                fullCalculationBarButtonItem } );
            barManager.MaxItemId = 51;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point( 0, 0 );
            barDockControlTop.Manager = barManager;
            barDockControlTop.Margin = new System.Windows.Forms.Padding( 4, 3, 4, 3 );
            barDockControlTop.Size = new Size( 766, 0 );
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point( 0, 496 );
            barDockControlBottom.Manager = barManager;
            barDockControlBottom.Margin = new System.Windows.Forms.Padding( 4, 3, 4, 3 );
            barDockControlBottom.Size = new Size( 766, 0 );
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point( 0, 0 );
            barDockControlLeft.Manager = barManager;
            barDockControlLeft.Margin = new System.Windows.Forms.Padding( 4, 3, 4, 3 );
            barDockControlLeft.Size = new Size( 0, 496 );
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point( 766, 0 );
            barDockControlRight.Manager = barManager;
            barDockControlRight.Margin = new System.Windows.Forms.Padding( 4, 3, 4, 3 );
            barDockControlRight.Size = new Size( 0, 496 );
            // 
            // txtBarButtonItem
            // 
            txtBarButtonItem.Caption = "TXT";
            txtBarButtonItem.Id = 25;
            txtBarButtonItem.Name = "txtBarButtonItem";
            // 
            // exportBarSubItem
            // 
            exportBarSubItem.Caption = "Экспорт";
            exportBarSubItem.Id = 33;
            exportBarSubItem.LinksPersistInfo.AddRange( new LinkPersistInfo[] {
                new LinkPersistInfo( hiddenBarButtonItem1 ),
                new LinkPersistInfo( pdfBarButtonItem ),
                new LinkPersistInfo( htmlBarButtonItem ),
                new LinkPersistInfo( xlsBarButtonItem ),
                new LinkPersistInfo( xlsxBarButtonItem ),
                new LinkPersistInfo( csvBarButtonItem ),
                new LinkPersistInfo( mhtBarButtonItem ),
                new LinkPersistInfo( rtfBarButtonItem ),
                new LinkPersistInfo( hiddenBarButtonItem2 ) } );
            exportBarSubItem.Name = "exportBarSubItem";
            // 
            // hiddenBarButtonItem1
            // 
            hiddenBarButtonItem1.Caption = "barButtonItem1";
            hiddenBarButtonItem1.Id = 34;
            hiddenBarButtonItem1.Name = "hiddenBarButtonItem1";
            hiddenBarButtonItem1.Visibility = BarItemVisibility.Never;
            // 
            // pdfBarButtonItem
            // 
            pdfBarButtonItem.Caption = "PDF";
            pdfBarButtonItem.Id = 35;
            pdfBarButtonItem.Name = "pdfBarButtonItem";
            // 
            // htmlBarButtonItem
            // 
            htmlBarButtonItem.Caption = "HTML";
            htmlBarButtonItem.Id = 36;
            htmlBarButtonItem.Name = "htmlBarButtonItem";
            // 
            // xlsBarButtonItem
            // 
            xlsBarButtonItem.Caption = "XLS";
            xlsBarButtonItem.Id = 37;
            xlsBarButtonItem.Name = "xlsBarButtonItem";
            // 
            // xlsxBarButtonItem
            // 
            xlsxBarButtonItem.Caption = "XLSX";
            xlsxBarButtonItem.Id = 38;
            xlsxBarButtonItem.Name = "xlsxBarButtonItem";
            // 
            // csvBarButtonItem
            // 
            csvBarButtonItem.Caption = "CSV";
            csvBarButtonItem.Id = 39;
            csvBarButtonItem.Name = "csvBarButtonItem";
            // 
            // mhtBarButtonItem
            // 
            mhtBarButtonItem.Caption = "MHT";
            mhtBarButtonItem.Id = 40;
            mhtBarButtonItem.Name = "mhtBarButtonItem";
            // 
            // rtfBarButtonItem
            // 
            rtfBarButtonItem.Caption = "RTF";
            rtfBarButtonItem.Id = 41;
            rtfBarButtonItem.Name = "rtfBarButtonItem";
            // 
            // hiddenBarButtonItem2
            // 
            hiddenBarButtonItem2.Caption = "barButtonItem2";
            hiddenBarButtonItem2.Id = 42;
            hiddenBarButtonItem2.Name = "hiddenBarButtonItem2";
            hiddenBarButtonItem2.Visibility = BarItemVisibility.Never;
            // 
            // inspectionBarButtonItem
            // 
            inspectionBarButtonItem.Caption = "Инспекция";
            inspectionBarButtonItem.Id = 49;
            inspectionBarButtonItem.Name = "inspectionBarButtonItem";
            inspectionBarButtonItem.ItemClick += OnInspectionItemClick;
            // 
            // fullCalculationBarButtonItem
            // 
            fullCalculationBarButtonItem.Caption = "Полный пересчёт";
            fullCalculationBarButtonItem.Id = 490;
            fullCalculationBarButtonItem.Name = "fullCalculationBarButtonItem";
            fullCalculationBarButtonItem.ItemClick += OnFullCalculationItemClick;
            // 
            // calculateDropDownButton
            // 
            calculateDropDownButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            calculateDropDownButton.DropDownControl = calculatePopupMenu;
            calculateDropDownButton.Enabled = false;
            calculateDropDownButton.Location = new Point( 649, 6 );
            calculateDropDownButton.Margin = new System.Windows.Forms.Padding( 4, 3, 4, 3 );
            calculateDropDownButton.Name = "calculateDropDownButton";
            calculateDropDownButton.Size = new Size( 111, 27 );
            calculateDropDownButton.TabIndex = 4;
            calculateDropDownButton.Text = "Пересчёт";
            calculateDropDownButton.Click += OnCalculateButtonClick;
            // 
            // calculatePopupMenu
            // 
            calculatePopupMenu.LinksPersistInfo.AddRange( new LinkPersistInfo[] {
                new LinkPersistInfo( fullCalculationBarButtonItem ) } );
            calculatePopupMenu.Manager = barManager;
            calculatePopupMenu.Name = "calculatePopupMenu";
            // 
            // gridPopupMenu
            // 
            gridPopupMenu.LinksPersistInfo.AddRange( new LinkPersistInfo[] {
                new LinkPersistInfo( inspectionBarButtonItem ),
                new LinkPersistInfo( exportBarSubItem ),
                new LinkPersistInfo( txtBarButtonItem ) } );
            gridPopupMenu.Manager = barManager;
            gridPopupMenu.Name = "gridPopupMenu";
            // 
            // buttonsPanel
            // 
            buttonsPanel.Controls.Add( calculateDropDownButton );
            buttonsPanel.Controls.Add( pnlProgressBar );
            buttonsPanel.Controls.Add( btnApplyCorrection );
            buttonsPanel.Controls.Add( btnHistory );
            buttonsPanel.Controls.Add( btnOk );
            buttonsPanel.Dock = DockStyle.Bottom;
            buttonsPanel.Location = new Point( 0, 458 );
            buttonsPanel.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 3 );
            buttonsPanel.Name = "buttonsPanel";
            buttonsPanel.Size = new Size( 766, 38 );
            buttonsPanel.TabIndex = 5;
            // 
            // pnlProgressBar
            // 
            pnlProgressBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            pnlProgressBar.Location = new Point( 496, 6 );
            pnlProgressBar.Margin = new System.Windows.Forms.Padding( 4, 3, 4, 3 );
            pnlProgressBar.MenuManager = barManager;
            pnlProgressBar.Name = "pnlProgressBar";
            pnlProgressBar.Size = new Size( 146, 27 );
            pnlProgressBar.TabIndex = 3;
            // 
            // btnApplyCorrection
            // 
            btnApplyCorrection.Location = new Point( 218, 6 );
            btnApplyCorrection.Margin = new System.Windows.Forms.Padding( 4, 3, 4, 3 );
            btnApplyCorrection.Name = "btnApplyCorrection";
            btnApplyCorrection.Size = new Size( 88, 27 );
            btnApplyCorrection.TabIndex = 2;
            btnApplyCorrection.Text = "Коррекция";
            btnApplyCorrection.Click += OnCorrectionButtonClick;
            // 
            // btnHistory
            // 
            btnHistory.Location = new Point( 131, 6 );
            btnHistory.Margin = new System.Windows.Forms.Padding( 4, 3, 4, 3 );
            btnHistory.Name = "btnHistory";
            btnHistory.Size = new Size( 80, 27 );
            btnHistory.TabIndex = 1;
            btnHistory.Text = "История";
            btnHistory.Click += OnHistoryButtonClick;
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnOk.Enabled = false;
            btnOk.ImageOptions.Image = (System.Drawing.Image) resources.GetObject( "btnOk.ImageOptions.Image" );
            btnOk.Location = new Point( 6, 6 );
            btnOk.Margin = new System.Windows.Forms.Padding( 4, 3, 4, 3 );
            btnOk.Name = "btnOk";
            btnOk.Size = new Size( 117, 27 );
            btnOk.TabIndex = 0;
            btnOk.Text = "Инспекция";
            btnOk.Click += OnInspectionButtonClick;
            // 
            // TechControlPanel
            // 
            AutoScaleDimensions = new SizeF( 96F, 96F );
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add( gridControl );
            Controls.Add( buttonsPanel );
            Controls.Add( barDockControlLeft );
            Controls.Add( barDockControlRight );
            Controls.Add( barDockControlBottom );
            Controls.Add( barDockControlTop );
            DefaultVisible = false;
            Margin = new System.Windows.Forms.Padding( 5, 3, 5, 3 );
            Name = "TechControlPanel";
            Size = new Size( 766, 496 );
            Text = "Техническое обслуживание";
            SetControlSettings += OnSetControlSettings;
            GetControlSettings += OnGetControlSettings;
            Load += TechControlPanel_Load;
            ( (ISupportInitialize) bs ).EndInit();
            ( (ISupportInitialize) gridControl ).EndInit();
            ( (ISupportInitialize) gridView ).EndInit();
            ( (ISupportInitialize) barManager ).EndInit();
            ( (ISupportInitialize) calculatePopupMenu ).EndInit();
            ( (ISupportInitialize) gridPopupMenu ).EndInit();
            ( (ISupportInitialize) buttonsPanel ).EndInit();
            buttonsPanel.ResumeLayout( false );
            ( (ISupportInitialize) pnlProgressBar.Properties ).EndInit();
            ResumeLayout( false );
            PerformLayout();
        }

        #endregion
    }
}
