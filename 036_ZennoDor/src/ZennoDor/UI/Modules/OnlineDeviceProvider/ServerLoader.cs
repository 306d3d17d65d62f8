/*
 * Selects which configured devices a background loader may work on and holds an exclusive lock
 * file for each one. Element nodes come either from a list given earlier through SetElements or
 * from the shell. They are turned into GSFN_IntermediateItem values and kept only if they have a
 * serial number and data-source settings. The rest are converted to ServerDeviceItem and
 * intersected with the devices the loader was built for. Each remaining device must then open a
 * .lock file in its own data folder with no sharing, and those streams stay open until
 * CloseStreams. Start or GetDataImmediately runs the subclass's ThreadLoaderHandler on a
 * background thread, and Stop sets ShutdownEvent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.UI.Modules.OnlineDeviceProvider;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// Collects one device node's identity, its parent's name and the first settings object of each
    /// kind. LoadDevices uses it to filter on serial and data source before converting it to a
    /// ServerDeviceItem.
    /// </summary>
    public sealed class GSFN_IntermediateItem
    {
        // ----------------------------------------------
        public readonly Guid                id;
        // ----------------------------------------------
        public readonly int?                serial;
        public readonly string              name;
        // ----------------------------------------------
        public readonly string              group;
        public readonly DataSortSettings    settingsSort;
        public readonly DataSourceSettings  settingsSource;
        public readonly DevIndSettings      settingsDevice;
        // ----------------------------------------------
        public readonly GroupOrElementInfo[]    childrens;
        // ----------------------------------------------
        public GSFN_IntermediateItem(GroupOrElementInfo from,
            int? serial,
            IAutoGRAPHSettings[] _grpDevIndSettings,
            IAutoGRAPHSettings[] devIndSettings,
            GroupOrElementInfo[] childrens = null)
        {
            id = from.GUID;
            // ----------------------------------------------
            name    = from.Name;
            // A node without a parent gets an empty group name rather than null.
            group   = from.Parent is null ? "" : from.Parent.Name;
            // ----------------------------------------------
            IAutoGRAPHSettings[] gs = _grpDevIndSettings;
            // ----------------------------------------------
            this.serial = serial;
            // ----------------------------------------------
            if (gs is not null)
                settingsSort = gs.OfType<DataSortSettings>().FirstOrDefault();
            // ----------------------------------------------
            if (gs is not null)
                settingsSource = gs.OfType<DataSourceSettings>().FirstOrDefault();
            // ----------------------------------------------
            if (devIndSettings is not null)
                settingsDevice = devIndSettings.OfType<DevIndSettings>().FirstOrDefault();
            // ----------------------------------------------
            this.childrens = childrens;
        }

        /// <summary>
        /// Missing values fall back to defaults: a null serial becomes 0, and absent device
        /// settings give an empty password. The sort flag is read from settingsSort.sortData only
        /// when data-source settings exist, and is false otherwise.
        /// </summary>
        public ServerDeviceItem ToServerDeviceItem()
        {
            return new ServerDeviceItem(id,
                serial ?? 0, name, group,
                settingsDevice?.password ?? "",
                settingsSource is not null && settingsSort.sortData);
        }
    }
}

/// <summary>
/// Abstract base whose subclass supplies the worker loop in ThreadLoaderHandler. This class owns
/// the worker thread, the two signalling events and the per-device lock streams.
/// </summary>
internal abstract class ServerLoader
{
    private const string LockFileName = ".lock";

    protected readonly string LoaderKey;

    protected volatile Thread WorkerThread;

    private string label2;

    protected const int StatusIdle = 0;

    protected const int StatusBusy = 1;

    /// <summary>
    /// Set by Stop. It starts unsignaled and nothing in this class resets it, so once set it stays
    /// signaled.
    /// </summary>
    protected readonly ManualResetEvent ShutdownEvent;

    /// <summary>
    /// Set by GetDataImmediately to request a data pass. As a manual-reset event it stays set until
    /// something resets it.
    /// </summary>
    protected readonly ManualResetEvent DataRequestEvent;

    /// <summary>
    /// Devices this loader was created for. LoadDevices only returns members of this set.
    /// </summary>
    protected readonly ServerDeviceItem[] ServerDevices;
    private IDeviceLoader context;

    // ----------------------------------------------
    protected readonly DeviceFieldSet               Messages;
    protected readonly GarraTix.IZennoDor Shell;
    // ----------------------------------------------
    private readonly Dictionary<int, Stream>        lockStreams;
    // ----------------------------------------------
    protected Action<GarraTix.IServerLoader>    StopCallback;
    // ----------------------------------------------
    private GroupOrElementInfo[] elementNodes;
    // ----------------------------------------------
    protected abstract void ThreadLoaderHandler();
    // ----------------------------------------------
    public string               Key         => LoaderKey;
    // ----------------------------------------------
    public bool                 InProgress  => WorkerThread is not null;
    // ----------------------------------------------
    public string Label2
    {
        get
        {
            // ----------------------------------------------
            return label2;
        }
        set
        {
            // ----------------------------------------------
            label2 = value;
        }
    }
    // ----------------------------------------------
    public IDeviceLoader Context
    {
        get
        {
            // ----------------------------------------------
            return context;
        }
        set
        {
            // ----------------------------------------------
            context = value;
        }
    }
    // ----------------------------------------------
    protected ServerLoader(string key,
        GarraTix.IZennoDor shell,
        IDeviceLoader loader,
        DeviceFieldSet messages,
        ServerDeviceItem[] devices)
    {
        // ServerDevices must not be null, because its length sizes the lock dictionary. Both
        // events start unsignaled.
        this.LoaderKey = key;
        // ----------------------------------------------
        this.DataRequestEvent = new ManualResetEvent(false);
        this.ShutdownEvent = new ManualResetEvent(false);
        // ----------------------------------------------
        this.Messages = messages;
        this.Shell = shell;
        // ----------------------------------------------
        this.context = loader;
        // ----------------------------------------------
        this.ServerDevices = devices;
        // ----------------------------------------------
        this.lockStreams = new Dictionary<int, Stream>(this.ServerDevices.Length);
    }

    /// <summary>
    /// Returns an empty string when old-file skipping is off. Otherwise it returns the cutoff date,
    /// with dashes when forLongPath is true and dots when it is false.
    /// </summary>
    protected string GetCutoffDate(ModIndSettings modIndSettings,
        bool forLongPath)
    {
        if (!modIndSettings.dontDownloadOldFiles)
            return "";

        // Uses local time. dontDownloadOldFilesTime counts weeks, so a value of 2 moves the date
        // back 14 days.
        var date = DateTime.Now;
        // ----------------------------------------------
        date = date.Subtract(TimeSpan
            .FromDays(7 * modIndSettings.dontDownloadOldFilesTime));
        // ----------------------------------------------
        return date.ToString(forLongPath ? "yyyy-MM-dd" : "yyyy.MM.dd");
        // ----------------------------------------------
    }
    // ----------------------------------------------
    public void GetDataImmediately()
    {
        // ----------------------------------------------
        DataRequestEvent.Set();
        // ----------------------------------------------
        Thread.Sleep(0);
        // ----------------------------------------------
        if (WorkerThread is null)
        {
            // A worker is created only when none is referenced. If one already exists, the request
            // is left to it through the event set above.
            WorkerThread = new Thread(ThreadLoaderHandler)
            {
                IsBackground = true
            };
            // ----------------------------------------------
            WorkerThread.Start();
        }
    }

    /// <summary>
    /// Creates a new worker every time without checking WorkerThread, so call it only when no
    /// worker exists.
    /// </summary>
    public void Start()
    {
        // ----------------------------------------------
        WorkerThread = new Thread(ThreadLoaderHandler)
        {
            IsBackground = true
        };
        // ----------------------------------------------
        WorkerThread.Start();
        // ----------------------------------------------
        Thread.Sleep(0);
        // ----------------------------------------------
    }

    /// <summary>
    /// StopCallback is assigned before ShutdownEvent is set, so it is in place for any code
    /// reacting to the event. Stop does not wait for the thread to finish; it only asks the
    /// requester to refresh its state.
    /// </summary>
    public void Stop(Action<GarraTix.IServerLoader> closeAction)
    {
        StopCallback = closeAction;
        // ----------------------------------------------
        ShutdownEvent.Set();
        // ----------------------------------------------
        Thread.Sleep(0);
        // ----------------------------------------------
        Context.Requester.UpdateState();
        // ----------------------------------------------
    }

    /// <summary>
    /// Passing null makes LoadDevices fetch every device node from the shell instead.
    /// </summary>
    public void SetElements(GroupOrElementInfo[] elementNodes)
    {
        this.elementNodes = elementNodes;
    }

    /// <summary>
    /// Only element nodes are considered. Intersect yields items from ServerDevices, in their order
    /// and de-duplicated by the comparer, that also match a configured device. If none match,
    /// DeviceText17 is posted and an empty array is returned.
    /// </summary>
    protected ServerDeviceItem[] LoadDevices()
    {
        // ----------------------------------------------
        GroupOrElementInfo[] gs = elementNodes;
        // ----------------------------------------------
        if (gs is null)
            // ----------------------------------------------
            gs = Shell.GetElementNodes(ElementType.Device, Guid.Empty, true);
        // ----------------------------------------------
        var pelrimex = gs
            .Where(gel => gel.Type == GroupNodeType.Element)
            .Select(this.CreateIntermediateItem)
            .Where(gfn => gfn.serial.HasValue && gfn.settingsSource is not null)
            .Select(gfn => gfn.ToServerDeviceItem());
        // ----------------------------------------------
        pelrimex = ServerDevices.Intersect(pelrimex, new ServerDeviceItemEqualityComparer(true));
        // ----------------------------------------------
        var rq = pelrimex.ToList();
        // ----------------------------------------------
        if (!rq.Any())
        {
            // ----------------------------------------------
            context.AddMessage(Messages.DeviceText17, null);
            // ----------------------------------------------
            return new ServerDeviceItem[0];
            // ----------------------------------------------
        }
        // ----------------------------------------------
        var dataFolder = ((GarraTix.UI.IZennoDor)Shell).DevicesProvider.GetDataFolder();
        // Locks are taken lazily as ToArray enumerates. Devices whose lock cannot be obtained drop
        // out, and if none remain, DeviceText16 is posted.
        var items = this.SelectLockedDevices(dataFolder, rq).ToArray();
        // ----------------------------------------------
        if (!items.Any())
        {
            // ----------------------------------------------
            context.AddMessage(Messages.DeviceText16, null);
            // ----------------------------------------------
            return new ServerDeviceItem[0];
            // ----------------------------------------------
        }
        // ----------------------------------------------
        return items;
        // ----------------------------------------------
    }

    /// <summary>
    /// The filter is deferred, so CacheDevice and its file side effects run only when the result is
    /// enumerated.
    /// </summary>
    private IEnumerable<ServerDeviceItem> SelectLockedDevices(string dataFolder, IEnumerable<ServerDeviceItem> source)
    {
        return source.Where(device => CacheDevice(dataFolder, device));
    }

    /// <summary>
    /// Returns true when this loader holds the device's lock file. The folder name is the serial
    /// padded to seven digits, so serial 42 uses folder 0000042.
    /// </summary>
    private bool CacheDevice(string dataFolder, ServerDeviceItem dev)
    {
        // A device already locked by this loader counts as success without reopening. Repeated
        // LoadDevices calls therefore keep their locks until CloseStreams.
        if (lockStreams.ContainsKey(dev.Serial))
            return true;
        // ----------------------------------------------
        var deviceFolder = Path.Combine(dataFolder, dev.Serial.ToString("D7"));
        // ----------------------------------------------
        var lockPath = Path.Combine(deviceFolder, ".lock");
        // ----------------------------------------------
        try
        {
            // Any failure here returns false and skips the device. For example, File.Open with
            // FileShare.None fails if the file is already open elsewhere.
            Directory.CreateDirectory(deviceFolder);
            // ----------------------------------------------
            lockStreams.Add(dev.Serial, File.Open(lockPath,
                FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None));
            // ----------------------------------------------
            HideFile(lockPath);
            // ----------------------------------------------
            return true;
        }
        catch (Exception) { }
        // ----------------------------------------------
        return false;
    }

    /// <summary>
    /// Best effort only: errors reading or setting attributes are ignored, and an unhidden lock
    /// file still works as a lock.
    /// </summary>
    private static void HideFile(string fullPath)
    {
        try
        {
            // ----------------------------------------------
            var attributes = File.GetAttributes(fullPath);
            // ----------------------------------------------
            if (!attributes.HasFlag(FileAttributes.Hidden))
                File.SetAttributes(fullPath, attributes | FileAttributes.Hidden);
        }
        catch (Exception) { }
    }

    /// <summary>
    /// Closes every held lock so the files can be opened again. Clearing the map means the next
    /// LoadDevices call reacquires them.
    /// </summary>
    protected void CloseStreams()
    {
        foreach (var item in lockStreams)
            item.Value.Close();
        // ----------------------------------------------
        lockStreams.Clear();
        // ----------------------------------------------
    }

    /// <summary>
    /// The inherited data-source settings fill the group-settings slot, and no device settings are
    /// passed. settingsDevice therefore stays null and the password is always empty.
    /// </summary>
    private GSFN_IntermediateItem CreateIntermediateItem(GroupOrElementInfo ge)
    {
        var serialNumber    = Shell.GetSerialNumber(ge.GUID);
        var dataSettings    = Shell.GetMySettings(SettingsType.DataSourceSettings, ElementType.Device, ge.GUID, InheritType.Inherit);
        // ----------------------------------------------
        return new GSFN_IntermediateItem(ge,
            serialNumber, dataSettings, default);
    }
}
