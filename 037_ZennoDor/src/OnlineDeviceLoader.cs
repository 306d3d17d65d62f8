/*
 * Runs a background device loader and picks which server devices it may work on. Start or
 * GetDataImmediately launch a background thread that runs the subclass's ThreadLoaderHandler. That
 * handler is expected to call GetServerDevices, which keeps group nodes that have a serial number
 * and data source settings, matches them against the configured serverItems, and keeps only
 * devices whose per-serial folder lock could be taken. The locks stay open in _skipLocks across
 * calls until StopForLoaderThreadWant closes them, and the status notifier is told when no device
 * is left.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using GarraTix;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.UI.Modules.OnlineDeviceProvider;

abstract class OnlineDeviceLoader
{
    /// <summary>
    /// File name of the lock created in each device's serial folder, opened with FileShare.None so
    /// that only one holder can have it open at a time.
    /// </summary>
    private const string SkipLockPostfix = ".lock";
    protected readonly string key;
    protected volatile Thread loaderThread;
    private string _location;
    protected const int StateIdle = 0;
    protected const int StateBusy = 1;
    protected readonly ManualResetEvent doneEvent, loadEvent;
    protected readonly ServerDeviceItem[] serverItems;
    private IServerItem _statusNotifier;
    protected readonly StringResources messages;
    protected readonly IZennoDor zennoDor;
    /// <summary>
    /// Open lock streams keyed by device serial; an entry means this loader already holds that
    /// folder's lock, so later checks skip the file system.
    /// </summary>
    private readonly Dictionary<Int32, Stream> _skipLocks;
    protected Action<IServerLoader> loaderAction;
    /// <summary>
    /// Element tree supplied through SetElements; while it is null, GetServerDevices asks zennoDor
    /// for the device tree on every call.
    /// </summary>
    private GroupOrElementInfo[] _elementNodes;

    public string Key
    {
        get { return key; }
    }

    public bool InProgress
    {
        get { return loaderThread != null; }
    }

    public string DataFolder
    {
        get { return _location; }
        set { _location = value; }
    }

    public IServerItem StatusNotifier
    {
        get { return _statusNotifier; }
        set { _statusNotifier = value; }
    }

    protected OnlineDeviceLoader(String key, IZennoDor zennoDor, IServerItem statusNotifier, StringResources messages, ServerDeviceItem[] serverDevices)
    {
        this.key = key;

        this.zennoDor = zennoDor;
        StatusNotifier = statusNotifier;
        serverItems = serverDevices;
        doneEvent = new ManualResetEvent(false);
        doneEvent.Reset();
        loadEvent = new ManualResetEvent(false);
        loadEvent.Reset();
        this.messages = messages;
        // Capacity matches the device count, because each serial holds at most one lock.
        _skipLocks = new Dictionary<Int32, Stream>(serverItems.Length);
    }

    protected abstract void ThreadLoaderHandler();

    /// <summary>
    /// Returns an empty string when the old-file filter is off; otherwise the cutoff time is
    /// dontDownloadOldFilesTime weeks back, e.g. 2 gives now minus 14 days, formatted by
    /// workUsingLocalTime.
    /// </summary>
    protected string GetDateString(ModIndSettings settings, bool workUsingLocalTime)
    {
        if (!settings.dontDownloadOldFiles)
            return string.Empty;

        var time = DateTime.Now;
        time = time.Subtract(TimeSpan.FromDays(7 * settings.dontDownloadOldFilesTime));
        return time.ToString(workUsingLocalTime ? "yyyy/MM/dd HH:mm:ss." : "uuuu/MM/dd HH:mm:ss.");
    }

    /// <summary>
    /// Sets loadEvent first so that an already running handler can react, yields, then creates a
    /// thread only if loaderThread is null.
    /// </summary>
    public void GetDataImmediately()
    {
        loadEvent.Set();

        Thread.Sleep(0);

        if (loaderThread == null)
        {
            loaderThread = new Thread(ThreadLoaderHandler);
            loaderThread.IsBackground = true;
            loaderThread.Start();
        }
    }

    /// <summary>
    /// Unlike GetDataImmediately, this always creates a new thread and does not set loadEvent.
    /// </summary>
    public void Start()
    {
        loaderThread = new Thread(ThreadLoaderHandler);
        loaderThread.IsBackground = true;
        loaderThread.Start();
        Thread.Sleep(0);
    }

    public void SetElements(GroupOrElementInfo[] value)
    {
        _elementNodes = value;
    }

    protected ServerDeviceItem[] GetServerDevices()
    {
        var elements = _elementNodes;
        if (elements == null)
            elements = zennoDor.GetElementNodes(ElementType.Device, default(Guid), true);

        // Only group nodes count; each one becomes a candidate device.
        var topNodes = from gn in elements where gn.Type == GroupNodeType.Group select gn;

        var elementData =
            from et in topNodes
            let serial = zennoDor.GetSerialNumber(et.GUID)
            select new GSFN_IntermediateItem(et, serial, zennoDor.GetMySettings(SettingsType.Group, ElementType.Device, et.GUID, InheritType.Higher), null);

        // Groups without a serial number or without a DataSourceSettings entry are dropped here.
        var datasLoadEnabled =
            from ag in elementData
            where ag.serial != null && ag.settingsSource != null
            select ag.ToServerDeviceItem();

        // Intersect yields the serverItems instances themselves, keeping those that
        // ServerDeviceItemEqualityComparer finds among the enabled groups.
        var existingElements = serverItems.Intersect(datasLoadEnabled, new ServerDeviceItemEqualityComparer(true)).ToList();

        if (existingElements.Any())
        {
            var workingSet = GetWorkingSet(((GarraTix.UI.IZennoDor)zennoDor).DevicesProvider.GetDataFolder(), existingElements);
            var workingSetArray = workingSet.ToArray();
            if (workingSetArray.Any())
            {
                return workingSetArray;
            }
            else
            {
                // Devices matched, but every lock attempt failed.
                _statusNotifier.SetState(messages.TextValue16, null);
            }
        }
        else
        {
            _statusNotifier.SetState(messages.TextValue17, null);
        }
        // Both failure paths return an empty array, not null.
        return new ServerDeviceItem[] { };
    }

    /// <summary>
    /// The query is lazy, so IsLocationFree runs and takes locks only when it is enumerated, here
    /// by ToArray in GetServerDevices.
    /// </summary>
    private IEnumerable<ServerDeviceItem> GetWorkingSet(string serverFolder, IEnumerable<ServerDeviceItem> serverDevices)
    {
        return
            (from d in serverDevices
             where IsLocationFree(serverFolder, d)
             select d);
    }

    /// <summary>
    /// Returns true when the lock is already held. Otherwise it creates the serial folder, opens
    /// the lock file exclusively and keeps the stream; any exception, such as another holder having
    /// the file open, gives false.
    /// </summary>
    private bool IsLocationFree(string serverFolder, ServerDeviceItem item)
    {
        if (_skipLocks.ContainsKey(item.Serial))
            return true;

        var serialDataFolder = Path.Combine(serverFolder, item.Serial.ToString(ResourceStrings.Decrypt("", 61464)));

        var fileName = Path.Combine(serialDataFolder, OnlineDeviceLoader.SkipLockPostfix);

        try
        {
            Directory.CreateDirectory(serialDataFolder);
            // The stream stays open in _skipLocks, so the exclusive share mode keeps the folder
            // claimed until StopForLoaderThreadWant.
            _skipLocks.Add(item.Serial, File.Open(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None));
            HideFile(fileName);
            return true;
        }
        catch (Exception)
        {
        }
        return false;
    }

    /// <summary>
    /// Best effort: errors are swallowed, and SetAttributes is skipped when the file is already
    /// hidden.
    /// </summary>
    private static void HideFile(string fileName)
    {
        try
        {
            var attributes = File.GetAttributes(fileName);
            if (attributes.HasFlag(FileAttributes.Hidden))
                return;

            File.SetAttributes(fileName, attributes
                                         | FileAttributes.Hidden
                             );
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Closes and forgets every held lock, so the next GetServerDevices call has to take them
    /// again.
    /// </summary>
    protected void StopForLoaderThreadWant()
    {
        foreach (var stream in _skipLocks)
        {
            stream.Value.Close();
        }
        _skipLocks.Clear();
    }
}
