/*
 * Runs a background worker thread that repeatedly builds download requests for the server devices
 * and pulls their files from one or more data loaders, tried in the order they were passed in.
 * ThreadLoaderHandler waits on a shutdown event, a data-request event or a timeout. On each wake
 * it calls BuildRequests and hands the batch to LoadSequential or, for large batches, to
 * LoadParallel, which splits it into chunks for BatchState.LoadChunk. Both paths switch
 * currentLoader per loader and report progress through ProgressState or BatchState callbacks that
 * update the shared Context items. The thread keeps reloading with no delay while loads succeed,
 * and tears its state down once ShutdownEvent is set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using BINParser;
using ZennoDor.Classes;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.UI.Modules.OnlineDeviceProvider;
using DataLoader;
using GarraTix;

sealed partial class OnlineDeviceLoader : ServerLoader, IServerLoader
{
    #region Fields

    private readonly IDataSortHandler sortHandler = new DataSortHandler("AutoGRAPH параметры");

    /// <summary>
    /// Matches names ending in ".db_" plus digits; for "track.db_3" group 1 is "track" and group 2
    /// is "3".
    /// </summary>
    private readonly Regex partFileRegex = new Regex("^(.*)\\.db_(\\d+)$", RegexOptions.None);

    /// <summary>
    /// Read from the devices provider when the thread starts and again on every wake, so a changed
    /// folder setting takes effect on the next cycle.
    /// </summary>
    private string dataFolder;

    /// <summary>
    /// The loader in use right now: the load methods reassign it for each loader they try, and
    /// GetServerInfo and RequestFactory read it at call time, so they follow the switch.
    /// </summary>
    internal IDataLoader currentLoader;

    /// <summary>
    /// Loaders in the order they are tried; the constructor requires at least one, since it reads
    /// element 0.
    /// </summary>
    internal readonly IDataLoader[] dataLoaders;

    /// <summary>
    /// When true, the polling wait becomes 24 hours, so the thread only wakes on a data request or
    /// a shutdown.
    /// </summary>
    private readonly bool isAuto;

    private const int RetryCount = 3;

    private readonly TimeSpan pollInterval = TimeSpan.FromMilliseconds(200);

    /// <summary>
    /// Pause between retries after a SocketException; the shutdown event is waited on for this
    /// long, so a stop request cuts the pause short.
    /// </summary>
    private readonly TimeSpan retryDelay = TimeSpan.FromSeconds(30);

    #endregion Fields

    #region Events

    public event FileWriteDelegate OnFileWrite;

    #endregion Events

    #region Constructors

    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="sDispetcherUID">Идентификатор диспетчера, в котором экземпляр работы будет запущен.</param>
    /// <param name="sZennoDor">Компонент ядра AutoGRAPH создающий данный объект</param>
    /// <param name="fInit">Инициализатор контролов от диспетчера</param>
    /// <param name="saveMy">Сохранитель данных присоединённого прибора</param>
    /// <param name="isAuto">Признак автоматического обновления по таймеру</param>
    /// <param name="pSettings">Настройки модуля</param>
    /// <param name="loader">Параметры подключения к серверу</param>
    internal OnlineDeviceLoader(string sDispetcherUID, GarraTix.IZennoDor sZennoDor, IDeviceLoader fInit,
        ServerDeviceItem[] devices, DeviceFieldSet saveMy, bool isAuto, ModIndSettings pSettings, params IDataLoader[] loader)
        : base(sDispetcherUID, sZennoDor, fInit, saveMy, devices)
    {
        // Every loader gets the same 5000 connection timeout before the first one is made current.
        dataLoaders = loader;
        for (int i = 0; i < loader.Length; i++)
        {
            loader[i].ConnectionTimeout = 5000;
        }
        this.currentLoader = loader[0];
        this.isAuto = isAuto;
        // Label2 holds the cutoff date from the module settings, which RequestFactory passes on to
        // every request it builds.
        this.Label2 = this.GetCutoffDate(pSettings, true);
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Возвращает настройки сервера
    /// </summary>
    /// <returns>Настройки сервера</returns>
    HostSetting IServerLoader.GetServerInfo()
    {
        // Any server version other than Old is reported as New.
        return new HostSetting()
        {
            Host = this.currentLoader.Host,
            Port = this.currentLoader.Port,
            Login = this.currentLoader.UserLogin,
            Password = this.currentLoader.UserPassword,
            Version = this.currentLoader.CurrentVersion == DataLoader.ServerVersion.Old ? GarraTix.ServerVersion.Old : GarraTix.ServerVersion.New
        };
    }

    #endregion Properties

    #region Methods

    #region Защищённые методы

    /// <summary>
    /// Процедура с бесконечным циклом - отдельный поток для получения файлов внешних
    /// </summary>
    protected override void ThreadLoaderHandler()
    {
        // The same start message goes both to the application log and to Trace under the
        // OnlineDeviceProvider category.
        GlobalSettings.LogInfo("Модуль автоплавающих серверов - " + this.ServerDevices.Length.ToString() + ResourceStrings.DecryptString("", 58071) + this.LoaderKey);
        Trace.WriteLine("Запущен загрузчик файлов внешних серверов - " + this.ServerDevices.Length.ToString() + ResourceStrings.DecryptString("", 58071) + this.LoaderKey, "OnlineDeviceProvider");
        Thread thread = Thread.CurrentThread;
        thread.Name = "Протокол внешних серверов v2.0 - " + this.currentLoader?.ToString() + ResourceStrings.DecryptString("", 60352);
        // The cast assumes Shell also implements the UI IZennoDor interface; a failed cast throws
        // here, before the loop starts.
        this.dataFolder = ((GarraTix.UI.IZennoDor)this.Shell).DevicesProvider.GetDataFolder();
        // Условие выхода - отсутствует папка в настройках
        if (string.IsNullOrEmpty(this.dataFolder))
        {
            this.Context.AddMessage(this.Messages.DeviceText04, null);
            return;
        }
        // These settings are read only once, so their requestPeriod and requestAttempts hold for
        // the whole run, while batch size and thread count are re-read for each batch.
        var settings = this.Shell.GetMySettings(SettingsType.OnlineXlsData, ElementType.Module, Guid.Empty, InheritType.Last)[0] as ModIndSettings;
        // The order matters: WaitAny returns 0 for ShutdownEvent and 1 for DataRequestEvent, and
        // the loop checks index 0.
        ManualResetEvent[] handles =
            new[]
            {
                this.ShutdownEvent, // Ручное прерывание
                this.DataRequestEvent // Появление новых оборудований
            };
        // sync_load means "reload at once with no wait", and exclusive marks the second, exclusive
        // pass after a failed normal pass; first_run shortens only the very first timed wait.
        bool sync_load = false;
        bool exclusive = false;
        bool first_run = true;
        while (true)
        {
            int mills_wait;
            // With requestPeriod 60 and isAuto false, the first wait is 5000 ms and later ones are
            // 60000 ms; with requestPeriod 0 or isAuto true, the wait is 86400000 ms, i.e. 24
            // hours.
            if (sync_load)
                mills_wait = 0;
            else if (settings.requestPeriod == 0 || this.isAuto)
                mills_wait = 86400000;
            else
                mills_wait = first_run ? 5000 : settings.requestPeriod * 1000;
            // A timeout returns WaitHandle.WaitTimeout, which is not 0, so a timeout starts a load
            // just like a data request does.
            int wt_resuult = WaitHandle.WaitAny(handles, mills_wait);
            first_run = false;
            if (wt_resuult == 0 /*Ручное прерывание */)
            {
                Trace.WriteLine("Работа потока-получателя прекращена - " + this.LoaderKey, "OnlineDeviceProvider");
            }
            else
            {
                Trace.WriteLine("Работа потока-получателя возобновилась - " + this.LoaderKey, "OnlineDeviceProvider");
                this.dataFolder = ((GarraTix.UI.IZennoDor)this.Shell).DevicesProvider.GetDataFolder();
                this.Context.Progress = 0;
                this.Context.State = LoaderState.Command;
                this.Context.Requester.UpdateState();
                // An empty result means nothing is left to fetch; the cycle then ends and the
                // thread goes back to waiting.
                RequestData[] array = this.BuildRequests(exclusive);
                if (array.Any())
                {
                    var current = this.Shell.GetMySettings(SettingsType.OnlineXlsData, ElementType.Module, Guid.Empty, InheritType.Last)[0] as ModIndSettings;
                    // A non-positive attempt count in the settings means the effectively unlimited
                    // value of 999.
                    int attempts = settings.requestAttempts <= 0 ? 999 : settings.requestAttempts;
                    // For example, with batchSize 50, a batch of 30 requests is loaded
                    // sequentially and a batch of 50 or more in parallel chunks.
                    sync_load = array.Length < current.batchSize
                        ? this.LoadSequential(array, attempts, exclusive)
                        : this.LoadParallel(array, attempts, current.batchSize, current.parallelThreads, exclusive);
                    // After a stop request, control leaves the loop at once and goes to the common
                    // cleanup below.
                    if (this.ShutdownEvent.WaitOne(0))
                        break;
                    this.Context.Progress = 0;
                    PDeviceItem[] items = this.Context.GetItems();
                    // Every item is set back to the None state after a batch, whatever the
                    // outcome.
                    for (int i = 0, l = items.Length; i < l; i++)
                    {
                        PDeviceItem item = items[i];
                        item.State = (int)DeviceItemState.None;
                        this.Context.RefreshItem(item);
                    }
                    // After a successful load, the next wait is zero and cleanup is skipped, so
                    // requests are rebuilt at once until none remain.
                    if (sync_load)
                        continue;
                    // A failed normal pass is retried once, straight away, in exclusive mode; a
                    // failed exclusive pass falls through to the cleanup below.
                    if (!exclusive)
                    {
                        sync_load = exclusive = true;
                        continue;
                    }
                }
                else
                {
                    sync_load = false;
                }
                // End of a cycle: the exclusive mode is cleared, the element set is emptied,
                // streams are closed, and DataRequestEvent is reset so the next wait can block.
                exclusive = false;
                this.Context.State = LoaderState.Empty;
                this.SetElements(null);
                this.Context.Requester.UpdateState();
                this.CloseStreams();
                this.DataRequestEvent.Reset();
            }
            if (this.ShutdownEvent.WaitOne(0))
                break;
        }
        // Shutdown cleanup: both events are reset so a later start does not see a stale signal,
        // and WorkerThread is cleared.
        this.CloseStreams();
        GlobalSettings.LogInfo(ResourceStrings.DecryptString("", 62216) + this.LoaderKey);
        Trace.WriteLine(ResourceStrings.DecryptString("", 62950) + this.LoaderKey, "OnlineDeviceProvider");
        this.Context.AddMessage(this.Messages.DeviceText10, null);
        this.ShutdownEvent.Reset();
        this.DataRequestEvent.Reset();
        this.Context.State = LoaderState.Empty;
        this.Context.Requester.UpdateState();
        this.WorkerThread = null;
        // The stop callback fires at most once per stop and is cleared, so a later run does not
        // call it again.
        if (this.StopCallback != null)
        {
            this.StopCallback.Invoke(this);
            this.StopCallback = null;
        }
    }

    #endregion

    /// <summary>
    /// Переименовывает файл, заменяя существующий
    /// </summary>
    /// <param name="fileName">Исходный файл</param>
    /// <returns>Выполнено ли переименование</returns>
    private bool RenameFile(string fileName)
    {
        try
        {
            // The target is the same path with its extension replaced.
            string target = Path.ChangeExtension(fileName, ResourceStrings.DecryptString("", 61545));
            // The existing target is deleted first because File.Move throws when the destination
            // already exists.
            if (File.Exists(target))
                File.Delete(target);
            File.Move(fileName, target);
            return true;
        }
        catch (Exception e)
        {
            // Any failure, whether in the delete or the move, is logged as a warning and reported
            // as false, never thrown.
            GlobalSettings.LogWarn(ResourceStrings.DecryptString("", 62867), e, null);
            return false;
        }
    }

    /// <summary>
    /// Потоковое копирование пакета файлов с прерыванием
    /// </summary>
    /// <param name="data">Пакет</param>
    /// <param name="countRepeats">Число попыток скачивания</param>
    /// <param name="chunkSize">Размер части пакета</param>
    /// <param name="threadCount">Число потоков</param>
    /// <param name="exclusive">Кидать исключение или использовать старые данные</param>
    /// <returns>Выполнено ли команда</returns>
    private bool LoadParallel(RequestData[] data, int countRepeats, int chunkSize, int threadCount, bool exclusive)
    {
        BatchState state = new BatchState();
        state.requests = data;
        state.chunkSize = chunkSize;
        state.attempts = countRepeats;
        state.owner = this;
        state.useFlag = exclusive;
        GlobalSettings.LogInfo(ResourceStrings.DecryptString("", 57368) + state.requests.Length.ToString());
        state.startTime = DateTime.Now;
        // Ceiling division: 25 requests with chunkSize 10 give 2 + 1 = 3 chunks.
        state.chunkCount = state.requests.Length / state.chunkSize + (state.requests.Length % state.chunkSize != 0 ? 1 : 0);
        state.anySucceeded = false;
        // Items are keyed by serial, and only the first request per serial is kept, so duplicate
        // serials share a single progress row.
        this.Context.SetItems(state.requests
            .Select(r => new PDeviceItem(r.ID, (ServerDeviceItem)r.Tag, r.lastFileName, (int)r.lastFileLength))
            .GroupBy(item => item.Serial)
            .ToDictionary(g => g.Key, g => g.First()));
        state.totalBytes = 0;
        foreach (IDataLoader loader in this.dataLoaders)
        {
            this.currentLoader = loader;
            // Requests are rebuilt with BuildRequests for each loader before its chunks run, and
            // only the rebuilt requests are marked as Waiting.
            state.requests = this.BuildRequests(state.useFlag);
            foreach (RequestData request in state.requests)
            {
                PDeviceItem item = this.Context[request.ID];
                item.State = (int)DeviceItemState.Waiting;
                item.Recv = 0;
                this.Context.RefreshItem(item);
            }
            // The stop check sits between loaders only; a running Parallel.For finishes its
            // chunks, and each chunk checks the event itself.
            if (this.ShutdownEvent.WaitOne(0))
                break;
            //@ Поток выполнения
            Parallel.For(0, state.chunkCount, new ParallelOptions()
            {
                MaxDegreeOfParallelism = threadCount,
            }, state.LoadChunk);
        }
        //@ Лог
        double sizeRecv = state.totalBytes / 1048576.0;
        string orderReceive = sizeRecv.ToString(ResourceStrings.DecryptString("", 58712), CultureInfo.InvariantCulture) + ResourceStrings.DecryptString("", 58333) + this.Messages.DeviceText15;
        GlobalSettings.LogInfo(ResourceStrings.DecryptString("", 60317) + orderReceive + ResourceStrings.DecryptString("", 58904));
        // The result is true if any chunk of any loader reported a completed load.
        return state.anySucceeded;
    }

    /// <summary>
    /// Синхронное копирование пакета файлов с прерыванием
    /// </summary>
    /// <param name="data">Пакет</param>
    /// <param name="countRepeats">Число попыток скачивания</param>
    /// <param name="exclusive">Кидать исключение или использовать старые данные</param>
    /// <returns>Выполнено ли команда</returns>
    private bool LoadSequential(RequestData[] data, int countRepeats, bool exclusive)
    {
        ProgressState progress = new ProgressState();
        progress.owner = this;
        GlobalSettings.LogInfo("Пакет на выполнение - " + data.Length.ToString());
        DateTime spendTime = DateTime.Now;
        bool completed = false;
        // As in LoadParallel, the first request per serial defines the progress row for that
        // serial.
        this.Context.SetItems(data
            .Select(r => new PDeviceItem(r.ID, (ServerDeviceItem)r.Tag, r.lastFileName, (int)r.lastFileLength))
            .GroupBy(item => item.Serial)
            .ToDictionary(g => g.Key, g => g.First()));
        progress.bytesTransferred = 0;
        foreach (IDataLoader loader in this.dataLoaders)
        {
            if (this.ShutdownEvent.WaitOne(0))
                break;
            // Each loader gets its own full attempt count.
            int repeats = countRepeats;
            this.currentLoader = loader;
            // Requests are rebuilt for the current loader before any transfer.
            data = this.BuildRequests(exclusive);
            //@ Установка состояния ожидания
            foreach (RequestData request in data)
            {
                PDeviceItem item = this.Context[request.ID];
                item.Recv = 0;
                item.State = (int)DeviceItemState.Waiting;
                this.Context.RefreshItem(item);
            }
            this.Context.AddMessage(
                string.Format(this.Messages.DeviceText01, data.Length, this.currentLoader),
                this.Messages.DeviceText05);
            // One pass of this loop is one transfer attempt; a successful attempt breaks out and
            // moves on to the next loader.
            while (repeats > 0 && !this.ShutdownEvent.WaitOne(0))
            {
                try
                {
                    // CompleteTransfer takes the task from GetDataAsync along with the same
                    // requests and reports, through loaded, whether this transfer counts as a
                    // completed load.
                    TransferResult res = this.CompleteTransfer(
                        this.currentLoader.GetDataAsync(data, progress.ApplyExpectedTotals, progress.ReportFileProgress, exclusive),
                        data,
                        out bool loaded,
                        exclusive);
                    if (loaded)
                        completed = true;
                    //@ Таблица процесса
                    this.Context.Requester.Time = DateTime.Now.Subtract(spendTime);
                    // DeviceText02 shows the success count; when nothing succeeded, DeviceText12
                    // is shown instead.
                    this.Context.AddMessage(
                        res.SuccessCount > 0
                            ? string.Format(this.Messages.DeviceText02, res.SuccessCount)
                            : this.Messages.DeviceText12,
                        this.Messages.DeviceText06);
                    if (res.SkippedCount > 0)
                    {
                        this.Context.AddMessage(
                            string.Format(this.Messages.DeviceText07, res.SkippedCount),
                            null);
                    }
                    // Requests are rebuilt after a success; the next loader then rebuilds them
                    // again for itself.
                    data = this.BuildRequests(exclusive);
                    break;
                }
                catch (SocketException e)
                {
                    AppBootstrap.MainWindow.ShowPopup(this.currentLoader.ToString(), $"{string.Format(this.Messages.DeviceText09, this.currentLoader)}{Environment.NewLine}{Environment.NewLine}", ZennoDor.UI.PopupType.Error, null);
                    //@ Таблица процесса
                    this.Context.AddMessage(
                        string.Format(this.Messages.DeviceText09, this.currentLoader) + Environment.NewLine,
                        null);
                    GlobalSettings.LogError($"SocketException: { e.Message }");
                    // The retry notice is shown only when another attempt will follow.
                    if (repeats > 1)
                    {
                        this.Context.AddMessage(
                            $"{  string.Format(this.Messages.DeviceText13, (int)this.retryDelay.TotalSeconds)  }{Environment.NewLine}",
                            null);
                    }
                    //@ Быстрый выход из цикла
                    if (repeats == 1 || this.ShutdownEvent.WaitOne(this.retryDelay))
                        break;
                    repeats--;
                }
                catch (Exception e)
                {
                    // Other errors use up an attempt too, but the next attempt starts at once,
                    // without the retry delay.
                    this.Context.AddMessage(
                        string.Format(this.Messages.DeviceText03, this.currentLoader, e.Message), null);
                    repeats--;
                }
            }
        }
        //@ Лог
        double sizeRecv = progress.bytesTransferred / 1048576.0;
        string orderReceive = sizeRecv.ToString("F2", CultureInfo.InvariantCulture) + ResourceStrings.DecryptString("", 62539) + this.Messages.DeviceText15;
        GlobalSettings.LogInfo("Общая загрузка - " + orderReceive + ResourceStrings.DecryptString("", 58768));
        // True if any loader reported a completed load, even if other loaders failed.
        return completed;
    }

    #endregion Methods

    #region Вложенные типы

    /// <summary>
    /// Counts that CompleteTransfer fills in; the load methods use them only for their user
    /// messages.
    /// </summary>
    private sealed class TransferResult
    {
        internal int SuccessCount;

        internal int SkippedCount;
    }

    private sealed class RequestFactory
    {
        public OnlineDeviceLoader owner;

        public string requestFolder;

        public bool isEncrypted;

        /// <summary>
        /// The owner's current loader is read on every call, so requests target whichever loader is
        /// active at that moment; the host is always "localhost".
        /// </summary>
        internal RequestData CreateRequest(ServerDeviceItem device)
        {
            return RangeClamp.CreateRequest(device, owner.currentLoader, owner.dataFolder, owner.Label2, requestFolder, "localhost", isEncrypted);
        }
    }

    private sealed partial class BatchState
    {
        /// <summary>
        /// All chunks slice this array, and LoadChunk replaces it with rebuilt requests after a
        /// successful transfer.
        /// </summary>
        public RequestData[] requests;

        public int chunkSize;

        public int chunkCount;

        public int attempts;

        public OnlineDeviceLoader owner;

        public long totalBytes;

        public bool useFlag;

        /// <summary>
        /// Only ever set to true here; LoadParallel reads it as its return value.
        /// </summary>
        public bool anySucceeded;

        public DateTime startTime;

        internal void LoadChunk(int index)
        {
            // For chunk index 2 and chunkSize 10 this takes requests 20 to 29; the last chunk may
            // be shorter.
            RequestData[] array = this.requests.Skip(index * this.chunkSize).Take(this.chunkSize).ToArray();
            Trace.WriteLine(string.Format("Потоковая загрузка данных {0}/{1}", index, this.chunkCount), ResourceStrings.DecryptString("", 61187));
            // Each chunk gets its own attempt count, so one chunk failing does not use up the
            // tries of the others.
            int repeats = this.attempts;
            this.owner.Context.AddMessage(
                string.Format(this.owner.Messages.DeviceText01, array.Length, this.owner.currentLoader),
                this.owner.Messages.DeviceText05);
            while (repeats > 0 && !this.owner.ShutdownEvent.WaitOne(0))
            {
                try
                {
                    GlobalSettings.LogDebug(string.Format("Потоковая загрузка данных {0}/{1}, все файлы: {2}", index, this.chunkCount, "диапазон"));
                    TransferResult res = this.owner.CompleteTransfer(
                        this.owner.currentLoader.GetDataAsync(array, this.ApplyExpectedCounts, this.ReportChunkProgress, this.useFlag),
                        array,
                        out bool loaded,
                        this.useFlag);
                    if (loaded)
                        this.anySucceeded = true;
                    //@ Таблица процесса
                    this.owner.Context.Requester.Time = DateTime.Now.Subtract(this.startTime);
                    this.owner.Context.AddMessage(
                        res.SuccessCount > 0
                            ? string.Format(this.owner.Messages.DeviceText02, res.SuccessCount)
                            : this.owner.Messages.DeviceText12,
                        this.owner.Messages.DeviceText06);
                    // The rebuilt requests are stored on the shared state, so other chunks that
                    // slice later will see them.
                    this.requests = this.owner.BuildRequests(this.useFlag);
                    return;
                }
                catch (SocketException e)
                {
                    AppBootstrap.MainWindow.ShowPopup(this.owner.currentLoader.ToString(), $"{string.Format(this.owner.Messages.DeviceText09, this.owner.currentLoader)}{Environment.NewLine}{Environment.NewLine}", ZennoDor.UI.PopupType.Error, null);
                    GlobalSettings.LogError($"SocketException: { e.Message }");
                    //@ Таблица процесса
                    this.owner.Context.AddMessage($"{string.Format(this.owner.Messages.DeviceText09, this.owner.currentLoader)}{Environment.NewLine}", null);
                    if (repeats > 1)
                    {
                        this.owner.Context.AddMessage($"{string.Format(this.owner.Messages.DeviceText13, (int)this.owner.retryDelay.TotalSeconds)}{Environment.NewLine}", null);
                    }
                    //@ Быстрый выход из цикла
                    if (repeats == 1 || this.owner.ShutdownEvent.WaitOne(this.owner.retryDelay))
                        return;
                    repeats--;
                }
                catch (Exception e)
                {
                    this.owner.Context.AddMessage(
                        string.Format(this.owner.Messages.DeviceText03, this.owner.currentLoader, e.Message), null);
                    repeats--;
                }
            }
        }

        /// <summary>
        /// Keys are item IDs and values are the expected counts; an unknown ID or any other
        /// exception is swallowed, and the remaining entries are skipped.
        /// </summary>
        internal void ApplyExpectedCounts(Dictionary<int, int> counts)
        {
            try
            {
                foreach (var kv in counts)
                {
                    this.owner.Context[kv.Key].Expected = kv.Value;
                }
            }
            catch { }
        }
    }

    /// <summary>
    /// Progress state for a sequential load; one instance covers every loader tried in that call.
    /// </summary>
    private sealed class ProgressState
    {
        public OnlineDeviceLoader owner;

        public long bytesTransferred;

        /// <summary>
        /// Same rule as ApplyExpectedCounts: the first failing entry stops the update without an
        /// error.
        /// </summary>
        internal void ApplyExpectedTotals(Dictionary<int, int> counts)
        {
            try
            {
                foreach (var kv in counts)
                {
                    this.owner.Context[kv.Key].Expected = kv.Value;
                }
            }
            catch { }
        }

        internal bool ReportFileProgress(string fileName, int id, int received, int total, object tag)
        {
            PDeviceItem item = this.owner.Context[id];
            // Percent is computed in double before truncation: 512 of 2048 bytes gives 25.
            item.Percent = (int)(received / (double)total * 100d);
            item.Recv = received;
            this.owner.Context.RefreshItem(item);
            // A file's size is added only once it is complete, and Interlocked keeps the total
            // correct if callbacks arrive on several threads.
            if (received == total)
                Interlocked.Add(ref this.bytesTransferred, total);
            // Sleep(0) yields the rest of the time slice to other ready threads.
            Thread.Sleep(0);
            // Returns false once ShutdownEvent is set, which GetDataAsync receives as the result
            // of this progress callback.
            return !this.owner.ShutdownEvent.WaitOne(0);
        }
    }

    #endregion
}
