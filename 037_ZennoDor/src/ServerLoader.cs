/*
 * Runs a background polling loop that downloads device data through a list of IDataLoader
 * endpoints and reports per-device progress to StatusNotifier. ThreadLoaderHandler waits on
 * doneEvent, loadEvent or a timeout, builds request data with PrepareRequestData, and passes it to
 * one of two DataRequest overloads. The single-request overload is used when the array is smaller
 * than the configured batch size; the other splits the array into batches run through
 * Parallel.For. Both overloads walk the loaders in array order, make each one activeLoader in
 * turn, and retry socket failures after a 30-second pause. ApplySettings stops the loader,
 * refreshes the data folder and proxies, and starts it again, while GetServerInfo reports the
 * current activeLoader's connection values.
 */
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.UI;
using ZennoDor.UI.Modules.OnlineDeviceProvider;
using BINParser;
using DataLoader;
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

sealed partial class ServerLoader : OnlineDeviceLoader, IServerLoader
{
    public event FileWriteDelegate OnFileWrite;

    /// <summary>
    /// Sorter built with a timestamp pattern of date, time to the second and five fractional-second
    /// digits.
    /// </summary>
    private readonly IDataSortHandler sortHandler = new DataSortHandler("yyyy-MM-dd HH:mm:ss:fffff");
    /// <summary>
    /// Matches names of 8 or 9 digits, optionally followed by an underscore and exactly 10 digits,
    /// ending in .bin or .val. Group 1 holds the leading digits and group 3 the optional 10-digit
    /// part, e.g. "12345678_0123456789.val".
    /// </summary>
    private readonly Regex fileNameRegex = new Regex(@"(\d{8,9})(_(\d{10}))?\.(bin|val)", RegexOptions.None);

    private string dataFolder;
    /// <summary>
    /// Loader currently in use. DataRequest reassigns it while iterating the loaders, so after a
    /// run it points at the last loader reached, and GetServerInfo, status messages and the thread
    /// name read it.
    /// </summary>
    internal IDataLoader activeLoader;
    /// <summary>
    /// Ordered list of endpoints; both DataRequest overloads go through every entry starting at
    /// index 0.
    /// </summary>
    internal readonly IDataLoader[] loaders;
    /// <summary>
    /// When true, ThreadLoaderHandler ignores requestPeriod and waits up to 24 hours between rounds
    /// that no loadEvent triggers.
    /// </summary>
    private readonly bool ExtendedRequest;

    internal const int AttemptCount = 3;

    private readonly TimeSpan attemptDelay = TimeSpan.FromMilliseconds(200);
    /// <summary>
    /// Pause after a SocketException before the same loader is retried; the wait is done on
    /// doneEvent, so a stop ends it early.
    /// </summary>
    private readonly TimeSpan serverAttemptDelay = TimeSpan.FromSeconds(30);

    /// <summary>
    /// Needs at least one loader, because loaderInfo[0] becomes the initial activeLoader and an
    /// empty array throws IndexOutOfRangeException. Every loader gets a connection timeout of 5000
    /// before use.
    /// </summary>
    internal ServerLoader(string id, GarraTix.IZennoDor appShell, IServerItem serverItem, ServerDeviceItem[] serverItems, StringResources messages, bool extendedRequest, ModIndSettings setting, params IDataLoader[] loaderInfo)
        : base(id, appShell, serverItem, messages, serverItems)
    {
        this.loaders = loaderInfo;

        for (int i = 0; i < this.loaders.Length; ++i)
        {
            this.loaders[i].ConnectionTimeout = 5000;
        }

        this.activeLoader = loaderInfo[0];
        this.ExtendedRequest = extendedRequest;
        this.DataFolder = this.GetServerLogin(setting, true);
    }

    /// <summary>
    /// Stop runs before the data folder and proxies change, and Start only after all loaders have
    /// their proxy attached, so the restarted loader works with the new values.
    /// </summary>
    public void ApplySettings(object obj)
    {
        zennoDor.Logger.LogDebug("{0}.{1};", this, nameof(ApplySettings));

        ((IServerLoader)this).Stop(null);

        // The as cast yields null when obj is not a ModIndSettings, and that null is passed on to
        // GetServerLogin.
        ModIndSettings settings = obj as ModIndSettings;
        this.DataFolder = this.GetServerLogin(settings, true);

        if (null != this.loaders)
        {
            foreach (IDataLoader loader in this.loaders)
            {
                ((GarraTix.UI.IZennoDor)zennoDor).ProxyProvider.AttachProxy(loader, ProxyTarget.ExportData);
            }
        }

        ((IServerLoader)this).Start();
    }

    /// <summary>
    /// Version maps a CurrentVersion of 0 to v16 and any other value to v20.
    /// </summary>
    HostSetting IServerLoader.GetServerInfo() => new HostSetting
    {
        Host = activeLoader.Host,
        Port = activeLoader.Port,
        Login = activeLoader.UserLogin,
        Password = activeLoader.UserPassword,
        Version = activeLoader.CurrentVersion == 0 ? GarraTix.ServerVersion.v16 : GarraTix.ServerVersion.v20,
    };

    /// <summary>
    /// Gives the file a .bin extension, e.g. "a.val" becomes "a.bin". An existing file with the
    /// target name is deleted first because File.Move fails when the target exists. Any exception
    /// is logged as a warning and the method returns false.
    /// </summary>
    private bool TryRenameFile(string fileName)
    {
        try
        {
            string extensionFileName = Path.ChangeExtension(fileName, @".bin");
            bool isFileExist = File.Exists(extensionFileName);

            if (isFileExist)
            {
                File.Delete(extensionFileName);
            }

            File.Move(fileName, extensionFileName);
            return true;
        }
        catch (Exception exception)
        {
            GlobalSettings.LogWarn($"{exception.Message}", exception);
            return false;
        }
    }


    #region Loaders

    /// <summary>
    /// Thread body that loops until doneEvent is set, then clears state, sets loaderThread to null
    /// and invokes loaderAction once. It returns at once with a status message when the devices
    /// provider gives no data folder.
    /// </summary>
    protected override void ThreadLoaderHandler()
    {
        GlobalSettings.LogInfo($"Runned Loader with {serverItems.Length} device(s) for {key}.");
        Trace.WriteLine($"Thread with {serverItems.Length} device(s) for {key}.", nameof(ThreadLoaderHandler));

        Thread.CurrentThread.Name = $"Loader ({activeLoader}).";

        this.dataFolder = ((GarraTix.UI.IZennoDor)zennoDor).DevicesProvider.GetDataFolder();
        if (string.IsNullOrEmpty(this.dataFolder))
        {
            StatusNotifier.SetElements(messages.TextValue4, null);
            return;
        }

        // Read once per thread run: requestPeriod and requestAttempts come from this copy, while
        // batchSize and parallelThreads are read again every round through currentSetting.
        ModIndSettings setting = zennoDor.GetMySettings(SettingsType.Settings, ElementType.Module, Guid.Empty)[0] as ModIndSettings;

        // extendedRequest marks a follow-up round, and isLoaded makes the next wait zero, so the
        // next round starts without delay.
        bool extendedRequest = false;
        bool isLoaded = false;
        WaitHandle[] waitHandles = { this.doneEvent, this.loadEvent };
        bool isFirstWait = true;

        while (true)
        {
            // Timeout in milliseconds. It is 0 right after a successful or escalating round.
            // Otherwise, when requestPeriod is set and ExtendedRequest is false, it is 5000 on the
            // first wait and requestPeriod * 1000 afterwards, e.g. 60 gives 60000. In every other
            // case it is 86400000, one day.
            int waitTimeout = isLoaded ? 0
                                       : (setting.requestPeriod != 0 && !this.ExtendedRequest) ? (isFirstWait
                                                                                                   ? 5000
                                                                                                   : setting.requestPeriod * 1000)
                                                                                             : 24 * 60 * 60 * 1000;

            // WaitAny returns 0 for doneEvent, 1 for loadEvent or WaitHandle.WaitTimeout. The
            // lowest signalled index wins, so a stop takes precedence over a pending load even
            // when the timeout is 0.
            int waitHandleIndex = WaitHandle.WaitAny(waitHandles, waitTimeout);

            isFirstWait = false;

            // Only doneEvent skips the round; a loadEvent signal and a timeout both reach the else
            // branch and run a request.
            if (0 == waitHandleIndex)
            {
                Trace.WriteLine("Stop Request." + key, nameof(ThreadLoaderHandler));
            }
            else
            {
                Trace.WriteLine("Execute Request." + key, nameof(ThreadLoaderHandler));

                // The folder is fetched again each round, so a change made through the devices
                // provider applies to the next request.
                this.dataFolder = ((GarraTix.UI.IZennoDor)zennoDor).DevicesProvider.GetDataFolder();
                StatusNotifier.Progress = 0;
                StatusNotifier.State = LoaderState.Loading;
                StatusNotifier.View.UpdateState();

                RequestData[] data = this.PrepareRequestData(extendedRequest);

                if (data.Any())
                {
                    ModIndSettings currentSetting = zennoDor.GetMySettings(SettingsType.Settings, ElementType.Module, Guid.Empty)[0] as ModIndSettings;

                    // Fewer requests than batchSize go through the single-request overload;
                    // otherwise the data is split into batches. A requestAttempts of zero or less
                    // means 999 attempts.
                    isLoaded = data.Length < currentSetting.batchSize
                        ? DataRequest(data, setting.requestAttempts <= 0 ? 999 : setting.requestAttempts, extendedRequest)
                        : DataRequest(data, setting.requestAttempts <= 0 ? 999 : setting.requestAttempts, currentSetting.batchSize, currentSetting.parallelThreads, extendedRequest);

                    // Skipped after a stop, leaving item and loader state for the shutdown code
                    // after the loop.
                    if (!this.doneEvent.WaitOne(0))
                    {
                        StatusNotifier.Progress = 0;

                        PDeviceItem[] items = StatusNotifier.GetDeviceItems();
                        for (int i = 0; i < items.Length; ++i)
                        {
                            items[i].State = SrvDeviceItemState.Nothing;
                            StatusNotifier.UpdateItem(items[i]);
                        }

                        // A successful round repeats at once with the same extendedRequest flag,
                        // until a round fails or PrepareRequestData returns nothing.
                        if (isLoaded)
                        {
                            continue;
                        }

                        // The first failure of a normal round escalates, and the next round starts
                        // at once with extendedRequest true. Trace: normal round fails, so an
                        // extended round follows; if that fails too, both flags are cleared, the
                        // loader goes idle and the regular wait applies.
                        if (!extendedRequest)
                        {
                            isLoaded = extendedRequest = true;
                            continue;
                        }

                        // The extended round also failed, so the loader goes idle and loadEvent is
                        // cleared; only a new signal or the timeout starts the next round.
                        extendedRequest = false;
                        StatusNotifier.State = LoaderState.Nothing;
                        SetElements(null);
                        StatusNotifier.View.UpdateState();
                        UpdateProvider();
                        this.loadEvent.Reset();
                    }
                }
                else
                {
                    // Nothing to request: both flags are reset and the loader goes idle, as after
                    // a failed extended round.
                    isLoaded = false;
                    extendedRequest = false;
                    StatusNotifier.State = LoaderState.Nothing;
                    SetElements(null);
                    StatusNotifier.View.UpdateState();
                    UpdateProvider();
                    this.loadEvent.Reset();
                }
            }

            // Reached after every round that does not continue. The continue paths rely on the
            // zero-timeout WaitAny to notice a stop.
            if (this.doneEvent.WaitOne(0))
            {
                break;
            }
        }

        UpdateProvider();

        GlobalSettings.LogInfo($"Loader was stopped: {key}");
        Trace.WriteLine("Loader was stopped." + key, nameof(ThreadLoaderHandler));
        StatusNotifier.SetElements(messages.TextValue10, null);
        // Both events are reset so a later start begins with neither signalled.
        this.doneEvent.Reset();
        this.loadEvent.Reset();
        StatusNotifier.State = LoaderState.Nothing;
        StatusNotifier.View.UpdateState();
        this.loaderThread = null;

        // The callback is read once and then cleared, so it runs only for this stop.
        this.loaderAction?.Invoke(this);
        this.loaderAction = null;
    }

    /// <summary>Опрашивает данные пачками в нескольких потоках.</summary>
    /// <param name="requestData">Массив данных для опроса.</param>
    /// <param name="attemptCount">Количество попыток опроса при неудаче.</param>
    /// <param name="batchSize">Количество запросов в одной пачке.</param>
    /// <param name="parallelThreads">Количество потоков обработки запросов данных.</param>
    private bool DataRequest(RequestData[] requestData, int attemptCount, int batchSize, int parallelThreads, bool extendedRequest)
    {
        DateTime startTime = DateTime.Now;
        bool allSucceeded = false;
        // Ceiling division, e.g. 25 requests with batchSize 10 give 2 + 1 = 3 batches. The count
        // comes from the incoming array and is not recomputed when requestData is rebuilt per
        // loader; a batch whose start lies past the end gets an empty array from Skip and Take.
        int batchCount = requestData.Length / batchSize + (requestData.Length % batchSize != 0 ? 1 : 0);

        GlobalSettings.LogInfo("Waited Files: " + requestData.Length);

        // Seeds one status entry per device serial; GroupBy keeps the first request for each
        // serial, so duplicate serials don't make ToDictionary throw.
        StatusNotifier.AdvanceStateOnCurrentRequest(requestData
            .Select(e => new PDeviceItem(((IDPassPair)e).ID, (ServerDeviceItem)e.Tag, e.lastFileName, (int)e.lastFileLength))
            .GroupBy(e => e.Serial)
            .ToDictionary(e => e.Key, e => e.First()));

        // Shared by all parallel batches, so it is only changed through Interlocked.Add.
        long bytesTransferred = 0L;

        // Loaders are tried in order and the loop does not stop after a success; before each
        // loader runs its batches, requestData is rebuilt from PrepareRequestData.
        foreach (IDataLoader loader in this.loaders)
        {
            this.activeLoader = loader;
            requestData = this.PrepareRequestData(extendedRequest);

            foreach (RequestData request in requestData)
            {
                PDeviceItem item = StatusNotifier[((IDPassPair)request).ID];
                item.State = SrvDeviceItemState.Waiting;
                item.Recv = 0;
                StatusNotifier.UpdateItem(item);
            }

            if (this.doneEvent.WaitOne(0))
            {
                break;
            }

            // At most parallelThreads batches run at once, and each batch keeps its own attempt
            // counter.
            Parallel.For(
                0, batchCount,
                new ParallelOptions { MaxDegreeOfParallelism = parallelThreads },
                index =>
                {
                    // The batch index selects a slice, e.g. index 2 with batchSize 10 takes
                    // elements 20 to 29.
                    RequestData[] parallelRequestData = requestData.Skip(index * batchSize).Take(batchSize).ToArray();

                    Trace.WriteLine($"Iteration N{index}, Count {batchCount}", "BaseOnlineDeviceServerLoader.ThreadLoaderHandler");

                    int attempt = attemptCount;

                    StatusNotifier.SetElements(string.Format(messages.TextValue1, parallelRequestData.Length, this.activeLoader), messages.TextValue5);

                    while (attempt > 0 && !this.doneEvent.WaitOne(0))
                    {
                        try
                        {
                            GlobalSettings.LogDebug(string.Format("Iteration N{0} of {1}: {2}.", index, batchCount, nameof(DataRequest)));

                            // Stores the expected size per serial; any exception is swallowed so
                            // that one bad entry cannot abort the transfer attempt.
                            FileTotalInfoDelegate totalInfoHandler = expected =>
                            {
                                try
                                {
                                    foreach (KeyValuePair<int, int> pair in expected)
                                    {
                                        StatusNotifier[pair.Key].Expected = pair.Value;
                                    }
                                }
                                catch
                                {
                                }
                            };

                            // Each callback updates one device's percent and received count, e.g.
                            // 512 of 2048 gives 25. A finished file adds its total to the byte
                            // counter. The callback returns false once doneEvent is set, and true
                            // before that.
                            FileProgressDelegate progressHandler = (fileName, serial, received, total, tag) =>
                            {
                                PDeviceItem item = StatusNotifier[serial];
                                item.Percent = (int)((double)received / total * 100d);
                                item.Recv = received;
                                StatusNotifier.UpdateItem(item);

                                if (received == total)
                                {
                                    Interlocked.Add(ref bytesTransferred, total);
                                }

                                System.Threading.Thread.Sleep(0);

                                return !this.doneEvent.WaitOne(0);
                            };

                            // The other DataRequest overload consumes the GetDataAsync result for
                            // this batch, returns the counts and reports through isLoaded whether
                            // the batch loaded.
                            TransferCounts response = DataRequest(this.activeLoader.GetDataAsync(parallelRequestData, totalInfoHandler, progressHandler, extendedRequest),
                                                                  parallelRequestData, out bool isLoaded, extendedRequest);

                            // One successful batch on any loader is enough for the whole call to
                            // return true.
                            if (isLoaded)
                            {
                                allSucceeded = true;
                            }

                            StatusNotifier.View.Time = DateTime.Now.Subtract(startTime);

                            StatusNotifier.SetElements(response.SuccessCount > 0 ? string.Format(messages.TextValue2, response.SuccessCount) : messages.TextValue12, messages.TextValue6);

                            // Rebuilt after a finished batch; the break then ends this batch's
                            // retry loop.
                            requestData = this.PrepareRequestData(extendedRequest);

                            break;
                        }
                        catch (SocketException exception)
                        {
                            AppBootstrap.MainWindow.ShowPopup(this.activeLoader.ToString(), string.Format(messages.TextValue9, this.activeLoader) + Environment.NewLine + Environment.NewLine, PopupType.Error, null);

                            GlobalSettings.LogError($"SocketException{exception.Message}");
                            StatusNotifier.SetElements(string.Format(messages.TextValue9, this.activeLoader) + Environment.NewLine, null);

                            // The pause message appears only when another attempt remains.
                            if (attempt > 1)
                            {
                                StatusNotifier.SetElements(string.Format(messages.TextValue13, (int)this.serverAttemptDelay.TotalSeconds) + Environment.NewLine, null);
                            }

                            // Retries for this batch end on the last attempt, or when doneEvent is
                            // set during the 30-second wait; otherwise one attempt is used up and
                            // the batch runs again.
                            if (attempt == 1 ||
                                this.doneEvent.WaitOne(this.serverAttemptDelay))
                            {
                                break;
                            }

                            --attempt;
                        }
                        catch (Exception exception)
                        {
                            // Other errors use up one attempt and retry at once, without the
                            // server delay.
                            StatusNotifier.SetElements(string.Format(messages.TextValue3, this.activeLoader, exception.Message), null);
                            --attempt;
                        }
                    }
                });
        }

        // Divides the bytes of completed files by 1048576 to get megabytes, formatted with at most
        // one decimal, e.g. 1572864 bytes gives "1.5".
        double speed = bytesTransferred / 1048576d;
        string strSpeed = speed.ToString("0.#", CultureInfo.InvariantCulture) + " " + messages.TextValue15;
        GlobalSettings.LogInfo($"All file was transferred with internal speed {strSpeed}.");
        return allSucceeded;
    }

    /// <summary>Опрашивает данные одним запросом.</summary>
    /// <param name="requestData">Массив данных для опроса.</param>
    /// <param name="attemptCount">Количество попыток опроса при неудаче.</param>
    private bool DataRequest(RequestData[] requestData, int attemptCount, bool extendedRequest)
    {
        DateTime startTime = DateTime.Now;
        bool allSucceeded = false;

        GlobalSettings.LogInfo("Waited Files: " + requestData.Length);

        StatusNotifier.AdvanceStateOnCurrentRequest(requestData
            .Select(e => new PDeviceItem(((IDPassPair)e).ID, (ServerDeviceItem)e.Tag, e.lastFileName, (int)e.lastFileLength))
            .GroupBy(e => e.Serial)
            .ToDictionary(e => e.Key, e => e.First()));

        long totalBytes = 0L;

        foreach (IDataLoader loader in this.loaders)
        {
            // Here the stop check comes before each loader, and every loader starts with a fresh
            // attempt budget.
            if (this.doneEvent.WaitOne(0))
            {
                break;
            }

            int attempt = attemptCount;

            this.activeLoader = loader;
            // Rebuilt for each loader, so the request count in the status message refers to this
            // loader's data.
            requestData = this.PrepareRequestData(extendedRequest);

            foreach (RequestData request in requestData)
            {
                PDeviceItem item = StatusNotifier[((IDPassPair)request).ID];
                item.Recv = 0;
                item.State = SrvDeviceItemState.Waiting;
                StatusNotifier.UpdateItem(item);
            }

            StatusNotifier.SetElements(string.Format(messages.TextValue1, requestData.Length, this.activeLoader), messages.TextValue5);

            while (attempt > 0 && !this.doneEvent.WaitOne(0))
            {
                try
                {
                    FileTotalInfoDelegate onTotal = expected =>
                    {
                        try
                        {
                            foreach (KeyValuePair<int, int> pair in expected)
                            {
                                StatusNotifier[pair.Key].Expected = pair.Value;
                            }
                        }
                        catch
                        {
                        }
                    };

                    FileProgressDelegate onProgress = (fileName, serial, received, total, tag) =>
                    {
                        PDeviceItem item = StatusNotifier[serial];
                        item.Percent = (int)((double)received / total * 100d);
                        item.Recv = received;
                        StatusNotifier.UpdateItem(item);

                        if (received == total)
                        {
                            Interlocked.Add(ref totalBytes, total);
                        }

                        System.Threading.Thread.Sleep(0);

                        return !this.doneEvent.WaitOne(0);
                    };

                    // The whole array goes to the active loader in one GetDataAsync call.
                    TransferCounts response = DataRequest(this.activeLoader.GetDataAsync(requestData, onTotal, onProgress, extendedRequest),
                                                          requestData, out bool isLoaded, extendedRequest);

                    if (isLoaded)
                    {
                        allSucceeded = true;
                    }

                    StatusNotifier.View.Time = DateTime.Now.Subtract(startTime);

                    StatusNotifier.SetElements(response.SuccessCount > 0 ? string.Format(messages.TextValue2, response.SuccessCount) : messages.TextValue12, messages.TextValue6);

                    // Unlike the batched overload, this one also reports how many files were
                    // skipped.
                    if (response.SkippedCount > 0)
                    {
                        StatusNotifier.SetElements(string.Format(messages.TextValue7, response.SkippedCount), null);
                    }

                    requestData = this.PrepareRequestData(extendedRequest);

                    break;
                }
                catch (SocketException exception)
                {
                    AppBootstrap.MainWindow.ShowPopup(this.activeLoader.ToString(), string.Format(messages.TextValue9, this.activeLoader) + Environment.NewLine + Environment.NewLine, PopupType.Error, null);

                    StatusNotifier.SetElements(string.Format(messages.TextValue9, this.activeLoader) + Environment.NewLine, null);
                    GlobalSettings.LogError($"SocketException{exception.Message}");

                    if (attempt > 1)
                    {
                        StatusNotifier.SetElements(string.Format(messages.TextValue13, (int)this.serverAttemptDelay.TotalSeconds) + Environment.NewLine, null);
                    }

                    // Retries for this loader end on the last attempt, or when doneEvent is set
                    // during the 30-second wait; the loop then moves on to the next loader.
                    if (attempt == 1 ||
                        this.doneEvent.WaitOne(this.serverAttemptDelay))
                    {
                        break;
                    }

                    --attempt;
                }
                catch (Exception exception)
                {
                    // Non-socket errors use up one attempt with no delay before the retry.
                    StatusNotifier.SetElements(string.Format(messages.TextValue3, this.activeLoader, exception.Message), null);
                    --attempt;
                }
            }
        }

        // Same megabyte figure as the batched overload, built from bytes of completed files only.
        double speed = totalBytes / 1048576d;
        string strSpeed = speed.ToString("0.#", CultureInfo.InvariantCulture) + " " + messages.TextValue15;

        GlobalSettings.LogInfo($"All file was transferred with internal speed {strSpeed}.");

        return allSucceeded;
    }
    #endregion

    /// <summary>
    /// Counts returned by the other DataRequest overload. SuccessCount chooses between the success
    /// and nothing-loaded messages, and SkippedCount drives the skipped notice.
    /// </summary>
    private sealed class TransferCounts
    {
        internal int SuccessCount;
        internal int SkippedCount;
    }
}
