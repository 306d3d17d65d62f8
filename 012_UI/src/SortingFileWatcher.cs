/*
 * Watches a device data directory tree and keeps each device's sorted output in step with its
 * unsorted files. File events are filtered to configured devices and compared with the stored
 * last-file info to choose a partial ("Last") or full resort. The choice is queued in
 * _pendingSorts, and a one-second single-shot timer, restarted by every event, runs the queued
 * sorts one device at a time under _sortLock. A new event sets _isCanceled, which ends a running
 * pass so that the pass reruns on the next timer tick. Setting Shell creates the serializer and
 * restarts watching, which rebuilds the configured device set and queues sorts for devices whose
 * stored snapshot no longer matches their files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using GarraTix;
using RennoNo.Module.Settings;
using RennoNo.UI.Module.Loading;
using RennoNo.Module.Sorting;
using BINParser;
using DevExpress.Utils.Extensions;
using ServerProtocol;
using ServerProtocol.Structure;
using Timer = System.Timers.Timer;

internal class SortingFileWatcher : IDisposable
{
    private const bool WatchSubdirectories = true;
    /// <summary>
    /// Quiet period in milliseconds after the last file event before queued sorts run; each new
    /// event restarts it.
    /// </summary>
    private const int FileChangeDelay = 1000;
    private const string SnapshotFileName = "sorted.xml";
    private const bool LogQueuedSorts = true;
    private const string NewerFileMessage = "lastInfo.Date < fileDate";
    private const string OlderFileMessage = "lastInfo.Date > fileDate";
    private const string NoLastInfoMessage = "lastInfo == null";
    private const string DataAddedMessage = "Data was added to the last file";
    private const string FileNotFoundMessage = "File not found";
    private const string FileRemovedMessage = "File was removed or renamed";
    private const string SnapshotOutdatedMessage = "Snapshot is null, old or empty";
    private const string QualificationErrorMessage = "Sort type qualification error";
    protected internal const string SnapshotNotUnsortedMessage = "Snapshot != unsorted";
    protected internal const string SortedNotUnsortedMessage = "Sorted != unsorted";

    /// <summary>
    /// Assigned through the Shell setter, which also creates _serializer; until then both fields
    /// are null.
    /// </summary>
    private IZennoDor _shell = null!;
    private readonly IFileProvider _fileProvider;
    private readonly ISortTypeController _sortTypeController;
    private readonly IDirectoryLocker _directoryLocker;
    private readonly IDataSortHandler _dataSortHandler;
    private readonly LastInfoStore _lastInfoStore;
    private readonly FileSystemWatcher _watcher;
    private readonly Timer _fileChangeTimer;
    private FileSerializer _serializer = null!;

    /// <summary>
    /// Set by each file event and by Dispose to stop a running sort pass, and reset when a pass
    /// starts; SortDevice and ProcessPendingSorts check it between steps.
    /// </summary>
    private readonly ManualResetEventSlim _isCanceled = new();
    /// <summary>
    /// Held for a whole sort pass so that two timer ticks never sort at the same time.
    /// </summary>
    private readonly object _sortLock = new();
    private readonly HashSet<int> _configuredElements = new();
    /// <summary>
    /// Per-device sort still to run. Requests are merged with bitwise OR, so a Full request is
    /// never downgraded by a later Last one.
    /// </summary>
    private readonly Dictionary<int, SortType> _pendingSorts = new();

    public IZennoDor Shell
    {
        get => _shell;

        set
        {
            // Ignores null and the same instance, so reassigning the current shell doesn't rescan
            // devices or requeue sorts.
            if(value is null || _shell == value)
                return;

            _shell = value;

            // Created before RestartWatching because LoadSnapshot returns null without a
            // serializer, and a null snapshot forces a full sort for every device.
            _serializer = new FileSerializer(_shell);

            RestartWatching();
        }
    }

    private bool HasCorrectlyConfiguredElements
    {
        get
        {
            lock(_configuredElements)
            {
                return _configuredElements.Any();
            }
        }
    }

    public SortingFileWatcher
    (
        IFileProvider fileProvider,
        ISortTypeController sortTypeController,
        IDirectoryLocker directoryLocker,
        IDataSortHandler dataSortHandler,
        LastInfoStore lastInfoStore
    )
    {
        if(fileProvider is null) throw new ArgumentNullException(ResourceStrings.GetString(35554));
        if(sortTypeController is null) throw new ArgumentNullException(ResourceStrings.GetString(35581));
        if(directoryLocker is null) throw new ArgumentNullException(ResourceStrings.GetString(35522));
        if(dataSortHandler is null) throw new ArgumentNullException(ResourceStrings.GetString(35538));
        if(lastInfoStore is null) throw new ArgumentNullException(ResourceStrings.GetString(35490));

        _fileProvider = fileProvider;
        _sortTypeController = sortTypeController;
        _directoryLocker = directoryLocker;
        _dataSortHandler = dataSortHandler;
        _lastInfoStore = lastInfoStore;

        // Created with events off; RestartWatching enables them only once the configured device
        // set is known. The notify filter limits Changed events to size changes.
        _watcher = new FileSystemWatcher
        {
            EnableRaisingEvents = false,
            Path = _fileProvider.DataPath,
            IncludeSubdirectories = WatchSubdirectories,
            NotifyFilter = NotifyFilters.FileName | NotifyFilters.Size
        };
        _watcher.Created += OnFileChanged;
        _watcher.Changed += OnFileChanged;
        _watcher.Deleted += OnFileChanged;
        _watcher.Renamed += OnFileChanged;

        // AutoReset is false, so each Start gives exactly one Elapsed call, and that call runs on
        // a thread-pool thread.
        _fileChangeTimer = new Timer
        {
            Interval = FileChangeDelay,
            Enabled = false,
            AutoReset = false
        };
        _fileChangeTimer.Elapsed += OnFileChangeTimerElapsed;
    }

    public void RestartWatching()
    {
        // Events stay off while the device set is rebuilt, and stay off if the provider is
        // unavailable or the data directory is missing.
        _watcher.EnableRaisingEvents = false;

        if(!_fileProvider.IsAvailable)
            return;

        var dataPath = _fileProvider.DataPath;

        if(!Directory.Exists(dataPath))
        {
            _shell.Logger.LogError(ResourceStrings.GetString(35505) + dataPath);

            return;
        }

        _watcher.Path = dataPath;

        ReloadConfiguredElements();

        // With no sort-enabled device, events remain off and nothing is queued from file activity.
        _watcher.EnableRaisingEvents = HasCorrectlyConfiguredElements;

        // Starts the timer only when some device needs a sort at startup.
        if(QueueOutdatedSnapshots())
            RestartFileChangeTimer();
    }

    private void RestartFileChangeTimer()
    {
        Log2.Debug(ResourceStrings.GetString(35484));

        // Stopping before Start restarts the full interval, so a burst of events leads to a single
        // run one second after the last event.
        _fileChangeTimer.Stop();
        _fileChangeTimer.Start();
    }

    /// <summary>
    /// Returns true when at least one device was queued. It takes the _pendingSorts lock inside the
    /// _configuredElements lock, and no method in this class takes them in the reverse order.
    /// </summary>
    private bool QueueOutdatedSnapshots()
    {
        var queued = false;

        lock(_configuredElements)
        {
            foreach(var deviceId in _configuredElements)
            {
                FileStatesSnapshot? snapshot;

                try
                {
                    snapshot = LoadSnapshot(deviceId);
                }
                catch(IOException ex)
                {
                    Shell.Logger.LogWarn(ResourceStrings.GetString(36221), ex, ex.Message);

                    continue;
                }

                string? reason = null;
                SortType sortType;

                // A missing, outdated or empty snapshot gives no usable baseline, so the whole
                // device is resorted.
                if(snapshot is null || !snapshot.IsVersionActual || !snapshot.FileStates.Any())
                {
                    reason = ResourceStrings.GetString(36158);
                    sortType = SortType.Full;
                }
                else
                {
                    var fileStates = snapshot.FileStates.OrderBy(state => state.Name).ToList();

                    // Checks that the snapshot's names and sizes still match the current unsorted
                    // files.
                    sortType = CompareWithFiles(fileStates, deviceId, true);

                    if(sortType == SortType.Full)
                        reason = ResourceStrings.GetString(36127);

                    Log2.Debug(ResourceStrings.GetString(36322) + $"{ResourceStrings.GetString(36264)}{deviceId}{ResourceStrings.GetString(36270)}" + ResourceStrings.GetString(36268) + sortType);

                    // The unsorted files match, so the sorted output is checked as well. For
                    // example, a snapshot totalling 5,000 bytes against sorted files totalling
                    // 4,800 bytes forces a full sort.
                    if(sortType == SortType.None)
                    {
                        var snapshotSize = fileStates.Sum(state => state.Size);
                        var sortedSize = GetFileNames(deviceId, _fileProvider.GetDirectoryPath(deviceId, false), true).Sum(file => new FileInfo(file).Length);

                        if(snapshotSize != sortedSize)
                        {
                            reason = ResourceStrings.GetString(36256);
                            sortType = SortType.Full;
                        }
                    }
                }

                if(sortType != SortType.None)
                {
                    QueueSort(deviceId, sortType, reason);
                    queued = true;
                }
            }
        }

        return queued;
    }

    /// <summary>
    /// Returns Full on any difference in count, name (case-insensitive) or size. It pairs the
    /// entries by index after sorting both lists, and it never returns Last. The third argument
    /// picks the unsorted directory and turns off cache-only listing.
    /// </summary>
    private SortType CompareWithFiles
    (
        List<FileState> fileStates,
        int deviceId,
        bool unsorted
    )
    {
        var files = GetFileNames(deviceId, _fileProvider.GetDirectoryPath(deviceId, unsorted), !unsorted)
            .OrderBy(file => file)
            .ToList();

        if(fileStates.Count != files.Count)
            return SortType.Full;

        for(var i = 0; i < fileStates.Count; i++)
        {
            var state = fileStates[i];
            var file = files[i];

            if(!state.Name.Equals(Path.GetFileName(file), StringComparison.OrdinalIgnoreCase) || state.Size != new FileInfo(file).Length)
                return SortType.Full;
        }

        return SortType.None;
    }

    private FileStatesSnapshot? LoadSnapshot(int deviceId)
    {
        if(_serializer is null)
            return null;

        // The snapshot lives in the device's unsorted directory, where SortDevice writes it.
        var path = Path.Combine(_fileProvider.GetDirectoryPath(deviceId, true), ResourceStrings.GetString(36277));

        return _serializer.Deserialize<FileStatesSnapshot>(path, true);
    }

    private void OnFileChangeTimerElapsed(object? sender, ElapsedEventArgs e)
    {
        Log2.Debug(ResourceStrings.GetString(36226));

        ProcessPendingSorts();
    }

    private void ReloadConfiguredElements()
    {
        Log2.Debug(ResourceStrings.GetString(35950));

        // Without a shell there are no devices to query, so the set is emptied and the watcher
        // later stays off.
        if(Shell is null)
        {
            lock(_configuredElements)
                _configuredElements.Clear();

            return;
        }

        // GetIdFromGuid yields null for elements without a serial number. IsSortingEnabled rejects
        // those nulls, so it has to run before Item1 is read.
        var devicePelrimex = Shell.GetElementNodes(ElementType.Device, default, true)?
            .Where(node => node.Type == GroupNodeType.Element)
            .Select(GetIdFromGuid)
            .Where(IsSortingEnabled)
            .Select(device => device.Item1) ?? new int[0];

        lock(_configuredElements)
        {
            _configuredElements.Clear();

            foreach(var deviceId in devicePelrimex)
            {
                // A device listed twice is handled once.
                if(_configuredElements.Contains(deviceId))
                    continue;

                _configuredElements.Add(deviceId);

                // Seeds the last-file info from the newest existing file. OnFileChanged queues
                // nothing for a device when TryGetLastInfo fails.
                if(_lastInfoStore.HasLastInfo(deviceId))
                    continue;

                var lastFile = GetNewLastInfo(deviceId);

                if(lastFile is not null)
                    _lastInfoStore.UpdateLastInfo(deviceId, new LastInfo(lastFile.Date, lastFile.SizeOnClient));
            }
        }
    }

    private void OnFileChanged
    (
        object sender,
        FileSystemEventArgs e
    )
    {
        if(e.FullPath is null)
            return;

        // Path relative to the watched root. Only paths of exactly three parts are accepted: a
        // device folder, a fixed subfolder and a file.
        var relativePath = e.FullPath.Substring(_watcher.Path.Length + 1);
        var parts = relativePath.Split(new[] { Path.DirectorySeparatorChar }, StringSplitOptions.None);

        if(parts.Length != 3)
            return;

        if(!parts[1].Equals(ResourceStrings.GetString(35904)))
            return;

        // Files whose extension isn't a sorting type are ignored.
        var extension = Path.GetExtension(relativePath).TrimStart('.');

        if(!_sortTypeController.ShouldBeSorted(extension))
            return;

        var fileName = Path.GetFileNameWithoutExtension(relativePath);
        // File names have the form <id>-<date>. For a name such as 123-xyz, the text before the
        // first '-' must parse as the device id, and the rest as the date.
        var separatorIndex = fileName.IndexOf('-');

        if(separatorIndex < 0)
            return;

        if(!int.TryParse(fileName.Substring(0, separatorIndex), out var deviceId))
            return;

        // The formatted id must equal the device folder name, so a file placed in another device's
        // folder is ignored.
        if(!deviceId.ToString(ResourceStrings.GetString(35935)).Equals(parts[0]))
            return;

        if(!IsConfigured(deviceId))
            return;

        // Full is the default for every case not shown to be an append or a no-op.
        var sortType = SortType.Full;
        string? reason = null;

        try
        {
            var fileDate = DateTime.ParseExact(fileName.Substring(separatorIndex + 1), ResourceStrings.GetString(35932), null);

            if(_lastInfoStore.TryGetLastInfo(deviceId, out var lastInfo))
            {
                if(lastInfo is null)
                {
                    // An entry that exists but is null leaves the default full sort.
                    reason = ResourceStrings.GetString(36048);
                }
                else if(lastInfo.Date < fileDate)
                {
                    reason = ResourceStrings.GetString(35925);
                    sortType = SortType.Last;
                }
                else if(lastInfo.Date > fileDate)
                {
                    reason = ResourceStrings.GetString(35900);
                }
                else if((e.ChangeType & (WatcherChangeTypes.Created | WatcherChangeTypes.Changed)) != 0)
                {
                    try
                    {
                        var fileLength = new FileInfo(e.FullPath).Length;

                        if(lastInfo.Size < fileLength)
                        {
                            reason = ResourceStrings.GetString(35867);
                            sortType = SortType.Last;
                        }
                        else if(lastInfo.Size == fileLength && e.ChangeType == WatcherChangeTypes.Changed)
                        {
                            sortType = SortType.None;
                        }
                    }
                    catch(FileNotFoundException)
                    {
                        reason = ResourceStrings.GetString(36091);
                    }
                }
                else
                {
                    reason = ResourceStrings.GetString(36084);
                }
            }
            else
            {
                // No last-file info for this device, so the event queues nothing.
                sortType = SortType.None;
            }
        }
        catch(Exception ex)
        {
            // Any failure, such as a name whose date part doesn't parse, falls back to a full
            // sort.
            sortType = SortType.Full;
            reason = ResourceStrings.GetString(36007);

            Shell?.Logger.LogError(ResourceStrings.GetString(35969), ex, deviceId);
        }

        // Set on every accepted event, even when no sort is queued, so a running pass stops and
        // the pending work reruns one timer interval later.
        _isCanceled.Set();

        QueueSort(deviceId, sortType, reason);

        Log2.Debug(ResourceStrings.GetString(36733) + string.Format(ResourceStrings.GetString(36675), e.ChangeType, e.FullPath));

        RestartFileChangeTimer();
    }

    private void QueueSort
    (
        int deviceId,
        SortType sortType,
        string? reason
    )
    {
        // None never enters the queue, so a device is only in the queue once something was
        // requested for it.
        if(sortType == SortType.None)
            return;

        Log2.Debug(LogQueuedSorts, ResourceStrings.GetString(36697) + $"{ResourceStrings.GetString(36644)}{deviceId}{ResourceStrings.GetString(36666)}{sortType}{ResourceStrings.GetString(36671)}");

        if(!string.IsNullOrWhiteSpace(reason))
            Shell?.Logger.LogInfo(ResourceStrings.GetString(36669), deviceId, sortType == SortType.Last ? ResourceStrings.GetString(36847) : ResourceStrings.GetString(36628), reason);

        lock(_pendingSorts)
        {
            if(!_pendingSorts.ContainsKey(deviceId))
            {
                _pendingSorts.Add(deviceId, sortType);

                return;
            }

            // Since Full is 3 and Last is 1, Last | Full gives Full, while Last | Last stays Last.
            _pendingSorts[deviceId] = _pendingSorts[deviceId] | sortType;
        }
    }

    private void ClearPendingSort(int deviceId)
    {
        lock(_pendingSorts)
        {
            // The entry is kept and set to None rather than removed; GetPendingSort treats both
            // the same way.
            if(_pendingSorts.ContainsKey(deviceId))
                _pendingSorts[deviceId] = SortType.None;
        }
    }

    private SortType GetPendingSort(int deviceId)
    {
        lock(_pendingSorts)
        {
            // A missing key leaves the default value, which is None.
            _pendingSorts.TryGetValue(deviceId, out var sortType);

            return sortType;
        }
    }

    private bool IsConfigured(int deviceId)
    {
        lock(_configuredElements)
        {
            return _configuredElements.Contains(deviceId);
        }
    }

    private void ProcessPendingSorts()
    {
        Log2.Debug(ResourceStrings.GetString(36834));

        // If another pass holds the lock, this waits up to five minutes. The event that restarted
        // the timer also set _isCanceled, so the running pass normally stops and releases the lock
        // first.
        if(!Monitor.TryEnter(_sortLock, TimeSpan.FromMinutes(5)))
            return;

        try
        {
            Log2.Debug(ResourceStrings.GetString(36825));

            Shell.Logger.LogInfo(ResourceStrings.GetString(36786));

            // Cleared only after taking the lock, so a cancel aimed at the earlier pass doesn't
            // stop this one. Sorts requested just before this point are still pending and run in
            // this pass.
            _isCanceled.Reset();

            int[] devicePelrimex;

            // Copied so the set's lock isn't held while devices are sorted.
            lock(_configuredElements)
                devicePelrimex = _configuredElements.ToArray();

            foreach(var deviceId in devicePelrimex)
            {
                var sortType = GetPendingSort(deviceId);

                if(sortType == SortType.None)
                    continue;

                SortDevice(deviceId, sortType);

                // Checked before clearing, so a device whose sort was interrupted, or that got a
                // new request during its sort, keeps its pending entry.
                if(_isCanceled.IsSet)
                    throw new OperationCanceledException();

                // Reached whenever SortDevice returns: after sorting, after a logged error, or
                // without a lock handle.
                ClearPendingSort(deviceId);
            }

            Shell?.Logger.LogInfo(ResourceStrings.GetString(36741));
        }
        catch(OperationCanceledException)
        {
            Shell?.Logger.LogWarn(ResourceStrings.GetString(36451));
        }
        finally
        {
            Monitor.Exit(_sortLock);
        }
    }

    private void SortDevice
    (
        int deviceId,
        SortType sortType
    )
    {
        Log2.Debug(string.Format(ResourceStrings.GetString(36468), deviceId, sortType));

        if(sortType == SortType.None)
            return;

        object? handle = null;
        FileStream? fileStream = null;

        try
        {
            // Holds the device directory for the whole sort and is released in finally.
            handle = _directoryLocker.LockDeviceDirectory
            (
                deviceId,
                RequestFileType.Unknown,
                TimeSpan.FromMilliseconds(100),
                TimeSpan.FromMinutes(30),
                _isCanceled
            );

            // No handle means the directory couldn't be locked; the method returns without
            // sorting.
            if(handle is null)
                return;

            var unsortedDirectory = _fileProvider.GetDirectoryPath(deviceId, true);
            var snapshotPath = Path.Combine(unsortedDirectory, ResourceStrings.GetString(36436));

            Directory.CreateDirectory(unsortedDirectory);

            // The snapshot file is opened before sorting and only rewritten once the sort has
            // succeeded.
            fileStream = File.Open
            (
                snapshotPath,
                FileMode.OpenOrCreate,
                FileAccess.Write
            );

            if(_isCanceled.IsSet)
                throw new OperationCanceledException();

            if(sortType == SortType.Last)
                InitiateLastSortForSingleDevice(deviceId);
            else
                StartAllSortsForSingleDevice(deviceId);

            // Records the newest file of any sorting type, so later events compare against the
            // state just sorted; with no files the entry is removed.
            var lastFileInfo = GetNewLastInfo(deviceId);

            if(lastFileInfo is not null)
                _lastInfoStore.UpdateLastInfo(deviceId, new LastInfo(lastFileInfo.Date, lastFileInfo.SizeOnClient));
            else
                _lastInfoStore.RemoveLastInfo(deviceId);

            // The snapshot lists the unsorted files by name and size as they stand after the sort.
            // QueueOutdatedSnapshots compares against it on the next restart.
            var snapshot = new FileStatesSnapshot
            {
                FileStates = GetFileNames(deviceId, unsortedDirectory, false)
                    .OrderBy(file => file)
                    .Select(file => new FileState(Path.GetFileName(file), (int)new FileInfo(file).Length))
                    .ToList()
            };

            // Truncates first, so a shorter snapshot leaves no bytes from an older and longer one.
            fileStream.SetLength(0);
            _serializer.Serialize(fileStream, snapshot, true);

            Shell?.Logger.LogInfo(ResourceStrings.GetString(36385), deviceId);
        }
        catch(OperationCanceledException)
        {
            Shell?.Logger.LogWarn(ResourceStrings.GetString(36352), deviceId);

            // Rethrown so that ProcessPendingSorts ends the whole pass.
            throw;
        }
        catch(Exception ex)
        {
            Shell?.Logger.LogError(string.Format(ResourceStrings.GetString(36578), deviceId, ex.Message), ex);

            // Other failures are logged and swallowed, so the pass moves on to the next device.
            return;
        }
        finally
        {
            if(fileStream != null) fileStream.Close();
            if(handle != null) _directoryLocker.UnlockDeviceDirectory(handle);
        }
    }

    private void StartAllSortsForSingleDevice(int deviceId)
    {
        Shell?.Logger.LogInfo(ResourceStrings.GetString(36547), deviceId, ResourceStrings.GetString(36516));

        if(_isCanceled.IsSet)
            throw new OperationCanceledException();

        var sortedDirectory = _fileProvider.GetDirectoryPath(deviceId, false);
        var sortedPath = Path.Combine(sortedDirectory, ResourceStrings.GetString(36543));

        // The sorted output is deleted before it is rebuilt from scratch.
        GetFileNames(deviceId, sortedDirectory, true).ForEach(File.Delete);

        var last = _fileProvider.GetLastFileInfo(deviceId, RequestFileType.Unknown)?.Name;

        // When the provider reports no last file, the sorted directory is left empty.
        if(last is not null)
            _dataSortHandler.ResortBinariesAll(deviceId, sortedDirectory, sortedPath, last);
    }

    /// <summary>
    /// Sorts only the bytes added since the last sort. The added amount is the difference between
    /// the total unsorted size and the total sorted size.
    /// </summary>
    private void InitiateLastSortForSingleDevice(int deviceId)
    {
        Shell?.Logger.LogInfo(ResourceStrings.GetString(36534), deviceId, ResourceStrings.GetString(33135));

        var sortedDirectory = _fileProvider.GetDirectoryPath(deviceId, false);
        var unsortedDirectory = _fileProvider.GetDirectoryPath(deviceId, true);

        var sortedSize = GetFilesSize(deviceId, sortedDirectory, true);
        var unsortedSize = GetFilesSize(deviceId, unsortedDirectory, false);

        // Equal totals mean nothing was added since the last sort.
        if(sortedSize == unsortedSize)
        {
            Shell?.Logger.LogInfo(ResourceStrings.GetString(33122), deviceId);

            return;
        }

        // More sorted data than unsorted data can't come from appends alone, so the device is
        // rebuilt in full.
        if(sortedSize > unsortedSize)
        {
            StartAllSortsForSingleDevice(deviceId);

            return;
        }

        // For example, sorted files totalling 10,000 bytes and unsorted files totalling 10,600
        // bytes give 600 new bytes, read from the end of the unsorted data.
        var bytesCount = (int)(unsortedSize - sortedSize);

        var data = _readFileBack(deviceId, bytesCount);

        _dataSortHandler.ResortBinaries(deviceId, sortedDirectory, ResourceStrings.GetString(33107), data, null);
    }

    private byte[] _readFileBack(int deviceId, int bytesCount)
    {
        var path = Path.Combine(_fileProvider.GetDirectoryPath(deviceId, false), ResourceStrings.GetString(33109));

        // Files are walked in descending name order, taking bytes from the end of each until
        // bytesCount bytes are collected.
        var unsortedEnum = GetFileNames(deviceId, path, false)
            .OrderByDescending(Path.GetFileName);

        // The capacity is the byte target: Capacity minus Length is what each file still has to
        // supply. For example, with 600 bytes needed and a 400-byte first file, all 400 bytes are
        // taken and then the last 200 bytes of the next file.
        var bs = new MemoryStream(bytesCount);
        var chunks = new List<byte[]>();

        foreach(var fileStr in unsortedEnum)
        {
            // Each chunk is the end of an earlier file, so chunks are put in front of the newer
            // ones to keep the assembled bytes in file order.
            var newBytes = _readFileBack(fileStr, (int)(bs.Capacity - bs.Length));

            bs.Write(newBytes, 0, newBytes.Length);
            chunks.Insert(0, newBytes);

            if(bs.Length == bs.Capacity)
                break;
        }

        // Each chunk is inserted at the front, so the result keeps the bytes in file order.
        return chunks.SelectMany(chunk => chunk).ToArray();
    }

    /// <summary>Read given amount of bytes from end of file.</summary>
    private static byte[] _readFileBack(string filePath, int bytesCount)
    {
        using var bs = File.OpenRead(filePath);

        // A file shorter than bytesCount is read whole.
        if(bs.Length > bytesCount)
            bs.Position = bs.Length - bytesCount;

        var offset = 0;
        var bytesToRead = (int)(bs.Length - bs.Position);
        var buffer = new byte[bytesToRead];

        // Read may return fewer bytes than asked for, so the loop continues until the buffer is
        // full.
        while(bytesToRead > 0)
        {
            var readed = bs.Read(buffer, offset, bytesToRead);
            offset += readed;
            bytesToRead -= readed;
        }

        return buffer;
    }

    private long GetFilesSize
    (
        int deviceId,
        string path,
        bool cacheOnly
    )
    {
        return GetFileNames(deviceId, path, cacheOnly).Sum(file => new FileInfo(file).Length);
    }

    private IEnumerable<string> GetFileNames
    (
        int deviceId,
        string path,
        bool cacheOnly
    )
    {
        // Only files of the controller's sorting types are listed. cacheOnly is true when the
        // sorted directory is listed.
        return _fileProvider.GetFileNames(deviceId, path, cacheOnly, _sortTypeController.SortingFileTypes);
    }

    private BinaryFile? GetNewLastInfo(int deviceId)
    {
        // Takes the provider's last file for each sorting type and returns the one with the latest
        // date, or null when no type has a file.
        return (from fileType in _sortTypeController.SortingFileTypes select _fileProvider.GetLastFileInfo(deviceId, fileType.ToRequestFileType()))
            .Where(t => t is not null)
            .OrderByDescending(t => t!.Date)
            .FirstOrDefault();
    }

    public void Dispose()
    {
        _fileChangeTimer.Enabled = false;
        // Signals a running pass to stop at its next check before the watcher and the timer are
        // disposed.
        _isCanceled.Set();

        _watcher.EnableRaisingEvents = false;
        _watcher?.Dispose();
        _fileChangeTimer?.Dispose();
    }

    private Tuple<int, Guid> GetIdFromGuid(GroupOrElementInfo element)
    {
        var id = Shell.GetSerialNumber(element.GUID);

        // Returns null rather than a tuple; IsSortingEnabled filters these out.
        if(!id.HasValue)
            return null!;

        return new Tuple<int, Guid>(id.Value, element.GUID);
    }

    private bool IsSortingEnabled(Tuple<int, Guid> device)
    {
        // Reads the device's data-sort settings with inherited values included.
        return device is not null
            && SettingsArrayExtensions.FirstOrDefaultSetting<DataSortSettings>(Shell.GetMySettings(SettingsType.DataSort, ElementType.Device, device.Item2, InheritType.Inherit)).SortData;
    }

    [Flags]
    private enum SortType
    {
        None = 0,
        Last = 1,
        /// <summary>
        /// Full includes the Last bit, so OR-merging any request with Full yields Full.
        /// </summary>
        Full = 3
    }
}
