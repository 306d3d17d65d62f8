/*
 * Lets the user list the photos held for the devices in the current selection and then request the
 * chosen ones, in one of two modes set by DeviceMode. The info button resolves the selected tree
 * node into device GUIDs and serial numbers. It then either asks each data loader for a file list
 * in one call (zk.Server), or creates a photo request per device and polls it through chained
 * continuations until the request ends (zk.Client). Both paths append rows to imageInfoExts, bind
 * them to the grid through Invoke and signal a CountdownEvent as their chains finish; a pool
 * thread waits on that event and then runs the completion step. The read button takes the checked
 * rows and, in Client mode, reopens each device's request over the checked photos' time window,
 * while cancelEvent is shared by all chains: each run resets it, the cancel button sets it and the
 * handlers check it between polls.
 */
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.OnlineDeviceProvider;
using DataLoader;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    public partial class PhotoLoaderUC : UserControl
    {
        /// <summary>
        /// Chooses between the two request flows: zk.Server asks each loader for a file list in one
        /// call, and zk.Client creates and polls a photo request per device. PhotoLoaderUC_Load
        /// also shows the camera-type combo only for zk.Client.
        /// </summary>
        internal zk DeviceMode;
        /// <summary>
        /// Host service used for device settings, element tree lookups, serial numbers, the report
        /// time span and the photo folder. While it is null, PhotoFolder returns an empty string
        /// and GetCurrentDsGroupElements returns null, which makes both button handlers stop early.
        /// </summary>
        internal GarraTix.UI.IZennoDor ShellService;
        internal GarraTix.UI.IServerInfo serverInfo;

        /// <summary>
        /// Rows shown in the grid. Background continuations append to this list and then rebind
        /// gridControl1 through Invoke. btnInfoItemClick sets it to null, so the handlers recreate
        /// it on the first non-empty result.
        /// </summary>
        private List<PhotoInfoExt> imageInfoExts = new List<PhotoInfoExt>();

        /// <summary>
        /// Each photo request created in Client mode, kept with the loader that owns it so that
        /// CancelPendingRequests can send CancelRequest for each one and then empty the list.
        /// </summary>
        private readonly List<Tuple<IDataLoader, PhotoRequestResult>> cancelRequestsRequednts = new List<Tuple<IDataLoader, PhotoRequestResult>>();

        /// <summary>
        /// Shared cancellation flag, Reset at the start of each list or download run and Set by the
        /// cancel button. Handlers poll it with WaitOne(0) for a non-blocking check, or with
        /// WaitOne(1000) or WaitOne(3000) as a pause that ends early on cancel.
        /// </summary>
        private readonly ManualResetEvent cancelEvent = new ManualResetEvent(false);

        private readonly TimeSpan refreshInterval = TimeSpan.FromMilliseconds(200d);

        /// <summary>
        /// Folder where downloaded photos are expected. GotFileListAsyncHandler treats a listed
        /// file as already loaded when a file of the same name exists here.
        /// </summary>
        internal string PhotoFolder
        {
            get
            {
                return ShellService == null ? string.Empty : ShellService.DevicesProvider.GetPhotoFolder();
            }
        }

        private bool _isGrouped;
        /// <summary>
        /// Toggles grouping by the host column: GroupIndex 0 groups the view by clPhotoGroupByHost
        /// and -1 removes the grouping. Image index 2 with the UnGroup hint marks the grouped
        /// state, and index 1 with the Group hint marks the flat one.
        /// </summary>
        public bool isGrouped
        {
            get => _isGrouped; set
            {
                _isGrouped = value;
                btnGrouped.ImageIndex = _isGrouped ? 2 : 1;
                btnGrouped.Hint = _isGrouped ? str_UnGroup : str_Group;
                clPhotoGroupByHost.GroupIndex = _isGrouped ? 0 : -1;
            }
        }

        private bool _isInfoSelected;
        /// <summary>
        /// The getter reads the combo's current text and compares it with str_Info, so it follows
        /// what the user picked. The setter also stores _isInfoSelected, which PhotoLoaderUC_Load
        /// uses to restore the choice after it refills the combo items. Client requests pass
        /// CameraType.Info when this is true and CameraType.GSM otherwise.
        /// </summary>
        public bool IsInfoSelected
        {
            get => (string)beiCameraType.EditValue == str_Info; set
            {
                beiCameraType.EditValue = value ? str_Info : str_GSM;
                _isInfoSelected = value;
            }
        }

        /// <summary>
        /// Public fields marked Translatable, so translated text can replace these defaults. The
        /// status texts feed the status column, and Load rebuilds the combo items from str_GSM and
        /// str_Info so that IsInfoSelected compares against the same text the combo shows.
        /// </summary>
        [Translatable]
        public string str_OnServer = "В разработке";
        [Translatable]
        public string str_OnDevice = "На устройстве";
        [Translatable]
        public string str_LoadingFromServer = "Загружается с сервера";
        [Translatable]
        public string str_LoadingFromDevice = "Загружается с устройства";
        [Translatable]
        public string str_Loaded = "Загружена";
        [Translatable]
        public string str_OperationComplete = "Процедура загрузки списка фотографий завершена";
        [Translatable]
        public string str_OperationWasCanceled = "Процедура загрузки списка фотографий отменена";
        [Translatable]
        public string str_RequestListOfPhotosFromServer = "Query photo lists from device {0}";
        [Translatable]
        public string str_ListOfPhotosFromDeviceLoaded = "Downloaded the photo list from device {0}: {1}";
        [Translatable]
        public string str_NoNewPhotosFromDevice = "No new photos from {0}";
        [Translatable]
        public string str_ErrorDownloadingListOfPhotosFromServer = "Download list from server {0} Error {1} ";
        [Translatable]
        public string str_ChoosePhotosToLoad = "Please choose the photo you want to download";
        [Translatable]
        public string str_RequestWasDeletedByTimeout = "Removed the request due to timeout";
        [Translatable]
        public string str_ErrorHasOccured = "Error: {0}";
        [Translatable]
        public string str_ConnectionMissing = "Unable to connect to a server {0}";
        [Translatable]
        public string str_LoadingListFromDevice = "Loading list of photos from {0} ({1}%)";
        /// <summary>
        /// Formatted with the device description, the percent done and the request's FileCount, in
        /// that order.
        /// </summary>
        [Translatable]
        public string str_LoadingPhotosFromDevice = "Uploaded 1s {0} ({1}%) photo №{2}";
        [Translatable]
        public string str_WaitingForDeviceResponse = "Waiting for device response {0}";
        [Translatable]
        public string str_Group = "Group";
        [Translatable]
        public string str_UnGroup = "UnGroup";
        [Translatable]
        public string str_Info = "Инфо";
        [Translatable]
        public string str_GSM = "GSM";

        /// <summary>
        /// Plain editor swapped in for the check column on rows whose Status is Loaded, so no
        /// checkbox is offered there; GridView1_CustomDrawCell draws an image in that cell instead.
        /// </summary>
        private readonly DevExpress.XtraEditors.Repository.RepositoryItem riOk = new DevExpress.XtraEditors.Repository.RepositoryItem();

        /// <summary>
        /// Silver at alpha 90 out of 255, painted over the status cell as a progress fill through
        /// which the cell text stays visible.
        /// </summary>
        private readonly Brush pBrush = new SolidBrush(Color.FromArgb(90, Color.Silver));

        public PhotoLoaderUC()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Sets the mode before the control loads, so PhotoLoaderUC_Load sees it when deciding
        /// whether the camera-type combo is visible.
        /// </summary>
        internal PhotoLoaderUC(zk modFormType)
        {
            this.InitializeComponent();
            this.DeviceMode = modFormType;
        }

        /// <summary>
        /// Applies the grouping state held in _isGrouped to the button and the column, because the
        /// isGrouped setter may not have run before load. The combo items are replaced with the
        /// translated str_GSM and str_Info, and then the saved camera choice is selected again.
        /// </summary>
        private void PhotoLoaderUC_Load(object sender, EventArgs e)
        {
            btnGrouped.ImageIndex = _isGrouped ? 2 : 1;
            btnGrouped.Hint = _isGrouped ? str_UnGroup : str_Group;
            clPhotoGroupByHost.GroupIndex = _isGrouped ? 0 : -1;
            beiCameraType.Visibility = DeviceMode == zk.Client ? BarItemVisibility.Always : BarItemVisibility.Never;
            if (beiCameraType.Edit is RepositoryItemComboBox combo)
            {
                combo.Items.Clear();
                combo.Items.AddRange(new object[] { str_GSM, str_Info });
                beiCameraType.EditValue = _isInfoSelected ? str_Info : str_GSM;
            }
        }

        /// <summary>
        /// Each click flips the grouping, and the setter updates the button image, the hint and the
        /// group index together.
        /// </summary>
        private void btnGroupedClick(object sender, ItemClickEventArgs e)
        {
            this.isGrouped = !this.isGrouped;
        }

        /// <summary>
        /// Sets or clears the Selected flag on every row of the bound list and redraws the grid.
        /// Nothing happens when the grid is not bound to a List&lt;PhotoInfoExt&gt;, for example
        /// right after btnInfoItemClick has cleared it.
        /// </summary>
        private void SelectAll(bool select)
        {
            var s = gridControl1.DataSource as List<PhotoInfoExt>;
            if (s != null)
            {
                foreach (var item in s)
                {
                    item.Selected = select;
                }
                gridControl1.RefreshDataSource();
            }
        }

        private void btnSelectAllItemClick(object sender, ItemClickEventArgs e)
        {
            SelectAll(true);
        }

        private void btnDeselectAllItemClick(object sender, ItemClickEventArgs e)
        {
            SelectAll(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns null for an element that the host has no serial number for; callers skip such
        /// elements.
        /// </summary>
        private int? GetSerialNumber(Guid guid)
        {
            return ((GarraTix.IZennoDor)ShellService).GetSerialNumber(guid);
        }

        /// <summary>
        /// Pairs the host name from the element's HTTP settings with its serial number, or returns
        /// null when the serial is missing or the host name is empty.
        /// </summary>
        private Tuple<string, int> ParseItemDesc(Guid guid)
        {
            int? serialNumber = GetSerialNumber(guid);
            string server = GetHostName(guid);
            return serialNumber == null || string.IsNullOrEmpty(server) ? null : new Tuple<string, int>(server, serialNumber.Value);
        }

        /// <summary>
        /// Looks up the element's HTTP unit settings and returns the host name of the first remote
        /// point in the first DataSourceSettings entry. An absent settings list, no
        /// DataSourceSettings entry or no remote points all give an empty string.
        /// </summary>
        public string GetHostName(Guid guid)
        {
            var ss = this.ShellService.GetMySettings(GarraTix.SettingsType.HTTP, GarraTix.ElementType.Unit, guid);
            if (ss == null || !ss.Any())
            {
                return string.Empty;
            }
            DataSourceSettings setting = ss.OfType<DataSourceSettings>().FirstOrDefault();
            if (setting == null || setting.remotePoints == null || !setting.remotePoints.Any())
            {
                return string.Empty;
            }
            return setting.remotePoints[0].hostName;
        }

        /// <summary>
        /// Expands a node of the device tree into device GUIDs: a Server node recurses into each
        /// child, a Device node yields itself, and a Group node yields its parent's GUID instead of
        /// its own. Called with no argument, it starts from the host's current data-source group or
        /// device. It returns null only when ShellService is null, and other node types add
        /// nothing.
        /// </summary>
        private List<Guid> GetCurrentDsGroupElements(Guid currentElement = default(Guid))
        {
            if (ShellService == null)
            {
                return null;
            }
            if (currentElement == default(Guid)) //запрашиваем список устройств/групп ДАННЫХ
            {
                currentElement = ShellService.DevicesProvider.GetCurrentDSGroupOrDevice();
            }
            var groupInfo = this.ShellService.GetElementNodeInfo(GarraTix.ElementType.Unit, currentElement);
            var result = new List<Guid>();
            switch (groupInfo.Type)
            {
                case GarraTix.GroupNodeType.Server:
                    if (groupInfo.Children == null)
                    {
                        break;
                    }
                    // For a server node whose children are two devices, the recursion returns
                    // those two device GUIDs.
                    foreach (var ch in groupInfo.Children)
                    {
                        result.AddRange(this.GetCurrentDsGroupElements(ch.GUID));
                    }
                    break;
                case GarraTix.GroupNodeType.Device:
                    result.Add(currentElement);
                    break;
                case GarraTix.GroupNodeType.Group:
                    result.Add(groupInfo.Parent.GUID); //если это группа, то берем ее родителя!
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Создает словарь вида код устройства - гуид устройства
        /// </summary>
        /// <param name="devices"></param>
        /// <returns></returns>
        private Dictionary<int, Guid> GetDevicesSerialGuidDictionary(IEnumerable<Guid> devices)
        {
            // Maps serial number to device GUID. Devices without a serial are skipped, and the
            // first device wins when two share a serial: for A(5), B(none), C(5) the result is {5:
            // A}.
            Dictionary<int, Guid> res = new Dictionary<int, Guid>();
            foreach (var d in devices)
            {
                int? code = GetSerialNumber(d);
                if (code == null || res.ContainsKey(code.Value))
                {
                    continue;
                }
                res.Add(code.Value, d);
            }
            return res;
        }

        /// <summary>
        /// Builds the photo list for the current device selection. It clears the previous results
        /// and works out an optional UTC time window. It then starts one asynchronous request chain
        /// per loader (Server) or per device serial (Client), and waits for them on a pool thread
        /// before running PhotoLoaderUC_LoadPhotoListCompleted on the UI thread.
        /// </summary>
        private void btnInfoItemClick(object sender, ItemClickEventArgs e)
        {
            // Clears any cancel left over from an earlier run; otherwise the new handlers would
            // see the flag set and stop at once.
            cancelEvent.Reset();
            //обнуляем прогресс слой
            SetProgressValue(0);
            //обнуляем список фотографий
            imageInfoExts = null;
            //очищаем список в гриде фотографий
            gridControl1.DataSource = null;
            // Redraws the grid empty before any results arrive.
            gridControl1.RefreshDataSource();
            ReportTimeSpan rt = ShellService.GetTimeSpan();
            DateTime? fromDate = null, toDate = null;
            // The window comes from the host's report time span, converted to UTC; an empty span
            // leaves both ends null.
            if (rt != ReportTimeSpan.Empty)
            {
                fromDate = rt.startDateTime.ToUniversalTime();
                toDate = rt.endDateTime.ToUniversalTime();
                // An inverted or zero-length window is dropped entirely. A span from 10:00 to
                // 09:00 leaves both ends null, so Server requests go out without dates and Client
                // requests fall back to the last seven days up to now.
                if (fromDate.HasValue && toDate.HasValue && fromDate.Value >= toDate.Value)
                {
                    fromDate = null;
                    toDate = null;
                }
            }

            //список групп или устройств данных - их нужно запустить
            var dsElements = GetCurrentDsGroupElements();
            // Without a host service there is no device list, so nothing is started.
            if (dsElements == null)
            {
                return;
            }
            //таблица вида "код устройства - гуид устройства"
            var guids = GetDevicesSerialGuidDictionary(dsElements);
            //доступные для работы загрузчики - коды устройств
            var asm = GetDataLoaderElements(dsElements);
            //если не получилось - ничего не делаем
            if (asm == null || !asm.Any())
            {
                // Stops when no loader is available; IsBusy is set to true only after this check.
                return;
            }
            //деактивируем кнопки обновления списка фотографий
            IsBusy = true;
            //записываем общее количество обрабатываемых устройств
            int totalDevicesCount = asm.Count;
            // totalDevicesCount is the number of loaders, and totalLoadersCount is the number of
            // serial numbers across them: two loaders serving 3 and 2 devices give 2 and 5.
            int totalLoadersCount = asm.Sum(n => n.Value.Count());
            //список событий на каждое устройство
            CountdownEvent CD = null;
            Dictionary<int, int> percentComplete = null;
            // The countdown counts the chains that must finish: one per loader in Server mode and
            // one per device serial in Client mode, so the example of 2 loaders and 5 devices
            // waits for 2 or 5 signals. A countdown with a count of zero is already set, so the
            // completion step runs at once.
            if (DeviceMode == zk.Server)
            {
                CD = new CountdownEvent(totalDevicesCount);
            }
            else if (DeviceMode == zk.Client)
            {
                // Percent done per serial, updated by GotFileListHandler; the sum of these values
                // divided by the countdown's initial count gives the overall progress.
                percentComplete = new Dictionary<int, int>();
                CD = new CountdownEvent(totalLoadersCount);
            }
            // Cancels any Client requests still recorded from an earlier run before new ones are
            // added to the same list.
            CancelPendingRequests();
            foreach (KeyValuePair<IDataLoader, int[]> item in asm)
            {
                IDataLoader loader = item.Key;
                if (DeviceMode == zk.Server)
                {
                    SetProgressMessage(string.Format(str_RequestListOfPhotosFromServer, loader.Host));
                    // One call per loader covers all its serials from the Flash source. The
                    // continuation runs whether the task succeeds or fails, and
                    // GotFileListAsyncHandler signals the countdown once for the loader.
                    loader.GetFileListAsync(item.Value, FileSource.Flash, fromDate, toDate).ContinueWith(new Action<Task<Dictionary<int, GetFileListResult>>>(ts =>
                    {
                        GotFileListAsyncHandler(ts, guids, loader, CD);
                    }));
                }
                else if (DeviceMode == zk.Client)
                {
                    foreach (int photoSerialNumber in item.Value)
                    {
                        // Each serial starts at 0 percent, so the progress sum covers every device
                        // from the start.
                        percentComplete.Add(photoSerialNumber, 0);
                        // Creates a request for this device over the window (or over the last
                        // seven days up to now when no window applies), using the camera type
                        // chosen in the combo.
                        PhotoRequestResult requestResult =
                            loader.PhotoRequestCreate(photoSerialNumber, fromDate ?? DateTime.UtcNow.AddDays(-7.0), toDate ?? DateTime.UtcNow,
                                IsInfoSelected ? CameraType.Info : CameraType.GSM);
                        // Recorded so that the cancel button or the next run can cancel the
                        // request on the device.
                        cancelRequestsRequednts.Add(new Tuple<IDataLoader, PhotoRequestResult>(loader, requestResult));
                        // RequestWaiting polls the request state. GotFileListHandler reissues this
                        // call from its continuation until the request reaches a final status, and
                        // passes along the last progress text.
                        loader.PhotoRequestChangeAsync(requestResult, PhotoRequestType.RequestWaiting)
                                .ContinueWith(new Action<Task<PhotoRequestResult>>(ts =>
                                {
                                    GotFileListHandler(ts, photoSerialNumber, loader, string.Empty, guids, CD, percentComplete);
                                }));
                    }
                }
            }
            if (CD != null)
            {
                // CD.Wait blocks a pool thread rather than the UI thread until the countdown
                // reaches zero, and Invoke then runs the completion method on the UI thread.
                Task.Factory.StartNew(CD.Wait).ContinueWith(new Action<Task>((t) =>
                {
                    Invoke(new Action(PhotoLoaderUC_LoadPhotoListCompleted));
                }));
            }
        }

        /// <summary>
        /// Sends CancelRequest for each recorded request without awaiting the results, then empties
        /// the list. It is called before a new list run, on cancel and after a download run
        /// completes.
        /// </summary>
        internal void CancelPendingRequests()
        {
            foreach (var request in cancelRequestsRequednts)
            {
                request.Item1.PhotoRequestChangeAsync(request.Item2, PhotoRequestType.CancelRequest);
            }
            cancelRequestsRequednts.Clear();
        }

        /// <summary>
        /// Builds the text used in progress messages: the element name, a space and the element's
        /// registry Description. An unknown serial gives an empty string, and a resource string is
        /// used as the name when the host returns no node info. For the name Cam 1 with no
        /// description, the result is Cam 1 followed by a trailing space.
        /// </summary>
        private string GetDeviceDescription(int serialNo, Dictionary<int, Guid> guids)
        {
            if (!guids.ContainsKey(serialNo))
            {
                return "";
            }
            Guid guid = guids[serialNo];
            string name = ResourceStrings.Decrypt("", 60568);
            string desc = string.Empty;
            GarraTix.GroupOrElementInfo elementInfo = ((GarraTix.IZennoDor)ShellService).GetElementNodeInfo(GarraTix.ElementType.Unit, guid);
            if (elementInfo != null)
            {
                name = elementInfo.Name;
                // Reads the Description property from the unit registry; any value that is not a
                // string counts as empty.
                GarraTix.RegistryProperty prop = new GarraTix.RegistryProperty("Description");
                ((GarraTix.IZennoDor)ShellService).PropertiesRegistry.GetProps(GarraTix.ElementType.Unit, guid, false, prop);
                desc = prop.value is string ? (string)prop.value : string.Empty;
            }
            return name + " " + (string.IsNullOrEmpty(desc) ? "" : desc);
        }

        /// <summary>
        /// Обработка процедуры загрузки списка фотографий с устройства
        /// </summary>
        /// <param name="ts"></param>
        /// <param name="photoIndex"></param>
        /// <param name="loader"></param>
        /// <param name="message"></param>
        /// <param name="guids"></param>
        /// <param name="CD"></param>
        /// <param name="percents"></param>
        private void GotFileListHandler(Task<PhotoRequestResult> ts, int photoIndex, IDataLoader loader, string message, Dictionary<int, Guid> guids, CountdownEvent CD, Dictionary<int, int> percents)
        {
            // Each call handles one poll result for one device serial. If cancellation is seen
            // before the result is read, this chain ends and the countdown is signalled once.
            if (cancelEvent.WaitOne(0))
            {
                SetProgressMessage(photoIndex);
                CD.Signal();
                return;
            }
            //обновляем общую информацию о процессе
            try
            {
                // ts.Result throws an AggregateException when the request task failed, and the
                // first catch below handles it.
                PhotoRequestResult requestResult = ts.Result;
                // A request removed on the device side ends this device's chain: the removal is
                // reported, the countdown is signalled and the device is marked at 100 percent.
                if (requestResult.Status == PhotoRequestStatus.RequestWasRemoved)
                {
                    SetProgressMessage(photoIndex);
                    SetProgressMessage(str_RequestWasDeletedByTimeout);
                    CD.Signal();
                    percents[photoIndex] = 100;
                    return;
                }

                // While the request is still in progress, the handler waits one second before the
                // next poll. WaitOne(1000) is that pause, and it returns true early if cancel is
                // pressed, which ends the chain instead.
                if (requestResult.Status == PhotoRequestStatus.AwatingOfCreating
                    || requestResult.Status == PhotoRequestStatus.Processing
                    || requestResult.Status == PhotoRequestStatus.AwatingOfConfirm)
                {
                    if (cancelEvent.WaitOne(1000))
                    {
                        SetProgressMessage(photoIndex);
                        CD.Signal();
                        return;
                    }
                    // Stores this device's percent, so the overall progress computed in finally
                    // reflects it.
                    percents[photoIndex] = requestResult.PercentCompleted;
                    PhotoRequestStatus status = requestResult.Status;
                    string deviceDesc = GetDeviceDescription(photoIndex, guids);
                    string addInfo = string.Empty;
                    switch (status)
                    {
                        case PhotoRequestStatus.AwatingOfCreating:
                            {
                                addInfo = string.Format(str_LoadingListFromDevice + "\n", deviceDesc, requestResult.PercentCompleted);
                                break;
                            }
                        case PhotoRequestStatus.Processing:
                            {
                                addInfo = string.Format(str_LoadingPhotosFromDevice + "\n", deviceDesc, requestResult.PercentCompleted, requestResult.FileCount);
                                break;
                            }
                        case PhotoRequestStatus.AwatingOfConfirm:
                            {
                                addInfo = string.Format(str_WaitingForDeviceResponse, deviceDesc);
                                break;
                            }
                    }
                    // message holds the text written by the previous poll, so an unchanged status
                    // line is not appended again on every one-second poll.
                    if (addInfo != message)
                    {
                        SetProgressMessage(addInfo);
                    }
                    //ждем подтверждения ожидания запроса
                    loader.PhotoRequestChangeAsync(requestResult, PhotoRequestType.RequestWaiting)
                        .ContinueWith(new Action<Task<PhotoRequestResult>>(ts2 =>
                        {
                            GotFileListHandler(ts2, photoIndex, loader, addInfo, guids, CD, percents);
                        }));
                    // Returns without signalling: the continuation started above carries the chain
                    // on.
                    return;
                }
                // Listing finished: entries not yet loaded become OnDevice rows that keep the
                // loader and this request. PhotoLoaderUC_DownloadPhotos later reuses that request
                // to ask the device for the photos.
                if (requestResult.Status == PhotoRequestStatus.Processed_Positive)
                {
                    try
                    {
                        percents[photoIndex] = 100;
                        // guids is keyed by serial number, as built by
                        // GetDevicesSerialGuidDictionary.
                        Guid guid = guids[photoIndex];
                        GarraTix.GroupOrElementInfo elementInfo = ((GarraTix.IZennoDor)ShellService).GetElementNodeInfo(GarraTix.ElementType.Unit, guid);
                        string deviceName = ResourceStrings.Decrypt("", 63338);
                        string deviceLabel = string.Empty;
                        if (elementInfo != null)
                        {
                            deviceName = elementInfo.Name;
                            GarraTix.RegistryProperty prop = new GarraTix.RegistryProperty("Description");
                            ((GarraTix.IZennoDor)ShellService).PropertiesRegistry.GetProps(GarraTix.ElementType.Unit, guid, false, prop);
                            deviceLabel = prop.value is string ? (string)prop.value : string.Empty;
                        }
                        string extraDesc = deviceName + " " + (string.IsNullOrEmpty(deviceLabel) ? "" : deviceLabel);
                        //фотографии есть
                        var photoItems = requestResult.Entries.Where(n => !n.Loaded)
                            .Select(n => new PhotoInfoExt(n, photoIndex, deviceName, deviceLabel, loader, requestResult) { Status = PhotoStatuses.OnDevice })
                            .ToList();
                        // imageInfoExts is shared by all device chains. Rows are appended here,
                        // and the grid is rebound on the UI thread through Invoke.
                        if (photoItems.Count > 0)
                        {
                            SetProgressMessage(string.Format(str_ListOfPhotosFromDeviceLoaded, extraDesc, photoItems.Count));
                            if (imageInfoExts == null)
                            {
                                imageInfoExts = new List<PhotoInfoExt>();
                            }
                            imageInfoExts.AddRange(photoItems);
                            Invoke(new Action(() =>
                                {
                                    gridControl1.DataSource = imageInfoExts;
                                    gridControl1.RefreshDataSource();
                                }));
                        }
                        else
                        {
                            //фотографий нет
                            SetProgressMessage(string.Format(str_NoNewPhotosFromDevice, extraDesc));
                        }
                    }
                    finally
                    {
                        // Signals once for this device however the listing block above ends.
                        CD.Signal();
                    }
                    return;
                }
                // KeepAlive: photos of this serial that were being fetched from the device move to
                // OnServer and their rows are redrawn. If cancel is set, the request is cancelled
                // and the countdown signalled. Otherwise the rows and the countdown are handed to
                // Refresher and the device is marked at 100 percent.
                if (requestResult.Status == PhotoRequestStatus.Processed_KeepAlive)
                {
                    if (gridControl1.DataSource is List<PhotoInfoExt> infos)
                    {
                        var selected = infos.Where(n => n.SerialNo == photoIndex && n.Status == PhotoStatuses.LoadingFromDevice).ToList();
                        foreach (var info in selected)
                        {
                            info.Status = PhotoStatuses.OnServer;
                            UpdateRow(info.RowHandle);
                        }
                        if (cancelEvent.WaitOne(0))
                        {
                            loader.PhotoRequestChangeAsync(ts.Result, PhotoRequestType.CancelRequest);
                            CD.Signal();
                            return;
                        }
                        Refresher(selected, CD);
                        percents[photoIndex] = 100;
                    }
                    // The device request is cancelled after the rows are handed on, and also when
                    // the grid holds no list.
                    loader.PhotoRequestChangeAsync(requestResult, PhotoRequestType.CancelRequest);
                    return;
                }
                // Error: the request is cancelled on the device, a connection message with the
                // device description is shown, and the chain ends with the countdown signalled and
                // the device marked at 100 percent.
                if (requestResult.Status == PhotoRequestStatus.Processed_Error)
                {
                    loader.PhotoRequestChangeAsync(ts.Result, PhotoRequestType.CancelRequest);
                    string deviceDesc = GetDeviceDescription(photoIndex, guids);
                    SetProgressMessage(string.Format(str_ConnectionMissing, deviceDesc));
                    SetProgressMessage(photoIndex);
                    CD.Signal();
                    percents[photoIndex] = 100;
                }
                return;
            }
            catch (AggregateException ae)
            {
                // Shows the failed task's first inner exception and logs the whole exception. When
                // the message passed in matches one resource string, the request is cancelled and
                // the countdown signalled. Otherwise the handler waits up to three seconds, ending
                // the chain if cancel is set, and then polls again with RequestWaiting, passing
                // another resource string as the message.
                SetProgressMessage(string.Format(str_ErrorHasOccured, ae.InnerExceptions[0].Message));
                GlobalSettings.LogError(string.Format(str_ErrorHasOccured, ae.Message), ae);
                //пытаемся удалить запрос на устройстве
                if (message == ResourceStrings.Decrypt("", 61095))
                {
                    try { loader.PhotoRequestChangeAsync(ts.Result, PhotoRequestType.CancelRequest); }
                    catch (Exception) { }
                    SetProgressMessage(photoIndex);
                    CD.Signal();
                }
                else
                {
                    if (cancelEvent.WaitOne(3000))
                    {
                        loader.PhotoRequestChangeAsync(ts.Result, PhotoRequestType.CancelRequest);
                        SetProgressMessage(photoIndex);
                        CD.Signal();
                        return;
                    }
                    loader.PhotoRequestChangeAsync(ts.Result, PhotoRequestType.RequestWaiting)
                        .ContinueWith(new Action<Task<PhotoRequestResult>>(ts2 =>
                        {
                            GotFileListHandler(ts2, photoIndex, loader, ResourceStrings.Decrypt("", 61755), guids, CD, percents);
                        }));
                }
            }
            catch (Exception e)
            {
                // Any other error ends this device's chain: the error is shown with its inner
                // message and logged, the request is cancelled with any failure ignored, and the
                // countdown is signalled.
                SetProgressMessage(string.Format(str_ErrorHasOccured, e.Message + (e.InnerException == null ? "" : "\rInner Exception: " + e.InnerException.Message)));
                GlobalSettings.LogError(string.Format(str_ErrorHasOccured, e.Message), e);
                try { loader.PhotoRequestChangeAsync(ts.Result, PhotoRequestType.CancelRequest); }
                catch (Exception) { }
                SetProgressMessage(photoIndex);
                CD.Signal();
            }
            finally
            {
                //обновляем полный процесс загрузки
                var tot = percents.Sum(n => n.Value);
                // Runs after each return above, including the poll hand-offs. Overall progress is
                // the sum of the device percents over the countdown's initial count: two devices
                // at 100 and 50 give 150 / 2 = 75.
                SetProgressValue((int)((double)tot / CD.InitialCount));
            }
        }

        /// <summary>
        /// Server-mode handler for one loader's file-list task. For each serial in the result, it
        /// keeps the files not found in PhotoFolder, turns them into OnServer rows and appends them
        /// to the grid. It then signals the countdown once in finally, whatever the outcome.
        /// </summary>
        private void GotFileListAsyncHandler(Task<Dictionary<int, GetFileListResult>> ts,
                                             Dictionary<int, Guid> guids, IDataLoader loader,
                                             CountdownEvent CD)
        {
            try
            {
                // IsCompleted is also true for a faulted task; in that case ts.Result throws, and
                // the catch below reports the error with the loader host.
                if (ts.IsCompleted)
                {
                    string downloadedLocation = PhotoFolder;
                    List<PhotoInfoExt> photoItems;
                    foreach (KeyValuePair<int, GetFileListResult> photoItem in ts.Result)
                    {
                        ResponseFileItem[] gFilesS = photoItem.Value.Items;
                        List<ResponseFileItem> notLoaded = new List<ResponseFileItem>();
                        for (int i = 0; i < gFilesS.Length; i++)
                        {
                            ResponseFileItem gFileS = gFilesS[i];
                            // Cancellation stops the whole listing, and the finally block still
                            // signals the countdown.
                            if (cancelEvent.WaitOne(0))
                            {
                                return;
                            }
                            // A file counts as new when no file of that name exists in the photo
                            // folder: 10 listed files with 7 already present give 3 rows.
                            if (!System.IO.File.Exists(System.IO.Path.Combine(downloadedLocation, gFileS.FileName)))
                            {
                                notLoaded.Add(gFileS);
                            }
                        }
                        // Throws when the serial is not in guids, and the catch below reports the
                        // error for this loader.
                        Guid guid = guids[photoItem.Key];
                        string deviceName = ResourceStrings.Decrypt("", 57562);
                        string deviceLabel = string.Empty;
                        GarraTix.GroupOrElementInfo elementInfo = ((GarraTix.IZennoDor)ShellService).GetElementNodeInfo(GarraTix.ElementType.Unit, guid);
                        if (elementInfo != null)
                        {
                            deviceName = elementInfo.Name;
                            GarraTix.RegistryProperty prop = new GarraTix.RegistryProperty("Description");
                            ((GarraTix.IZennoDor)ShellService).PropertiesRegistry.GetProps(GarraTix.ElementType.Unit, guid, false, prop);
                            deviceLabel = prop.value is string ? (string)prop.value : string.Empty;
                        }
                        string extraDesc = deviceName + " " + (string.IsNullOrEmpty(deviceLabel) ? "" : deviceLabel);
                        photoItems = notLoaded
                            .Select(n => new PhotoInfoExt(n, photoItem.Key, deviceName, deviceLabel, loader) { Status = PhotoStatuses.OnServer })
                            .ToList();
                        if (photoItems.Count > 0)
                        {
                            SetProgressMessage(string.Format(str_ListOfPhotosFromDeviceLoaded, extraDesc, photoItems.Count));
                            if (imageInfoExts == null)
                            {
                                imageInfoExts = new List<PhotoInfoExt>();
                            }
                            imageInfoExts.AddRange(photoItems);
                            Invoke(new Action(() =>
                            {
                                gridControl1.DataSource = imageInfoExts;
                                gridControl1.RefreshDataSource();
                            }));
                        }
                        else
                        {
                            SetProgressMessage(string.Format(this.str_NoNewPhotosFromDevice, extraDesc));
                        }
                    }
                    return;
                }

                if (ts.IsFaulted)
                {
                    SetProgressMessage(string.Format(str_ErrorDownloadingListOfPhotosFromServer, loader.Host, ts.Exception.Message));
                    GlobalSettings.LogError(string.Format(str_ErrorDownloadingListOfPhotosFromServer, loader.Host, ts.Exception.Message), ts.Exception);
                }
            }
            catch (Exception e)
            {
                SetProgressMessage(string.Format(str_ErrorDownloadingListOfPhotosFromServer, loader.Host, e.Message));
                GlobalSettings.LogError(string.Format(str_ErrorDownloadingListOfPhotosFromServer, loader.Host, e.Message), e);
            }
            finally
            {
                // Signals this loader, then sets the progress to the share of loaders finished:
                // with 3 loaders, after the second signal (3 - 1) / 3 * 100 gives 66.
                CD.Signal();
                //обновляем полный процесс загрузки
                SetProgressValue((int)(((double)(CD.InitialCount - CD.CurrentCount) / CD.InitialCount) * 100));
            }
        }

        /// <summary>
        /// Процедура загрузки фотографий
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReadPhotosItemClick(object sender, ItemClickEventArgs e)
        {
            gridView1.FocusedColumn = clPhotoStatus;
            SetProgressValue(0);
            // Clears any earlier cancel so that the new request chains are not stopped at once.
            cancelEvent.Reset();
            // Sets each row's RowHandle to its index in the bound list; UpdateRow uses that value
            // when the handlers change a row's status.
            UpdateRowHandles();
            // Collects the row handles of the checked rows, sorted into row order; an empty
            // selection shows a prompt and stops.
            List<int> modPelriMex = getSelectedItems();
            if (!modPelriMex.Any())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(str_ChoosePhotosToLoad, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            modPelriMex.Sort();
            var guids = GetCurrentDsGroupElements();//guid устройств/групп
            if (guids == null)
            {
                return;
            }
            var guidDic = GetDevicesSerialGuidDictionary(guids);
            // Turns the handles back into row objects; handles with no PhotoInfoExt row behind
            // them are dropped by OfType.
            List<PhotoInfoExt> photos = modPelriMex.Select(n => gridView1.GetRow(n)).OfType<PhotoInfoExt>().ToList();
            // Server mode passes the rows to Refresher with no countdown, and Client mode asks
            // each device for its photos.
            if (DeviceMode == zk.Server)
            {
                Refresher(photos, null);
            }
            else if (DeviceMode == zk.Client)
            {
                PhotoLoaderUC_DownloadPhotos(photos, guidDic);
            }
        }

        private void UpdateRowHandles()
        {
            // Works only when the grid is bound to a List<PhotoInfoExt>; any other data source
            // leaves the handles unchanged.
            if (gridControl1.DataSource is List<PhotoInfoExt> photos)
            {
                for (int i = 0; i < photos.Count; i++)
                {
                    photos[i].RowHandle = i;
                }
            }
        }

        /// <summary>
        /// Запрос на загрузку выбранных фотографий с устройств
        /// </summary>
        private void PhotoLoaderUC_DownloadPhotos(List<PhotoInfoExt> photos, Dictionary<int, Guid> guids)
        {
            // Only OnDevice rows that have a loader are requested, grouped first by loader and
            // then by device serial.
            Dictionary<IDataLoader, List<PhotoInfoExt>> byLoader = photos
                .Where(n => n.Loader != null && n.Status == PhotoStatuses.OnDevice)
                .GroupBy(n => n.Loader)
                .ToDictionary(g => g.Key, g => g.Select(n => n).ToList());
            // The countdown expects one signal per distinct serial among the checked OnDevice
            // rows.
            int devicesCount = photos.Where(n => n.Selected && n.Status == PhotoStatuses.OnDevice).Select(n => n.SerialNo).Distinct().Count();
            CountdownEvent CD = new CountdownEvent(devicesCount);
            IsBusy = true;
            foreach (var loaderItem in byLoader)
            {
                IDataLoader loader = loaderItem.Key;
                var byDevice = loaderItem.Value.GroupBy(n => n.SerialNo).ToDictionary(g => g.Key, g => g.Select(n => n).ToList());
                foreach (var deviceItem in byDevice)
                {
                    List<PhotoInfoExt> devicePhotos = deviceItem.Value;
                    int serialNo = deviceItem.Key;
                    if (!devicePhotos.Any())
                    {
                        return;
                    }
                    // The request window runs from the earliest checked photo time to the latest
                    // one plus 30 seconds: photos at 10:00:00 and 10:05:00 give a window from
                    // 10:00:00 to 10:05:30.
                    DateTime startDate = devicePhotos.Where(n => n.Selected).Min(n => n.DT);
                    DateTime endDate = devicePhotos.Where(n => n.Selected).Max(n => n.DT).AddSeconds(30d);
                    // Every OnDevice row in the whole bound list whose time falls inside the
                    // window is checked and marked LoadingFromDevice, and its row is redrawn.
                    if (gridControl1.DataSource is List<PhotoInfoExt> all)
                    {
                        foreach (var photo in all.Where(n => n.Status == PhotoStatuses.OnDevice).Where(n => n.DT >= startDate && n.DT <= endDate))
                        {
                            photo.Selected = true;
                            photo.Status = PhotoStatuses.LoadingFromDevice;
                            UpdateRow(photo.RowHandle);
                        }
                        gridControl1.RefreshDataSource();
                    }
                    // Reuses the request object from the listing run, narrows it to the new window
                    // and switches it on with NewRequest_On. GotFileListHandler then polls it in
                    // the same way as a listing request.
                    PhotoRequestResult requestResult = devicePhotos.FirstOrDefault().PhotoRequestResult;
                    // A fresh percent map per device, so progress for this chain is that one
                    // device's percent over the countdown's initial count.
                    Dictionary<int, int> percents = new Dictionary<int, int>();
                    percents.Add(serialNo, 0);
                    requestResult.SDUTC = startDate;
                    requestResult.EDUTC = endDate;
                    loader.PhotoRequestChangeAsync(requestResult, PhotoRequestType.NewRequest_On)
                        .ContinueWith(new Action<Task<PhotoRequestResult>>(ts =>
                        {
                            GotFileListHandler(ts, serialNo, loader, string.Empty, guids, CD, percents);
                        }));
                }
            }
            // Once the countdown reaches zero, this step clears the busy state, reports completion
            // and cancels the remaining requests; it runs on a pool thread.
            Task.Factory.StartNew(CD.Wait).ContinueWith(new Action<Task>((t) =>
            {
                IsBusy = false;
                SetProgressMessage(str_OperationComplete);
                CancelPendingRequests();
            }));
        }

        /// <summary>
        /// Invoke marshals the update to the UI thread and blocks the caller until it is applied,
        /// so the background continuations can call this method.
        /// </summary>
        private void SetProgressValue(int value)
        {
            Invoke(new Action(() => beiProgress.EditValue = value));
        }

        /// <summary>
        /// Maps each checked row object to its grid row handle with FindRow.
        /// </summary>
        private List<int> getSelectedItems()
        {
            List<int> result = new List<int>();
            if (gridView1.DataSource != null && gridView1.DataSource is List<PhotoInfoExt> photos)
            {
                result.AddRange(photos.Where(n => n.Selected).Select(n => gridView1.FindRow(n)));
            }
            return result;
        }

        /// <summary>
        /// Redraws one row from any thread. Negative handles are ignored, nothing is done while the
        /// control is disposing or has no window handle, and calls from other threads go through
        /// Invoke. Exceptions are swallowed, so a failed redraw does not reach the handler chains.
        /// </summary>
        private void UpdateRow(int rowHandle)
        {
            if (rowHandle < 0)
            {
                return;
            }
            try
            {
                if (!Disposing && IsHandleCreated)
                {
                    if (InvokeRequired)
                    {
                        Invoke(new Action(() =>
                        {
                            gridView1.RefreshEditor(true);
                            gridView1.RefreshRow(rowHandle);
                        }));
                    }
                    else
                    {
                        gridView1.RefreshEditor(true);
                        gridView1.RefreshRow(rowHandle);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Cancels the recorded device requests, then sets cancelEvent so running chains stop at
        /// their next check. The one-second sleep blocks the UI thread before IsBusy is cleared.
        /// </summary>
        private void btnCancelItemClick(object sender, ItemClickEventArgs e)
        {
            CancelPendingRequests();
            SetProgressMessage(str_OperationWasCanceled);
            cancelEvent.Set();
            Thread.Sleep(1000);
            IsBusy = false;
        }

        /// <summary>
        /// Обработка вывода текста статуса фотографии
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView1_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            // Turns the PhotoStatuses value into its translated text; any value outside the five
            // known ones shows Unknown value.
            if (e.Column == clPhotoStatus && e.Value != null)
            {
                PhotoStatuses host = (PhotoStatuses)e.Value;
                switch (host)
                {
                    case PhotoStatuses.OnServer: e.DisplayText = str_OnServer; break;
                    case PhotoStatuses.OnDevice: e.DisplayText = str_OnDevice; break;
                    case PhotoStatuses.LoadingFromServer: e.DisplayText = str_LoadingFromServer; break;
                    case PhotoStatuses.LoadingFromDevice: e.DisplayText = str_LoadingFromDevice; break;
                    case PhotoStatuses.Loaded: e.DisplayText = str_Loaded; break;
                    default: e.DisplayText = "Unknown value"; break;
                }
            }
        }

        private void GridView1_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            if (e.RowHandle < 0)
            {
                return;
            }
            var element = gridView1.GetRow(e.RowHandle) as PhotoInfoExt;
            if (element == null)
            {
                return;
            }
            // Loaded rows get riOk in the check column so they cannot be checked, and
            // GridView1_CustomDrawCell paints that cell instead.
            if (e.Column == clPhotoHasSelected && element.Status == PhotoStatuses.Loaded)
            {
                e.RepositoryItem = riOk;
            }
        }

        private void GridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.RowHandle < 0) return;
            PhotoInfoExt element = gridView1.GetRow(e.RowHandle) as PhotoInfoExt;
            if (element == null) return;
            // The status cell gets a partial fill for loading rows, a full fill for Loaded rows
            // and the translated text. A percent of 0, or a fill narrower than one pixel, returns
            // early and leaves the default drawing.
            if (e.Column == clPhotoStatus)
            {
                PhotoStatuses host = element.Status;
                switch (host)
                {
                    case PhotoStatuses.OnServer: e.DisplayText = str_OnServer; break;
                    case PhotoStatuses.OnDevice: e.DisplayText = str_OnDevice; break;
                    case PhotoStatuses.LoadingFromServer:
                        {
                            if (element.Percent == 0) return;
                            // The fill width is the cell width scaled by Percent: a 71-pixel cell
                            // at 40 percent gives 28 pixels.
                            int pWidth = (int)(e.Bounds.Width * element.Percent / 100d);
                            if (pWidth == 0) return;
                            e.Graphics.FillRectangle(pBrush, e.Bounds.Left, e.Bounds.Top, pWidth, e.Bounds.Height);
                            e.DisplayText = str_LoadingFromServer;
                            break;
                        }
                    case PhotoStatuses.LoadingFromDevice:
                        {
                            if (element.Percent == 0) return; int pWidth = (int)(e.Bounds.Width * element.Percent / 100d);
                            if (pWidth == 0) return;
                            e.Graphics.FillRectangle(pBrush, e.Bounds.Left, e.Bounds.Top, pWidth, e.Bounds.Height);
                            e.DisplayText = str_LoadingFromDevice;
                            break;
                        }
                    case PhotoStatuses.Loaded:
                        {
                            e.Graphics.FillRectangle(pBrush, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
                            e.DisplayText = str_Loaded;
                            break;
                        }
                    default:
                        {
                            e.DisplayText = ResourceStrings.Decrypt("", 61429);
                            break;
                        }
                }
            }
            else if (e.Column == clPhotoHasSelected
                && element.Status == PhotoStatuses.Loaded)
            {
                // Loaded rows show an image in the check column, centred horizontally at the top
                // of the cell, in place of the checkbox removed by riOk.
                Image image = ZennoDor.UI.Properties.Resources.xef;
                e.Graphics.DrawImageUnscaled(
                    image,
                    e.Bounds.Left + ((e.Bounds.Width - image.Width) / 2),
                    e.Bounds.Top);
            }
        }

        private void gridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Space toggles the checked state of the highlighted rows. The view and the control
            // both handle the key and mark it handled.
            if (e.KeyChar == (char)Keys.Space)
            {
                MarkItems();
                e.Handled = true;
            }
        }

        private void gridControl1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Space)
            {
                MarkItems();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Toggles Selected for the highlighted rows, leaving out Loaded rows. If every one of them
        /// is already checked, they are all cleared; otherwise they are all checked, so three rows
        /// of which two are checked all become checked. BeginUpdate and EndUpdate hold back redraws
        /// until every row has changed.
        /// </summary>
        private void MarkItems()
        {
            gridView1.BeginUpdate();
            List<Tuple<int, PhotoInfoExt>> selected = gridView1.GetSelectedRows()
                .Select(n => new Tuple<int, PhotoInfoExt>(n, gridView1.GetRow(n) as PhotoInfoExt))
                .Where(n => n.Item2 != null && n.Item2.Status != PhotoStatuses.Loaded)
                .ToList();
            bool cmd = !selected.All(n => n.Item2.Selected);
            foreach (var item in selected)
            {
                item.Item2.Selected = cmd;
                UpdateRow(item.Item1);
            }
            gridView1.EndUpdate();
        }
    }
}
