/*
 * Exposes a device data module's per-device record files to the shell and keeps security and
 * access data for the UI. Public calls find a device's folder from its serial number, under
 * _absDataFolder, and then erase, split or gather fixed-size records in its files. A
 * FileSystemWatcher on the data folder feeds a 200 ms restartable timer, so a burst of file events
 * becomes one InvalidSources call. UpdateDeviceAccess rebuilds the serial number set and the
 * security dictionaries off-lock, then swaps each into its field under its own lock. The getters
 * read those fields under the same locks.
 */
namespace ZennoDor.UI.Modules.DeviceDataBase;

using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataBase;
using ZennoDor.Modules.OnlineDeviceProvider;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static ZennoDor.Modules.DeviceDataBase.ModIndSettings;
using IZennoDor = GarraTix.UI.IZennoDor;
using IAutoGRAPHModule = GarraTix.UI.IAutoGRAPHModule;
using IDeviceDataBase = GarraTix.UI.IDeviceDataBase;

public sealed partial class DeviceDataBase : ZennoDor.Modules.DeviceDataBase.DeviceDataBase, IDeviceDataBase
{
    /// <summary>
    /// Server log notifications are accepted and ignored.
    /// </summary>
    void IAutoGRAPHModule.ServerLog(IZennoDor shell, ServerLog log, HostSetting host, Guid sender)
    {
    }
    //-----------------------------------------------------------------------------
    //Public members
    //-----------------------------------------------------------------------------

    #region IAutoGRAPHModule implementation
    public ModuleControl[] GetModuleControls(IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
    {
        // The first non-null provider passed in is kept; later calls with another provider do not
        // replace it.
        if (this.baseShellProvider is null)
        {
            this.baseShellProvider = baseShellProvider;
        }

        // Controls exist only for per-module individual options at group level; every other
        // combination gets null.
        if (type == SettingsType.MOD_IND_OPT)
        {
            if (element == ElementType.dGROUP)
            {
                return new ModuleControl[] {
                    new DeviceDataBaseModIndOptDataSheet(),
                    new DeviceDataBaseModIndOptPhotoSheet(),
                    new DeviceDataBaseModIndOptSheet() };
            }
        }

        return null;
    }
    #endregion

    #region IDeviceDataBase implementation
    /// <summary>
    /// Each key is a file name inside the device's serial-number subfolder, and each value lists
    /// the record indexes to blank in that file. Files are processed in dictionary order and
    /// processing stops at the first missing or failing file, so files handled before it stay
    /// modified. An empty dictionary returns true.
    /// </summary>
    public bool EraseItem(IZennoDor shell, Guid guid, Dictionary<string, int[]> fileEntries)
    {
        if (string.IsNullOrWhiteSpace(this._absDataFolder))
        {
            return false;
        }

        // No serial number for the guid means there is no folder to act on.
        var sn = shell.GetSerialNumber(guid);
        if (!sn.HasValue)
        {
            return false;
        }

        foreach (var entry in fileEntries)
        {
            var filePath = Path.Combine(this._absDataFolder, string.Format(Constants.SUB_DIR_NAME_FORMAT, sn), entry.Key);
            if (!File.Exists(filePath))
            {
                return false;
            }

            if (!EraseItem(shell, filePath, entry.Value))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// The record size comes from the file extension. Each index is overwritten in place with a
    /// record-sized block of 0xFF bytes. For example, a 16-byte file and index 3 write bytes 48 to
    /// 63.
    /// </summary>
    private static bool EraseItem(IZennoDor shell, string filePath, int[] indexArray)
    {
        var byteSize = getSizeInBytes(filePath);
        // An unknown extension has no record size, so nothing is written.
        if (byteSize == -1)
        {
            return false;
        }

        var bytes = getBytes(byteSize);
        try
        {
            // OpenWrite does not truncate, so records that are not listed keep their bytes.
            using var stream = File.OpenWrite(filePath);

            foreach (var p in indexArray)
            {
                stream.Position = p * byteSize;
                stream.Write(bytes, 0, bytes.Length);
            }

            return true;
        }
        catch (Exception e)
        {
            shell.Logger.LogError(Constants.EXCEPTION_WHILE_UPDATING, e);
            return false;
        }

        static byte[] getBytes(int byteSize)
        {
            var arr = new byte[byteSize];
            var i = 0;
            while (i < arr.Length)
            {
                arr[i] = 0xFF;
                ++i;
            }

            return arr;
        }
    }

    public bool FileExists(IZennoDor shell, Guid guid, string fileName)
    {
        if (string.IsNullOrWhiteSpace(this._absDataFolder))
        {
            return false;
        }

        // The null test is already covered by IsNullOrWhiteSpace and only makes the intent
        // explicit.
        if (fileName is null || string.IsNullOrWhiteSpace(fileName))
        {
            return false;
        }

        var sn = shell.GetSerialNumber(guid);
        if (!sn.HasValue)
        {
            return false;
        }

        return File.Exists(Path.Combine(this._absDataFolder, string.Format(Constants.SUB_DIR_NAME_FORMAT, sn), fileName));
    }

    /// <summary>
    /// Cuts the file after pos records. The leading part goes to newFileName1 and the rest to
    /// newFileName2. A blank target name skips writing that part, and the source file is left
    /// unchanged.
    /// </summary>
    public bool SplitFile(IZennoDor shell, Guid guid, string fileName, int pos, string newFileName1, string newFileName2)
    {
        if (string.IsNullOrWhiteSpace(this._absDataFolder))
        {
            return false;
        }

        if (fileName is null || string.IsNullOrWhiteSpace(fileName))
        {
            return false;
        }

        var sn = shell.GetSerialNumber(guid);
        if (!sn.HasValue)
        {
            return false;
        }

        var filePath = Path.Combine(this._absDataFolder, string.Format(Constants.SUB_DIR_NAME_FORMAT, sn), fileName);
        if (!File.Exists(filePath))
        {
            return false;
        }

        // Only the extension matters here, so the bare file name gives the same size as the full
        // path.
        var byteSize = getSizeInBytes(fileName);
        if (byteSize == -1)
        {
            return false;
        }

        byte[] buffer1, buffer2;

        try
        {
            using var stream = File.OpenRead(filePath);

            // Example: pos 10 in a 16-byte-record file gives a 160-byte first part. If the file is
            // shorter than that, the second buffer's length is negative, the allocation throws,
            // and the catch returns false.
            buffer1 = new byte[pos * byteSize];
            _ = stream.Read(buffer1, 0, buffer1.Length);

            // The second part takes everything after the first, so a trailing partial record goes
            // with it.
            buffer2 = new byte[stream.Length - buffer1.Length];
            _ = stream.Read(buffer2, 0, buffer2.Length);
        }
        catch (Exception e)
        {
            shell.Logger.LogError(Constants.EXCEPTION_WHILE_UPDATING + fileName, e);
            return false;
        }

        // The first file is written before the second. If the second write fails, the first file
        // already exists and false is returned.
        if (!string.IsNullOrWhiteSpace(newFileName1))
        {
            var newFilePath1 = Path.Combine(this._absDataFolder, string.Format(Constants.SUB_DIR_NAME_FORMAT, sn), newFileName1);
            if (!CreateNewFile(shell, newFilePath1, buffer1))
            {
                return false;
            }
        }

        if (!string.IsNullOrWhiteSpace(newFileName2))
        {
            var newFilePath2 = Path.Combine(this._absDataFolder, string.Format(Constants.SUB_DIR_NAME_FORMAT, sn), newFileName2);
            if (!CreateNewFile(shell, newFilePath2, buffer2))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Maps an extension to its record size in bytes: 16 or 12 for the two known extensions, and -1
    /// for anything else. A string switch compares exactly, so extension case must match the
    /// constants.
    /// </summary>
    private static int getSizeInBytes(string file_name)
    {
        var ext = Path.GetExtension(file_name);
        switch (ext)
        {
            case Constants.COMPRESSED_FILE_EXT: return 16;
            case Constants.EXTENDED_COMPRESSED_FILE_EXT: return 12;
            default: return -1;
        }
    }

    private static bool CreateNewFile(IZennoDor shell, string filePath, byte[] buffer)
    {
        try
        {
            // File.Create overwrites an existing file of the same name.
            using var newStream = File.Create(filePath);
            newStream.Write(buffer, 0, buffer.Length);
            return true;
        }
        catch (Exception e)
        {
            shell.Logger.LogError(Constants.EXCEPTION_WHILE_CREATING + filePath, e);
            return false;
        }
    }

    /// <summary>
    /// Gathers the selected records from several device files into one new file in that same device
    /// folder. Bytes are appended in dictionary order, and a missing source file aborts before
    /// anything is written.
    /// </summary>
    public bool SaveEntriesToFile(IZennoDor shell, Guid guid, Dictionary<string, int[]> fileEntries, string fileName)
    {
        if (string.IsNullOrWhiteSpace(this._absDataFolder))
        {
            return false;
        }

        if (fileName is null || string.IsNullOrWhiteSpace(fileName))
        {
            return false;
        }

        var sn = shell.GetSerialNumber(guid);
        if (!sn.HasValue)
        {
            return false;
        }

        var data = new List<byte>();
        foreach (var entry in fileEntries)
        {
            var filePath = Path.Combine(this._absDataFolder, string.Format(Constants.SUB_DIR_NAME_FORMAT, sn), entry.Key);
            if (!File.Exists(filePath))
            {
                return false;
            }

            data.AddRange(SaveEntriesToFile(shell, filePath, entry.Value));
        }

        // If nothing was gathered, no file is created, so an empty selection returns false.
        if (!data.Any())
        {
            return false;
        }

        var newFilePath = Path.Combine(this._absDataFolder, string.Format(Constants.SUB_DIR_NAME_FORMAT, sn), fileName);
        return CreateNewFile(shell, newFilePath, data.ToArray());
    }
    #endregion

    //-----------------------------------------------------------------------------
    //Private members
    //-----------------------------------------------------------------------------

    #region Instance variables
    private FileSystemWatcher _fileSystemWatcher;
    /// <summary>
    /// Change kinds OR-ed together since the last timer tick, and cleared after each tick.
    /// </summary>
    private WatcherChangeTypes _watchersChangeType;
    /// <summary>
    /// Debounce timer. It exists only while events are pending, and null means nothing is queued.
    /// </summary>
    private System.Windows.Forms.Timer _timer;
    #endregion
    #region Instance methods
    /// <summary>
    /// Creates the folder if needed, then watches it and every subfolder for name, size and write
    /// changes. Created, Changed and Deleted share one handler, and Renamed has its own. On any
    /// failure the watcher is torn down and the error is logged.
    /// </summary>
    private void InitializeFileSystemWatcher(string dataFolder)
    {
        try
        {
            if (!Directory.Exists(dataFolder))
            {
                var di = Directory.CreateDirectory(dataFolder);
            }

            _fileSystemWatcher = new FileSystemWatcher(dataFolder);
            {
                _fileSystemWatcher.IncludeSubdirectories = true;
                _fileSystemWatcher.EnableRaisingEvents = true;

                _fileSystemWatcher.Changed += onChanged;
                _fileSystemWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.Size | NotifyFilters.LastWrite;
                _fileSystemWatcher.Renamed += onRenamed;
                _fileSystemWatcher.Deleted += onChanged;
                _fileSystemWatcher.Created += onChanged;
            }
        }
        catch (Exception ex)
        {
            this.DisposeFileSystemWatcher();
            this.baseShellProvider.Logger.LogError(Constants.UNEXPECTED_ERROR_OCCURED_PLEASE, ex, new[] { ex.Message });
        }
    }

    /// <summary>
    /// Stops events and detaches every handler before dropping the reference, so a replaced watcher
    /// cannot trigger more reloads.
    /// </summary>
    private void DisposeFileSystemWatcher()
    {
        var watcher = this._fileSystemWatcher;
        if (watcher is not null)
        {
            this._fileSystemWatcher.EnableRaisingEvents = false;
            {
                _fileSystemWatcher.Created -= onChanged;
                _fileSystemWatcher.Changed -= this.onChanged;
                _fileSystemWatcher.Renamed -= this.onRenamed;
                _fileSystemWatcher.Deleted -= this.onChanged;
            }
            _fileSystemWatcher = null;
        }
    }

    /// <summary>
    /// FileSystemWatcher raises events on pool threads, so the work is passed through InvokeMethod
    /// and not run on the watcher's thread.
    /// </summary>
    private void onRenamed(object sender, RenamedEventArgs e)
    {
        this.baseShellProvider.InvokeMethod(() => makeSchemeLoadChanges(e.ChangeType));
    }

    /// <summary>
    /// Each event restarts the 200 ms timer. Only a quiet gap of 200 ms lets the tick run, so a
    /// burst of events causes one invalidation that carries every change kind seen.
    /// </summary>
    private void makeSchemeLoadChanges(WatcherChangeTypes changeType)
    {
        _watchersChangeType |= changeType;
        var timer = this._timer;
        if (timer is null)
        {
            this._timer = new System.Windows.Forms.Timer();
            {
                _timer.Tick += onTimerTick;
                _timer.Interval = 200;
            }
        }
        else
        {
            timer.Stop();
        }

        _timer.Start();
    }
    /// <summary>
    /// The timer is discarded after each tick, and the next event creates a fresh one.
    /// </summary>
    private void DisposeTimer()
    {
        var timer = this._timer;
        if (timer is not null)
        {
            this._timer.Stop();
            _timer.Tick -= this.onTimerTick;
            _timer = null;
        }
    }

    private void onChanged(object sender, FileSystemEventArgs e)
    {
        this.baseShellProvider.InvokeMethod(() => makeSchemeLoadChanges(e.ChangeType));
    }

    /// <summary>
    /// The timer is disposed first so events during the invalidation start a new debounce cycle. A
    /// burst made only of Changed events counts as a light file-system change. Any create, delete
    /// or rename in the mix gives a full rebuild. For example, Created|Changed gives REBUILD, while
    /// Changed alone gives FILE_SYSTEM.
    /// </summary>
    private void onTimerTick(object sender, EventArgs e)
    {
        this.DisposeTimer();

        var type = this._watchersChangeType == WatcherChangeTypes.Changed ? SourceChangeType.FILE_SYSTEM : SourceChangeType.REBUILD;
        ((IZennoDor)this.baseShellProvider).DeviceDataBase.InvalidSources(type);

        // The flags are cleared so the next burst is judged on its own.
        this._watchersChangeType = (WatcherChangeTypes)0;
    }

    #endregion

    #region Overriden methods
    /// <summary>
    /// After the base handling, compares old and new group-level individual settings. With no
    /// previous settings the old values count as null, so any set folder counts as changed.
    /// </summary>
    public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
    {
        base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);

        if (types.HasFlag(SettingsType.MOD_IND_OPT))
        {
            if (element == ElementType.dGROUP)
            {
                var max = previousSettings.getMyPrevSettings(SettingsType.MOD_IND_OPT, ElementType.dGROUP, default, InheritType.INHERITED);
                var prevSettings = max is not null && max.Length >= 1 ? max[0] as ModIndSettings : null;

                var modIndSetttings = (ModIndSettings)shellProvider.GetMySettings(SettingsType.MOD_IND_OPT, ElementType.dGROUP, default, InheritType.INHERITED)[0];

                string prevDataFolder = prevSettings is not null ? prevSettings.dataFolder : null;
                // Folder names are compared ignoring case. On a change, the old watcher is removed
                // before a new one starts, so the two never overlap, and then sources are fully
                // rebuilt.
                if (string.Compare(modIndSetttings.dataFolder, prevDataFolder, ignoreCase: true) != 0)
                {
                    this.DisposeFileSystemWatcher();
                    this.InitializeFileSystemWatcher(this._absDataFolder);
                    ((IZennoDor)shellProvider).DeviceDataBase.InvalidSources(SourceChangeType.REBUILD);
                }

                string prevPhotoFolder = prevSettings is not null ? prevSettings.photoFolder : null;
                if (string.Compare(modIndSetttings.photoFolder, prevPhotoFolder, ignoreCase: true) != 0)
                {
                    // A photo folder change only matters once a scheme is loaded.
                    if (this.schemeLoaded)
                    {
                        ((IZennoDor)shellProvider).DeviceDataBase.InvalidSources(SourceChangeType.INDOPTS);
                    }
                }
            }
        }

        if (types.HasFlag(SettingsType.vdSCHEME_EXT))
        {
            ((IZennoDor)shellProvider).DeviceDataBase.InvalidSources(SourceChangeType.SAVE_SCHEME);
        }
    }

    /// <summary>
    /// A device is allowed if any validator accepts its serial number. The lock keeps the check
    /// from running against a validator array that is being swapped.
    /// </summary>
    public override bool CheckDeviceAccess(int serialNo)
    {
        object locker = _deviceAccessValidatorLocker;
        lock (locker)
        {
            return _deviceAccessValidator.Any(validator => validator.IsDeviceAllowed(serialNo));
        }
    }

    /// <summary>
    /// Everything is built in locals first and published only at the end, so readers never see a
    /// half-built set. The serial number set merges every validator's device list, with duplicates
    /// removed.
    /// </summary>
    public void UpdateDeviceAccess(IZennoDor shellProvider)
    {
        var deviceAccessValidators = shellProvider.DeviceDataBase.GetDevAccessInfo();

        var serialNumbers = new HashSet<int>();
        if (deviceAccessValidators is not null)
        {
            for (var i = 0; i < deviceAccessValidators.Length; i++)
            {
                var val = deviceAccessValidators[i];

                var arr = DevList.createDevList(val);
                for (var j = 0; j < arr.Length; j++)
                {
                    var sn = arr[j];
                    _ = serialNumbers.Add(sn);
                }
            }
        }

        var securityInfoByRoleName = new SortedDictionary<string, ServerSecurityInfo>();
        var securityInfoBySn = new SortedDictionary<int, ServerSecurityInfo>();

        var authResultsSet = shellProvider.DeviceDataBase.GetAuthenticateResults();
        for (var i = 0; i < authResultsSet.Length; i++)
        {
            var authResultsByEp = authResultsSet[i];
            foreach (var authResult in authResultsByEp)
            {
                var result = authResult.Value;

                // Results without a role name are grouped under a placeholder name and count as
                // not supporting security. For them the tab shows exactly when authentication is
                // not required. Otherwise the server's ShowSecurityTab flag is used.
                var roleName = string.IsNullOrEmpty(result.RoleName) ? Constants.ROLENAME_NOT_DEFINED : result.RoleName;
                var secInfo = new ServerSecurityInfo(result.IsOffline, isSecuritySupported: !string.IsNullOrEmpty(result.RoleName), showSecurity: string.IsNullOrEmpty(result.RoleName) ? !result.AuthRequired : result.ShowSecurityTab, roleName, authResult.Key);

                // When a role or serial number is seen again, the stored entry is replaced only if
                // it compares greater than the new one. The kept entry is the smallest by
                // CompareTo, whatever the order of endpoints.
                if (securityInfoByRoleName.TryGetValue(roleName, out _))
                {
                    if (securityInfoByRoleName[roleName].CompareTo(secInfo) > 0)
                    {
                        securityInfoByRoleName[roleName] = secInfo;
                    }
                }
                else
                {
                    securityInfoByRoleName.Add(roleName, secInfo);
                }

                if (result.Items is not null && result.Items.Any())
                {
                    foreach (var sn in result.Items)
                    {
                        if (securityInfoBySn.TryGetValue(sn, out _))
                        {
                            if (securityInfoBySn[sn].CompareTo(secInfo) > 0)
                            {
                                securityInfoBySn[sn] = secInfo;
                            }
                        }
                        else
                        {
                            securityInfoBySn.Add(sn, secInfo);
                        }
                    }
                }
            }
        }

        {
            // Each field is swapped under its own lock, one after another. A reader that needs two
            // of them may briefly see one new and one old.
            object locker = _deviceAccessValidatorLocker;
            lock (locker)
            {
                _deviceAccessValidator = deviceAccessValidators;
            }
        }

        {
            object locker = _securityInfoByRoleNameLocker;
            lock (locker)
            {
                _securityInfoByRoleName = securityInfoByRoleName;
            }
        }

        {
            object locker = _securityInfoBySnLocker;
            lock (locker)
            {
                _securityInfoBySn = securityInfoBySn;
            }
        }

        {
            object locker = _snSetLocker;
            lock (locker)
            {
                _serialNumbers = serialNumbers;
            }
        }

        // The administrative menu shows only when some role both supports security and asks for
        // the tab to be shown.
        var roleNames = global::AppBootstrap.Settings.getRoles();
        global::AppBootstrap.MainWindow.setAdministrativeItemVisibility(roleNames.Any(e => e.Value.isSecuritySupported && e.Value.showSecurity));
    }

    /// <summary>
    /// Passes the request to the shell's device database with no handling of its own.
    /// </summary>
    public void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType)
    {
        shellProvider.DeviceDataBase.InvalidSources(changeType);
    }
    #endregion

    #region IDeviceDataBase implementation
    /// <summary>
    /// A fresh array is returned, so callers cannot change the shared set.
    /// </summary>
    public int[] GetSNArray()
    {
        object locker = _snSetLocker;
        lock (locker)
        {
            return _serialNumbers.ToArray();
        }
    }

    /// <summary>
    /// The dictionary itself is returned. UpdateDeviceAccess replaces this dictionary instead of
    /// changing it, so a caller keeps a consistent snapshot.
    /// </summary>
    SortedDictionary<string, ServerSecurityInfo> IDeviceDataBase.GetAllRoles()
    {
        object locker = _securityInfoByRoleNameLocker;
        lock (locker)
        {
            return _securityInfoByRoleName;
        }
    }

    /// <summary>
    /// Returns null for serial numbers that no authentication result listed.
    /// </summary>
    ServerSecurityInfo IDeviceDataBase.GetSecurityInfo(int sn)
    {
        object locker = _securityInfoBySnLocker;
        lock (locker)
        {
            return _securityInfoBySn.TryGetValue(sn, out var result) ? result : null;
        }
    }
    #endregion
}
