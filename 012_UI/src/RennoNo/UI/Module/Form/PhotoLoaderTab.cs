/*
 * Loads a list of photos from the devices picked in the device tree, lets the user tick some of
 * them, downloads the ticked ones into a local store, and shows a capped log of messages about
 * each step. Clicking Load starts a chain of thread-pool tasks: GetLoadersAndRequests builds the
 * requests, LoadPhotoListFromLoaders streams the results into the photos grid in batches, and
 * OnPhotoListLoaded reports the outcome. Download groups the ticked photos by loader, and
 * DownloadPhotos saves each returned file and marks its row Completed. Cancel sets two events in a
 * fixed order and waits for both tasks. Worker threads reach the UI through Invoke and through
 * SynchronizedBindingList, which moves list-change notifications onto the control's thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using ServerProtocol;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Requests;

using PhotoInfo = ServerProtocol.Universal.PhotoInfo;

namespace RennoNo.UI.Module.Form;

public partial class PhotoLoaderTab : System.Windows.Forms.UserControl, IPhotoLoaderView
{
    #region Константы
    /// <summary>
    /// Upper bound on rows kept in the log grid. When Info adds the 501st message, the oldest one
    /// is removed.
    /// </summary>
    private const int LogsFormDisplayedMessagesMaxCount = 500;
    /// <summary>
    /// The low alpha of 48 tints error rows in the log grid while leaving their text readable.
    /// </summary>
    private static readonly Color ErrorColor = Color.FromArgb(48, Color.Red);
    private static readonly Color WarningColor = Color.FromArgb(48, Color.Yellow);
    /// <summary>
    /// Static brush shared by every instance; PhotosGridView_CustomDrawCell paints the progress
    /// overlay with it.
    /// </summary>
    private static readonly Brush FadeBrush = new SolidBrush(Color.FromArgb(90, Color.Silver));
    /// <summary>
    /// Batch size LoadPhotoList uses for photos waiting to go into the grid. It is also the initial
    /// capacity of the batch list, and the flush test compares against that capacity.
    /// </summary>
    private const int SelectedPhotoDisposeCount = 200;
    #endregion  Константы

    #region Свойства
    /// <summary>
    /// Combo text that selects PhotoSource.Local in GetCurrentPhotoSource. IsInfoSelected and
    /// PhotoLoaderTab_Load compare the combo's value against it.
    /// </summary>
    [Translatable]
    public string str_Info = ResourceStrings.GetString(43563);

    /// <summary>
    /// Combo text that selects PhotoSource.Remote. It is the other of the two items
    /// PhotoLoaderTab_Load puts in the combo.
    /// </summary>
    [Translatable]
    public string str_GSM = ResourceStrings.GetString(43556);

    /// <summary>
    /// Data source of the status lookup column, pairing each PhotoLoadingStatus value with its
    /// display text. A status missing from this array would have no text in the grid.
    /// </summary>
    [Translatable]
    public LookUpEditItem[] str_Statuses =
    {
        new LookUpEditItem(PhotoLoadingStatus.Error, ResourceStrings.GetString(43574)),
        new LookUpEditItem(PhotoLoadingStatus.Before, ResourceStrings.GetString(43532)),
        new LookUpEditItem(PhotoLoadingStatus.Downloading, ResourceStrings.GetString(43546)),
        new LookUpEditItem(PhotoLoadingStatus.Saving, ResourceStrings.GetString(43758)),
        new LookUpEditItem(PhotoLoadingStatus.Completed, ResourceStrings.GetString(43762)),
        new LookUpEditItem(PhotoLoadingStatus.Paused, ResourceStrings.GetString(43723))
    };

    [Translatable]
    public string str_ErrorLoadingPhotoListFromServer = ResourceStrings.GetString(43713);

    [Translatable]
    public string str_ErrorLoadingPhotoListFromDevices = ResourceStrings.GetString(43697);

    /// <summary>
    /// The setter ignores null and the value already held. It stores the value through an 'as'
    /// cast, so a value that does not implement GarraTix.UI.IZennoDor leaves the field null. It
    /// then passes the result on to the photo store.
    /// </summary>
    internal GarraTix.IZennoDor? Shell
    {
        private get => shell;

        set
        {
            if (value == null || shell == value)
            {
                return;
            }

            shell = value as GarraTix.UI.IZennoDor;
            selectedPhotosDbManager.Shell = Shell;
        }
    }

    /// <summary>
    /// Признак того, что выбрана информация о фотографиях, или GSM.
    /// </summary>
    public bool IsInfoSelected
    {
        // Reads the combo's current value, so it follows what the user last picked and not only
        // the last value set here.
        get => (string)PhotosLoadingDevicesBarEditItem.EditValue == str_Info;

        set
        {
            // The setter also stores the choice in isInfoSelected, because PhotoLoaderTab_Load
            // rebuilds the combo items and restores the selection from that field.
            PhotosLoadingDevicesBarEditItem.EditValue = value ? str_Info : str_GSM;
            isInfoSelected = value;
        }
    }

    internal string PhotoFolder
    {
        get
        {
            // Without a shell there is no devices provider to ask, so the result is an empty
            // string.
            if (shell == null)
            {
                return string.Empty;
            }

            return shell.DevicesProvider.GetPhotoFolder();
        }
    }

    public int SplitterPosition
    {
        get => splitContainerControl.SplitterPosition;

        set
        {
            // Clearing the flag stops SplitContainerControl_SplitterMoved from raising
            // SplitterMoved while the position is set from code. Only moves made by the user reach
            // subscribers.
            ignoreSplitterMovedEvent = false;
            splitContainerControl.SplitterPosition = value;
            ignoreSplitterMovedEvent = true;
        }
    }
    #endregion  Свойства

    #region Поля
    /// <summary>
    /// Info runs each message through this translator before it goes into the log grid.
    /// </summary>
    [Translatable]
    public ILogMessageTranslator LogMessageTranslator = new PhotoLoaderLogMessageTranslator();

    private bool isInfoSelected;

    /// <summary>
    /// Set by CancelTasks and reset at the start of each DownloadPhotos run. It goes to each
    /// loader's GetPhotoFiles and to SelectAsync, and the save loop checks it after every photo.
    /// </summary>
    private readonly ManualResetEventSlim cancelDownloadingEvent = new();
    /// <summary>
    /// Reset when a list load starts and set by CancelTasks; LoadPhotoList hands it to SelectAsync.
    /// </summary>
    private readonly ManualResetEventSlim cancelLoadingEvent = new();
    /// <summary>
    /// Bound to the log grid in the constructor; Info appends to it and trims it.
    /// </summary>
    private readonly BindingList<LogMessageEventArgsBase> logMessages = new();

    private GarraTix.UI.IZennoDor? shell;

    /// <summary>
    /// Picks the photo source in GetCurrentPhotoSource and controls whether the device combo is
    /// shown.
    /// </summary>
    internal LoaderMode loaderMode;

    internal ServerDeviceProvider deviceProvider = null!;

    /// <summary>
    /// Despite its name, true means splitter moves are forwarded to subscribers; the
    /// SplitterPosition setter sets it to false for the duration of the change.
    /// </summary>
    private bool ignoreSplitterMovedEvent = true;

    /// <summary>
    /// True means column moves are forwarded; SetColumnsPositions clears it while it applies saved
    /// positions.
    /// </summary>
    private bool ignoreColumnPositionChangeEvent = true;

    /// <summary>
    /// True means width changes are forwarded; SetColumnWidth clears it while it applies a saved
    /// width.
    /// </summary>
    private bool ignoreColumnWidthChangeEvent = true;

    /// <summary>
    /// Filled from the chosen tree elements each time GetLoadersAndRequests runs, and cleared by
    /// ClearPhotos.
    /// </summary>
    private Dictionary<int, string>? deviceAliases;

    /// <summary>
    /// Data source of the photo grid. It is filled from worker threads, so it marshals its
    /// notifications to this control.
    /// </summary>
    private readonly SynchronizedBindingList<PhotoInfoExt> photos;
    private readonly PhotoFileStore selectedPhotosDbManager;

    private readonly IErrorLogger errorLogger;
    /// <summary>
    /// The task that fetches the photo list, in fact the continuation that returns the number of
    /// photos received. CancelTasks waits on it, and OnPhotoListLoaded sets it back to null.
    /// </summary>
    private Task<int>? calculateTask;
    /// <summary>
    /// The download task; CancelTasks waits on it, and HandleDownloadCompleted reads its result and
    /// then sets it back to null.
    /// </summary>
    private Task<int>? loadingTask;
    /// <summary>
    /// Photos taken for the current download. GetCommonProgress averages over them and
    /// DownloadPhotos marks them Completed; the field is null between downloads.
    /// </summary>
    private List<PhotoInfoExt>? selectedPhotos;

    /// <summary>
    /// Raised only for splitter moves the user makes, so a host can save the position and set it
    /// back through SplitterPosition.
    /// </summary>
    public event EventHandler? SplitterMoved;

    public event EventHandler<ColumnPositionChangedEventArgs>? ColumnsPositionsChanged;

    public event EventHandler<ColumnWidthChangedEventsArgs>? ColumnWidthChanged;
    #endregion Поля

    /// <summary>
    /// InitializeComponent has to run first, because the grids bound below are created there. The
    /// error logger is created before the photo store because the store's constructor takes it.
    /// </summary>
    public PhotoLoaderTab()
    {
        InitializeComponent();
        // The control itself is the synchronizer, so list changes made on worker threads reach the
        // grid on the UI thread.
        photos = new(this);
        PhotosGridControl.DataSource = photos;
        errorLogger = new ErrorReporter(ResourceStrings.GetString(44396), LogUnhandledException);
        selectedPhotosDbManager = new(errorLogger);
        LogsGridControl.DataSource = logMessages;
    }

    /// <summary>
    /// The parameterless constructor leaves loaderMode at its default value. This overload sets the
    /// mode after the controls are built.
    /// </summary>
    internal PhotoLoaderTab(LoaderMode loaderMode) : this()
    {
        this.loaderMode = loaderMode;
    }

    /// <summary>
    /// Appends a message to the log grid from any thread. Null messages are ignored, and so is a
    /// call made while the control is disposing or before its handle exists. Calls from other
    /// threads are marshalled with a synchronous Invoke. Any exception is swallowed, so logging
    /// never breaks the caller.
    /// </summary>
    public void Info(LogMessageEventArgsBase message)
    {
        if (message == null)
        {
            return;
        }

        try
        {
            if (Disposing || !IsHandleCreated)
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke(new Action(() => Info(message)));
                return;
            }

            LogMessageTranslator.Translate(message);
            logMessages.Add(message);

            // Auto-scroll: if the previously last row had focus (for example, Count is 10 after
            // the Add and row 8 was focused), focus moves to the new last row 9. Otherwise the
            // user's focus stays where it is.
            if (LogMessageGridView.FocusedRowHandle == LogMessageGridView.GetRowHandle(logMessages.Count - 2))
            {
                LogMessageGridView.FocusedRowHandle = LogMessageGridView.GetRowHandle(logMessages.Count - 1);
            }

            // Trims from the front so only the newest 500 messages remain.
            while (logMessages.Count > LogsFormDisplayedMessagesMaxCount)
            {
                logMessages.RemoveAt(0);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Возвращает серийный номер устройства, соответствующего элементу дерева устройств.
    /// </summary>
    /// <param name="elementId">Элемент дерева устройств.</param>
    /// <returns>Серийный номер устройства либо null.</returns>
    private int? GetSerialNumber(Guid elementId) => Shell!.GetSerialNumber(elementId);

    /// <summary>
    /// Возвращает серийные номера устройств, сгруппированные по загрузчикам данных, с учетом прав пользователя.
    /// </summary>
    /// <param name="elementPelrimex">Выбранные либо все элементы дерева устройств.</param>
    /// <returns>Серийные номера устройств, сгруппированные по загрузчикам данных.</returns>
    private Dictionary<IDataLoader, int[]> GetDevicesSerials(IEnumerable<Guid> elementPelrimex)
    {
        // Maps tree elements to device serials, drops elements with no serial, and asks the device
        // provider which server holds each serial.
        var result = deviceProvider.GetServerDevicesDictionary(elementPelrimex.Select(GetSerialNumber)
                                                                         .Where(serial => serial.HasValue)
                                                                         .Select(serial => serial!.Value));
        // Servers where the user has neither photo-view nor photo-load rights are dropped before
        // deduplication.
        result = FilterByRights(result, RightType.PhotoView, RightType.PhotoLoad);

        Dictionary<IDataLoader, int[]> filteredResult = new(result.Count);
        // Gives each serial to the first server, in dictionary order, that lists it. For example,
        // A:[1,2] and B:[2,3] become A:[1,2] and B:[3]. A server left with no serials is left out
        // of the result.
        HashSet<int> processedDevice = new();
        foreach (var server in result.Keys)
        {
            var filteredServerDevices = result[server].Except(processedDevice).ToArray();
            if (!filteredServerDevices.Any())
            {
                continue;
            }

            filteredResult.Add(server, filteredServerDevices);
            for (int j = 0; j < filteredServerDevices.Length; j++)
            {
                var serial = filteredServerDevices[j];
                processedDevice.Add(serial);
            }
        }

        return filteredResult;
    }

    /// <summary>
    /// Keeps a server only if its user manager grants at least one of the given right types with
    /// state Allowed. A null user manager, or an exception (which is logged), drops the server.
    /// </summary>
    private Dictionary<IDataLoader, int[]> FilterByRights(Dictionary<IDataLoader, int[]> devicesInfo, params RightType[] rightTypes)
    {
        Dictionary<IDataLoader, int[]> result = new();
        foreach (var deviceInfo in devicesInfo)
        {
            var server = deviceInfo.Key;
            bool hasRights = false;
            try
            {
                var userManager = server.GetUserManager();
                if (userManager != null)
                {
                    hasRights = userManager.GetRights(null!).Any(right => right.RightState == RightState.Allowed &&
                                                                          rightTypes.Contains(right.RightType));
                }
            }
            catch (Exception ex)
            {
                errorLogger.Error(ex);
            }

            if (hasRights)
            {
                result.Add(deviceInfo.Key, deviceInfo.Value);
            }
        }

        return result;
    }

    /// <summary>
    /// Возвращает ID устройств текущего узла дерева устройств.
    /// </summary>
    /// <returns>ID элементов, изображения которых будут выгружены при нажатии на кнопку загрузки изображений.</returns>
    private List<Guid> GetLoadableElements() => GetLoadableElements(shell!.DevicesProvider.GetCurrentDSGroupOrDevice());

    /// <summary>
    /// Walks the device tree recursively: a device gives itself, a module gives its parent device,
    /// and a group gives the devices under it. Other node types and unknown pelrimex give an empty list.
    /// Returns null only when there is no shell.
    /// </summary>
    private List<Guid> GetLoadableElements(Guid elementId)
    {
        // Without a shell the method returns null rather than an empty list; GetLoadersAndRequests
        // treats null as a silent stop.
        if (shell == null)
        {
            return null!;
        }

        var elementInfo = Shell!.GetElementNodeInfo(ElementType.DevicesGroupTree, elementId);
        List<Guid> result = new();
        if (elementInfo == null)
        {
            return result;
        }

        switch (elementInfo.Type)
        {
            case GroupNodeType.Device:
                result.Add(elementId);
                break;

            case GroupNodeType.DeviceModule:
                result.Add(elementInfo.Parent.GUID);
                break;

            // A group with no children array falls through to the default case and adds nothing.
            case GroupNodeType.Group when elementInfo.Children != null:
                var children = elementInfo.Children;
                for (int i = 0; i < children.Length; i++)
                {
                    var child = children[i];
                    // Recursion collects devices from nested groups at any depth.
                    result.AddRange(GetLoadableElements(child.GUID));
                }
                break;

            default: break;
        }

        return result;
    }

    /// <summary>
    /// Возвращает серийные номера и пути всех выбранных устройств.
    /// </summary>
    /// <param name="elementPelrimex">ID элементов, серийные номера и пути которых следует вернуть.</param>
    /// <returns>Серийные номера и пути всех выбранных устройств.</returns>
    private Dictionary<int, string> GetDevicesAndNodesAliases(IEnumerable<Guid> elementPelrimex)
    {
        // Keyed by serial; the first element that resolves to a given serial wins, and later ones
        // are skipped.
        Dictionary<int, string> result = new();
        foreach (var elementId in elementPelrimex)
        {
            var deviceSerial = GetSerialNumber(elementId);
            if (!deviceSerial.HasValue || result.ContainsKey(deviceSerial.Value))
            {
                continue;
            }

            // Elements with a serial but no node in the tree are left out.
            var nodePath = GetNodePath(elementId);
            if (nodePath == null)
            {
                continue;
            }

            result.Add(deviceSerial.Value, nodePath);
        }

        return result;
    }

    /// <summary>
    /// Возвращает путь к выбранному узлу.
    /// </summary>
    /// <param name="elementId">ID элемента, путь которого следует вернуть.</param>
    /// <returns>Путь к элементу, если таковой имеется, либо же null.</returns>
    private string? GetNodePath(Guid elementId)
    {
        // Returns the node's Name as stored in the device tree, or null if the element is not
        // found there.
        var node = Shell!.GetElementNodeInfo(ElementType.DevicesGroupTree, elementId);
        if (node == null)
        {
            return null;
        }

        return node.Name;
    }

    private void SetDownloadProgress(int progress)
    {
        // Called from download and progress threads, so it marshals to the UI thread before it
        // touches the bar item.
        if (InvokeRequired)
        {
            Invoke(new Action(() => SetDownloadProgress(progress)));
            return;
        }

        // Sets the value of the hidden bar item that shows download progress; the value runs from
        // 0 to 100.
        PhotoDownloadProgressBarEditItem.EditValue = progress;
    }

    /// <summary>
    /// Takes photos that are ticked and not yet Completed, in list order; this is what Download
    /// sends.
    /// </summary>
    private List<PhotoInfoExt> GetDownloadablePhotos() =>
        photos.Where(photo => photo.Selected && photo.Status != PhotoLoadingStatus.Completed).ToList();

    private List<PhotoInfoExt> GetSelectedRowPhotos() =>
        PhotosGridView.GetSelectedRows().Select(GetRowPhoto).ToList();

    /// <summary>
    /// Space-bar toggle for highlighted rows. If every highlighted photo is ticked, all are
    /// unticked; otherwise all are ticked. For example, with 3 rows of which 2 are ticked, all 3
    /// become ticked.
    /// </summary>
    private void ToggleSelectedRowPhotos()
    {
        // Nothing happens while the tick-box editor is disabled.
        if (!PhotoSelectRepositoryItemCheckEdit.Enabled)
        {
            return;
        }

        // Wrapping the changes in Begin/EndUpdate makes the grid redraw once rather than once per
        // photo.
        PhotosGridControl.BeginUpdate();
        PhotosGridView.BeginUpdate();

        var rowPhotos = GetSelectedRowPhotos();
        // With no highlighted rows, All returns true and isChecked is false, but the loop has
        // nothing to change.
        bool isChecked = !rowPhotos.All(photo => photo.Selected);
        foreach (var photo in rowPhotos)
        {
            photo.Selected = isChecked;
        }

        PhotosGridView.EndUpdate();
        PhotosGridControl.EndUpdate();
    }

    private PhotoSource GetCurrentPhotoSource()
    {
        // ProgramEqualParameters always uses camera photos; PhotoLoader follows the combo. Any
        // other mode throws.
        switch (loaderMode)
        {
            case LoaderMode.ProgramEqualParameters:
                return PhotoSource.ProgramEqualCamera;

            case LoaderMode.PhotoLoader:
                return (string)PhotosLoadingDevicesBarEditItem.EditValue == str_Info ? PhotoSource.Local : PhotoSource.Remote;

            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Возвращает общий процесс скачивания.
    /// </summary>
    /// <returns>Общий процесс скачивания.</returns>
    private int GetCommonProgress()
    {
        // Returns 0 when no download is running (selectedPhotos is null) or when nothing was
        // selected.
        if (selectedPhotos?.Any() != true)
        {
            return 0;
        }

        // A failed photo counts as 100 so that it does not hold the average down; PhotoInfoExt
        // reports 0 for Error. For example, Completed (100), Error (100) and 40% give 240/3 = 80.
        // The int cast truncates, so 33.3 becomes 33.
        return (int)selectedPhotos.Average(photo => photo.Status == PhotoLoadingStatus.Error ? 100 : photo.Progress);
    }

    /// <summary>
    /// Only redraws the photo grid from its data source; the progress bar is set separately through
    /// SetDownloadProgress.
    /// </summary>
    private void UpdateCommonProgress()
    {
        if (InvokeRequired)
        {
            Invoke(new Action(UpdateCommonProgress));
            return;
        }

        PhotosGridControl.RefreshDataSource();
    }

    private void PhotoLoaderTab_Load(object? sender, EventArgs e)
    {
        DeviceAliasGridColumn.GroupIndex = -1;
        // The device combo is shown only in PhotoLoader mode.
        PhotosLoadingDevicesBarEditItem.Visibility = loaderMode != LoaderMode.PhotoLoader ? BarItemVisibility.Never : BarItemVisibility.Always;

        if (PhotosLoadingDevicesBarEditItem.Edit is RepositoryItemComboBox comboBox)
        {
            // Rebuilds the combo items from the current str_GSM and str_Info values, which can
            // differ from the texts set up in InitializeComponent. The saved choice is then
            // applied to the new texts.
            comboBox.Items.Clear();
            comboBox.Items.AddRange(new object[] { str_GSM, str_Info });
            PhotosLoadingDevicesBarEditItem.EditValue = isInfoSelected ? str_Info : str_GSM;
        }

        // The status lookup is bound here, when the control loads, and not in the constructor.
        PhotoStatusRepositoryItemLookUpEdit.DataSource = str_Statuses;
    }

    private void LoadPhotosBarButtonItem_ItemClick(object? sender, ItemClickEventArgs e)
    {
        // Starts a fresh list load: clears the grid and the progress bar, marks the tab busy and
        // clears the load cancel flag.
        photos.Clear();
        SetDownloadProgress(0);
        IsLoading = true;
        Info(new RequestingPhotoListLogMessageEventArgs());
        cancelLoadingEvent.Reset();
        // GetLoadersAndRequests runs on the thread pool. Its continuation streams the photos, and
        // calculateTask holds that continuation's count. If the first step throws, reading
        // task.Result in the continuation rethrows, so the fault reaches OnPhotoListLoaded.
        calculateTask = Task.Factory.StartNew(GetLoadersAndRequests)
                                    .ContinueWith(LoadPhotoListFromLoaders);
        calculateTask.ContinueWith(OnPhotoListLoaded);
    }

    /// <summary>
    /// Runs on a worker thread. Returns null after logging the reason when there are no elements,
    /// no reachable servers with rights, or no shell. Otherwise it returns one entry per server
    /// that supplies a photo loader.
    /// </summary>
    private List<Tuple<IPhotoLoader, List<PhotoRequest>>>? GetLoadersAndRequests()
    {
        var elementPelrimex = GetLoadableElements();
        if (elementPelrimex == null)
        {
            return null;
        }

        if (elementPelrimex.Any() == false)
        {
            Info(new NoSelectedDevicesLogMessageEventArgs());
            return null;
        }

        deviceAliases = GetDevicesAndNodesAliases(elementPelrimex);

        // Every request in this load uses the same date range.
        GetDateInterval(out DateTime? dateTimeFrom, out DateTime? dateTimeTo);
        var result = GetDevicesSerials(elementPelrimex);
        if (result?.Any() != true)
        {
            Info(new NoAvailableServersLogMessageEventArgs());
            return null;
        }

        var source = GetCurrentPhotoSource();
        List<Tuple<IPhotoLoader, List<PhotoRequest>>> tasks = new List<Tuple<IPhotoLoader, List<PhotoRequest>>>(result.Count);
        foreach (var serverDevice in result)
        {
            var server = serverDevice.Key;
            var serverDevices = serverDevice.Value;
            // One request per device serial, all using the same source and date range.
            var serverRequests = serverDevices.Select(serial => new PhotoRequest(serial, source, dateTimeFrom, dateTimeTo)).ToList();
            var photoLoader = server.GetPhotoLoader();
            if (photoLoader != null)
            {
                // Each loader's progress events go to HandlePhotoLoadingProgressChanged; they are
                // subscribed each time a list load runs.
                photoLoader.PhotoLoadingProgressChanged += HandlePhotoLoadingProgressChanged;
                tasks.Add(new Tuple<IPhotoLoader, List<PhotoRequest>>(photoLoader, serverRequests));
            }
        }

        return tasks;
    }

    /// <summary>
    /// Pulls photos from all loaders through SelectAsync, honouring the load cancel flag. Photos
    /// already in the local store are counted but not shown. The return value is the number
    /// received. For example, if 250 arrive and 30 are already stored, it returns 250 and the grid
    /// shows 220.
    /// </summary>
    private int LoadPhotoList(SynchronizedBindingList<PhotoInfoExt> target, List<Tuple<IPhotoLoader, List<PhotoRequest>>> photoLoaders)
    {
        int loadCount = 0;
        var loadedPhotos = photoLoaders.Select(GetLoaderPhotoInfos)
                                       .ToArray()
                                       .SelectAsync(cancelLoadingEvent, errorLogger);

        var photosToAdd = new List<PhotoInfoExt>(SelectedPhotoDisposeCount);
        var timer = Stopwatch.StartNew();
        foreach (var photo in loadedPhotos)
        {
            loadCount++;
            if (!selectedPhotosDbManager.Exists(photo))
            {
                photosToAdd.Add(photo);
            }

            // Flushes to the grid when the batch reaches 200, or when more than 500 ms have passed
            // since the last flush. The time is only checked when a photo arrives.
            if (photosToAdd.Count == photosToAdd.Capacity || timer.ElapsedMilliseconds > 500)
            {
                // Despite its name, ReplaceAll appends the batch and raises one reset notification
                // instead of one per photo.
                target.ReplaceAll(photosToAdd);
                photosToAdd.Clear();
                timer.Restart();
            }
        }

        // Flushes the last partial batch once the stream ends.
        if (photosToAdd.Any())
        {
            target.ReplaceAll(photosToAdd);
            photosToAdd.Clear();
            timer.Restart();
        }

        timer.Stop();
        return loadCount;
    }

    private int LoadPhotoListFromLoaders(Task<List<Tuple<IPhotoLoader, List<PhotoRequest>>>?> task)
    {
        // Reading Result rethrows any exception from GetLoadersAndRequests, so the failure is
        // reported as a fault of this task.
        var photoLoaders = task.Result;
        // Covers both a null list and an empty one; in either case the count is 0, and
        // OnPhotoListLoaded then reports zero photos loaded.
        if (photoLoaders == null || !photoLoaders.Any())
        {
            Info(new NoServersSupportingPhotoLogMessageEventArgs());
            return 0;
        }

        return LoadPhotoList(photos, photoLoaders);
    }

    /// <summary>
    /// Runs on a thread-pool continuation, not the UI thread. It clears the busy state first, so
    /// the tab is never left busy, even on failure.
    /// </summary>
    private void OnPhotoListLoaded(Task<int> task)
    {
        IsLoading = false;
        calculateTask = null;
        if (task.IsFaulted)
        {
            var photoListException = task.Exception?.GetBaseException().ToString();
            Info(new ErrorHasOccuredLogMessageEventArgs(photoListException));
            return;
        }

        // Reports photos received and photos shown; the difference is those skipped because they
        // are already stored.
        Info(new PhotoListLoadedLogMessageEventArgs(task.Result, photos.Count));
    }

    /// <summary>
    /// Загружает выбранные фотографии.
    /// </summary>
    private void DownloadBarButtonItem_ItemClick(object? sender, ItemClickEventArgs e)
    {
        PhotosGridView.FocusedColumn = PhotoStatusColumn;
        // Taken into a field because DownloadPhotos and GetCommonProgress both read it while the
        // download runs.
        selectedPhotos = GetDownloadablePhotos();
        if (selectedPhotos == null || !selectedPhotos.Any())
        {
            Info(new NoSelectedPhotoLogMessageEventArgs());
            return;
        }

        Info(new DownloadingPhotosLogMessageEventArgs(selectedPhotos.Count));
        SetDownloadProgress(0);
        IsLoading = true;

        // Each loader receives only the photos it listed, because photos are grouped by the
        // PhotoLoader reference each one keeps.
        var photoInfosBySources = selectedPhotos.GroupBy(photo => photo.PhotoLoader)
                                                .ToDictionary(group => group.Key, group => group.ToList());

        loadingTask = Task.Factory.StartNew(() => DownloadPhotos(photoInfosBySources));
        loadingTask.ContinueWith(HandleDownloadCompleted);
    }

    /// <summary>
    /// Runs on a worker thread. It sends each loader's photos to GetPhotoFiles and merges the
    /// results through SelectAsync. Each file the store saves marks the matching selected photo
    /// Completed. The return value counts successful saves only.
    /// </summary>
    private int DownloadPhotos(Dictionary<IPhotoLoader, List<PhotoInfoExt>> photoInfosBySources)
    {
        var timer = Stopwatch.StartNew();
        int loadCount = 0;
        // Reset inside the task, so a cancel requested before this point is cleared.
        cancelDownloadingEvent.Reset();

        var downloadedPhotos = photoInfosBySources
            .Select(pair => pair.Key.GetPhotoFiles(pair.Value, cancelDownloadingEvent))
            .ToArray()
            .SelectAsync(cancelDownloadingEvent, errorLogger);

        foreach (var photo in downloadedPhotos)
        {
            if (selectedPhotosDbManager.Save(photo))
            {
                // The matching selected photo is found by Equals; Completed makes Progress 100 and
                // clears Selected.
                selectedPhotos!.Find(item => item.Equals(photo))!.Status = PhotoLoadingStatus.Completed;
                loadCount++;
            }

            // UI updates are throttled to at most one every 500 ms, and only checked when a file
            // arrives.
            if (timer.ElapsedMilliseconds > 500)
            {
                SetDownloadProgress(GetCommonProgress());
                UpdateCommonProgress();
                timer.Restart();
            }

            // Checked after each file, so the file that has just arrived is still saved before the
            // loop stops.
            if (cancelDownloadingEvent.IsSet)
            {
                break;
            }
        }

        timer.Stop();
        return loadCount;
    }

    /// <summary>
    /// On a fault, logs the first inner exception. A cancelled run logs nothing here because
    /// CancelTasks writes its own message. The state is reset in both cases.
    /// </summary>
    private void HandleDownloadCompleted(Task<int> task)
    {
        if (task.IsFaulted)
        {
            var photoSaveException = task.Exception?.InnerExceptions.FirstOrDefault()?.ToString();
            Info(new ErrorHasOccuredLogMessageEventArgs(photoSaveException));
        }
        else if (!cancelDownloadingEvent.IsSet)
        {
            Info(new PhotosDownloadedLogMessageEventArgs(loadingTask!.Result));
        }

        // Nulling selectedPhotos makes GetCommonProgress return 0 until the next download.
        selectedPhotos = null;
        IsLoading = false;
        loadingTask = null;
    }

    /// <summary>
    /// Cancelling runs off the UI thread because CancelTasks blocks on Wait.
    /// </summary>
    private void CancelBarButtonItem_ItemClick(object? sender, ItemClickEventArgs e) => Task.Factory.StartNew(CancelTasks);

    /// <summary>
    /// Cancels the list load first and waits for it, then cancels the download and waits for that.
    /// Only after both does it clear the grid on the UI thread, log the cancellation and clear the
    /// busy state.
    /// </summary>
    private void CancelTasks()
    {
        cancelLoadingEvent.Set();
        calculateTask?.Wait();
        cancelDownloadingEvent.Set();
        loadingTask?.Wait();
        Invoke(new Action(ClearPhotos));
        Info(new OperationCancelledLogMessageEventArgs());
        IsLoading = false;
    }

    /// <summary>
    /// Must run on the UI thread; CancelTasks invokes it.
    /// </summary>
    private void ClearPhotos()
    {
        photos.Clear();
        deviceAliases?.Clear();
    }

    private void CheckAllSelectionBarButtonItem_ItemClick(object? sender, ItemClickEventArgs e) => SelectDeselectAllPhotos(true);

    private void UncheckAllBarButtonItem_ItemClick(object? sender, ItemClickEventArgs e) => SelectDeselectAllPhotos(false);

    /// <summary>
    /// Ticks or unticks every photo. Completed photos still read as unticked because of the
    /// Selected getter.
    /// </summary>
    private void SelectDeselectAllPhotos(bool isChecked)
    {
        PhotosGridControl.BeginUpdate();
        foreach (var photoInfo in photos)
        {
            photoInfo.Selected = isChecked;
        }
        PhotosGridControl.EndUpdate();
    }

    private void PhotosGridControl_KeyPress(object? sender, KeyPressEventArgs e)
    {
        char c = e.KeyChar;
        // Only the space bar is handled. The handler is attached to both the grid control and its
        // view.
        const int spaceChar = ' ';
        if (c != spaceChar)
        {
            return;
        }

        ToggleSelectedRowPhotos();
        // Marking the key handled stops the grid from processing the space itself.
        e.Handled = true;
    }

    private void PhotosGridView_MouseWheel(object? sender, MouseEventArgs e)
    {
        // Scrolling the wheel closes any open cell editor; nothing happens when none is open.
        if (PhotosGridView.ActiveEditor == null)
        {
            return;
        }

        PhotosGridView.CloseEditor();
    }

    /// <summary>
    /// Custom footer summary for the tick-box column: it counts ticked rows. For example, 5 rows
    /// with 3 ticked give 3. Summaries on other fields are left to the grid.
    /// </summary>
    private void PhotosGridView_CustomSummaryCalculate(object? sender, DevExpress.Data.CustomSummaryEventArgs e)
    {
        bool isVerificationMember = ((GridSummaryItem)e.Item).FieldName == PhotoSelectCheckColumn.FieldName;
        if (isVerificationMember == false)
        {
            return;
        }

        // The total is held back until Finalize sets this flag.
        e.TotalValueReady = false;

        switch (e.SummaryProcess)
        {
            case DevExpress.Data.CustomSummaryProcess.Calculate:
                bool isSelected = ((PhotoInfoExt)e.Row).Selected;
                if (isSelected == false)
                {
                    return;
                }

                // TotalValue is boxed as the int set in Start, so the cast is valid.
                e.TotalValue = (int)e.TotalValue + 1;
                break;

            case DevExpress.Data.CustomSummaryProcess.Start:
                e.TotalValue = 0;
                break;

            case DevExpress.Data.CustomSummaryProcess.Finalize:
                e.TotalValueReady = true;
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Completed rows get the editor whose checked and unchecked images are the same, so the cell
    /// shows a fixed mark instead of a toggle.
    /// </summary>
    private void PhotosGridView_CustomRowCellEdit(object? sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
    {
        var column = e.Column;
        if (column != PhotoSelectCheckColumn)
        {
            return;
        }
        PhotoInfoExt? photoInfo = PhotosGridView.GetRow(e.RowHandle) as PhotoInfoExt;
        if (photoInfo == null)
        {
            return;
        }
        if (photoInfo.Status != PhotoLoadingStatus.Completed)
        {
            return;
        }
        e.RepositoryItem = PhotoSelectedRepositoryItemCheckEdit;
    }

    /// <summary>
    /// Paints a faded bar across the status cell for photos that are saving, downloading or paused.
    /// </summary>
    private void PhotosGridView_CustomDrawCell(object? sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
    {
        if (e.RowHandle < 0)
        {
            return;
        }

        var row = PhotosGridView.GetRow(e.RowHandle) as PhotoInfoExt;
        if (row == null)
        {
            return;
        }

        if ((e.Column == PhotoStatusColumn) && (row.Status is PhotoLoadingStatus.Saving or PhotoLoadingStatus.Downloading or PhotoLoadingStatus.Paused))
        {
            var r = e.Bounds;
            // Multiplying before dividing keeps the width from truncating to 0. For example, a
            // width of 80 at 25% gives 2000/100 = 20 pixels.
            int width = r.Width * row.Progress / 100;
            e.Graphics.FillRectangle(FadeBrush, r.Left, r.Top, width, r.Height);
        }
    }

    private void PhotosGridView_ColumnPositionChanged(object? sender, EventArgs e)
    {
        if (ignoreColumnPositionChangeEvent)
        {
            // Sends the full map of column name to VisibleIndex, not only the column that moved.
            OnColumnPositionChanged(new ColumnPositionChangedEventArgs(PhotosGridView.Columns.ToDictionary(column => column.Name, column => column.VisibleIndex)));
        }
    }

    /// <summary>
    /// Forwards one column's name and new width; SetColumnWidth suppresses this while it applies a
    /// width.
    /// </summary>
    private void PhotosGridView_ColumnWidthChanged(object? sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
    {
        if (ignoreColumnWidthChangeEvent)
        {
            OnColumnWidthChanged(new ColumnWidthChangedEventsArgs(e.Column.Name, e.Column.Width));
        }
    }

    private void SplitContainerControl_SplitterMoved(object? sender, EventArgs e)
    {
        if (ignoreSplitterMovedEvent)
        {
            OnSplitterMoved();
        }
    }

    /// <summary>
    /// Tints log rows red for errors and yellow for warnings. Selected rows keep the grid's
    /// selection colours.
    /// </summary>
    private void LogMessageGridView_CustomDrawCell(object? sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
    {
        if (e.RowHandle < 0)
        {
            return;
        }

        var isSelected = LogMessageGridView.IsRowSelected(e.RowHandle);
        if (isSelected)
        {
            return;
        }

        var log = LogMessageGridView.GetRow(e.RowHandle) as LogMessageEventArgsBase;
        if (log == null)
        {
            return;
        }

        if (log.Level == MessageLevel.Error)
        {
            e.Appearance.BackColor = ErrorColor;
        }
        else if (log.Level == MessageLevel.Warning)
        {
            e.Appearance.BackColor = WarningColor;
        }
    }

    /// <summary>
    /// Raised by the photo loaders on their own threads. After marshalling to the UI thread, it
    /// updates the matching rows, redraws the grid and recomputes the overall bar.
    /// </summary>
    private void HandlePhotoLoadingProgressChanged(object? sender, PhotoLoadingProgressChangedEventArgs e)
    {
        if (InvokeRequired)
        {
            Invoke(new Action(() => HandlePhotoLoadingProgressChanged(sender, e)));
            return;
        }

        UpdateSelectedPhotos(e.PhotoInfos);
        UpdateCommonProgress();
        SetDownloadProgress(GetCommonProgress());
    }

    /// <summary>
    /// Linear search for each reported photo; reported photos with no row in the grid are ignored.
    /// </summary>
    private void UpdateSelectedPhotos(ReadOnlyCollection<PhotoInfo> photoInfos)
    {
        foreach (var photoInfo in photoInfos)
        {
            var photoInfoExt = photos.FirstOrDefault(photo => photo.Equals(photoInfo));
            if (photoInfoExt != null)
            {
                photoInfoExt.UpdateFrom(photoInfo);
            }
        }
    }

    /// <summary>
    /// Устанавливает позиции колонок таблицы.
    /// </summary>
    /// <param name="columnsPositions">Позиции колонок по их названиям.</param>
    public void SetColumnsPositions(Dictionary<string, int> columnsPositions)
    {
        // Applies saved column positions. A null map does nothing, names not in the map keep their
        // index, and map entries with no matching column are ignored.
        if (columnsPositions == null)
        {
            return;
        }

        // Suppresses the ColumnsPositionsChanged echo while positions are applied from code.
        ignoreColumnPositionChangeEvent = false;

        foreach (GridColumn column in PhotosGridView.Columns)
        {
            if (!columnsPositions.TryGetValue(column.Name, out int number))
            {
                continue;
            }

            column.VisibleIndex = number;
        }

        ignoreColumnPositionChangeEvent = true;
    }

    /// <summary>
    /// Устанавливает ширину колонки.
    /// </summary>
    /// <param name="columnName">Название колонки.</param>
    /// <param name="width">Новая ширина колонки.</param>
    public void SetColumnWidth(string columnName, int width)
    {
        // Only the first column with a matching name is changed; an unknown name changes nothing.
        ignoreColumnWidthChangeEvent = false;

        foreach (GridColumn column in PhotosGridView.Columns)
        {
            if (column.Name != columnName)
            {
                continue;
            }

            column.Width = width;
            break;
        }

        ignoreColumnWidthChangeEvent = true;
    }

    protected virtual void OnSplitterMoved()
    {
        // The delegate is copied to a local before the null check and the call.
        var handler = SplitterMoved;
        if (handler == null)
        {
            return;
        }

        handler(this, EventArgs.Empty);
    }

    protected virtual void OnColumnPositionChanged(ColumnPositionChangedEventArgs e)
    {
        var handler = ColumnsPositionsChanged;
        if (handler == null)
        {
            return;
        }

        handler(this, e);
    }

    protected virtual void OnColumnWidthChanged(ColumnWidthChangedEventsArgs e)
    {
        var handler = ColumnWidthChanged;
        if (handler == null)
        {
            return;
        }

        handler(this, e);
    }

    /// <summary>
    /// Callback given to the ErrorReporter created in the constructor. It writes the error into the
    /// log grid, and also to the shell's logger when a shell is set.
    /// </summary>
    private void LogUnhandledException(Exception ex)
    {
        var message = new ErrorHasOccuredLogMessageEventArgs(ex.Message);
        Info(message);
        var currentShell = Shell;
        if (currentShell == null)
        {
            return;
        }

        currentShell.Logger.LogError(message.Message, ex);
    }

    /// <summary>
    /// Direct cast: every row the grid binds comes from the photos list of PhotoInfoExt.
    /// </summary>
    private PhotoInfoExt GetRowPhoto(int rowHandle) => (PhotoInfoExt)PhotosGridView.GetRow(rowHandle);

    #region Поля
    /// <summary>
    /// Designer controls, created and configured in InitializeComponent; they are null until the
    /// constructor has called it.
    /// </summary>
    private DevExpress.XtraBars.BarManager BarManager = null!;
    private DevExpress.XtraBars.Bar MainBar = null!;
    private DevExpress.XtraBars.BarButtonItem LoadPhotosBarButtonItem = null!;
    private DevExpress.XtraBars.BarButtonItem DownloadBarButtonItem = null!;
    private DevExpress.XtraBars.BarEditItem PhotoDownloadProgressBarEditItem = null!;
    private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar RepositoryItemProgressBar = null!;
    private DevExpress.XtraBars.BarButtonItem CancelBarButtonItem = null!;
    private DevExpress.XtraBars.BarDockControl barDockControlTop = null!;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom = null!;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft = null!;
    private DevExpress.XtraBars.BarDockControl barDockControlRight = null!;
    private DevExpress.XtraGrid.GridControl PhotosGridControl = null!;
    private DevExpress.XtraGrid.Views.Grid.GridView PhotosGridView = null!;
    private DevExpress.XtraGrid.Columns.GridColumn PhotoSelectCheckColumn = null!;
    private DevExpress.XtraGrid.Columns.GridColumn PhotoNumberColumn = null!;
    private DevExpress.XtraGrid.Columns.GridColumn PhotoStatusColumn = null!;
    private DevExpress.XtraGrid.Columns.GridColumn PhotoDateTimeColumn = null!;
    private DevExpress.XtraGrid.Columns.GridColumn PhotoCameraColumn = null!;
    private DevExpress.XtraGrid.Columns.GridColumn PhotoSizeColumn = null!;
    private DevExpress.XtraGrid.Columns.GridColumn DeviceAliasGridColumn = null!;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit PhotoSelectRepositoryItemCheckEdit = null!;

    private DevExpress.XtraBars.Bar SelectionBar = null!;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit RepositoryItemCheckEdit = null!;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit RepositoryItemTextEdit = null!;
    private DevExpress.XtraBars.BarButtonItem CheckAllSelectionBarButtonItem = null!;
    private DevExpress.XtraBars.BarButtonItem UncheckAllBarButtonItem = null!;
    private DevExpress.XtraBars.BarEditItem PhotosLoadingDevicesBarEditItem = null!;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox PhotosLoadingDevicesRepositoryItemComboBox = null!;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit PhotoSelectedRepositoryItemCheckEdit = null!;
    private DevExpress.XtraEditors.SplitContainerControl splitContainerControl = null!;
    private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit PhotoStatusRepositoryItemLookUpEdit = null!;
    private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit PhotoDateTimeRepositoryItemDateEdit = null!;
    private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit RepositoryItemTimeEdit = null!;

    private DevExpress.XtraGrid.GridControl LogsGridControl = null!;
    private DevExpress.XtraGrid.Views.Grid.GridView LogMessageGridView = null!;
    private DevExpress.XtraGrid.Columns.GridColumn LogMessageDateTimeColumn = null!;
    private DevExpress.XtraGrid.Columns.GridColumn TimeSecondsGridColumn = null!;
    private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit LogMessageRepositoryItemLookUpEdit = null!;
    private DevExpress.XtraGrid.Columns.GridColumn LogMessageColumn = null!;
    private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit LogMessageRepositoryItemMemoEdit = null!;
    #endregion Поля

    /// <summary>
    /// BindingList that runs its change notifications and bulk appends on the thread of the given
    /// ISynchronizeInvoke. Invoke is synchronous, so a worker thread waits until the UI thread has
    /// run the action.
    /// </summary>
    private class SynchronizedBindingList<T> : BindingList<T>
    {
        private readonly ISynchronizeInvoke synchronizer;

        public SynchronizedBindingList(ISynchronizeInvoke synchronizer)
        {
            this.synchronizer = synchronizer;
        }

        public SynchronizedBindingList(ISynchronizeInvoke synchronizer, IList<T> items) : base(items)
        {
            this.synchronizer = synchronizer;
        }

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            // A notification raised on a worker thread is sent back through this override on the
            // synchronizer's thread before the base class raises it.
            if (synchronizer.InvokeRequired)
            {
                synchronizer.Invoke(new Action(() => OnListChanged(e)), null);
                return;
            }

            base.OnListChanged(e);
        }

        /// <summary>
        /// Appends all items with per-item notifications turned off, then raises a single
        /// ResetBindings. The previous RaiseListChangedEvents value is restored even if an Add
        /// throws. If notifications were already off, no reset is raised.
        /// </summary>
        public void ReplaceAll(IEnumerable<T> items)
        {
            if (synchronizer.InvokeRequired)
            {
                synchronizer.Invoke(new Action(() => ReplaceAll(items)), null);
                return;
            }

            bool raiseListChangedEvents = RaiseListChangedEvents;
            try
            {
                RaiseListChangedEvents = false;
                foreach (var item in items)
                {
                    Add(item);
                }
            }
            finally
            {
                RaiseListChangedEvents = raiseListChangedEvents;
                if (RaiseListChangedEvents)
                {
                    ResetBindings();
                }
            }
        }
    }

    /// <summary>
    /// Wraps a PhotoInfo received from a server and forwards the overridden members to it. It adds
    /// the loader that listed the photo, the device alias and a tick state for the grid.
    /// </summary>
    public class PhotoInfoExt : PhotoInfo
    {
        private readonly PhotoInfo photoInfo;
        private string? filename;
        private bool selected;

        public IPhotoLoader PhotoLoader { get; private set; }

        public bool Selected
        {
            // A Completed photo always reads as unticked, whatever was stored, so it is never
            // downloaded again.
            get => selected && Status != PhotoLoadingStatus.Completed;

            set
            {
                // A notification is raised only when the stored value changes.
                if (selected == value)
                {
                    return;
                }

                selected = value;
                OnPropertyChanged(ResourceStrings.GetString(41270));
            }
        }

        public string Filename => filename ??= GetFilename();

        public DateTime LocalDateTime => ShotDateTime.ToLocalTime();

        /// <summary>
        /// Size in bytes shown in KiB, for example 2048 gives 2.0.
        /// </summary>
        public float SizeKilobytes => Size / 1024f;

        public string DeviceAlias { get; private set; }

        /// <summary>
        /// Completed reads as 100 and Before or Error as 0; other statuses use the wrapped photo's
        /// progress.
        /// </summary>
        public override int Progress
        {
            get
            {
                switch (Status)
                {
                    case PhotoLoadingStatus.Completed:
                        return 100;

                    case PhotoLoadingStatus.Before:
                    case PhotoLoadingStatus.Error:
                        return 0;

                    default:
                        return photoInfo.Progress;
                }
            }

            set => photoInfo.Progress = value;
        }

        public override PhotoLoadingStatus Status
        {
            get => photoInfo.Status;

            // Raises a progress notification only when the status change alters the computed
            // Progress. For example, Downloading at 40 moving to Completed (40 to 100) raises it,
            // while Before moving to Downloading with progress 0 does not.
            set
            {
                int oldProgress = Progress;
                photoInfo.Status = value;
                if (oldProgress != Progress)
                {
                    OnPropertyChanged(ResourceStrings.GetString(41229));
                }
            }
        }

        public override int DeviceSerial => photoInfo.DeviceSerial;

        public override PhotoSource Source => photoInfo.Source;

        public override int DisplaySerial => photoInfo.DisplaySerial;

        public override byte Camera => photoInfo.Camera;

        public override DateTime ShotDateTime => photoInfo.ShotDateTime;

        public override int ShotNumber => photoInfo.ShotNumber;

        public override int Size => photoInfo.Size;

        public override byte[] Data => photoInfo.Data;

        public override int RequestId => photoInfo.RequestId;

        public PhotoInfoExt(IPhotoLoader photoLoader, PhotoInfo photoInfo, string deviceAlias)
        {
            // Loader and info are required; deviceAlias is not checked.
            if (photoLoader == null)
            {
                throw new ArgumentNullException(ResourceStrings.GetString(41220));
            }

            if (photoInfo == null)
            {
                throw new ArgumentNullException(ResourceStrings.GetString(41232));
            }

            PhotoLoader = photoLoader;
            this.photoInfo = photoInfo;
            DeviceAlias = deviceAlias;
        }

        /// <summary>
        /// Progress is written before Status, so the Status setter compares against the new
        /// progress. A change of progress alone raises no notification here; the grid picks it up
        /// when UpdateCommonProgress refreshes it.
        /// </summary>
        public void UpdateFrom(PhotoInfo photoInfo)
        {
            Progress = photoInfo.Progress;
            Status = photoInfo.Status;
        }
    }
}
