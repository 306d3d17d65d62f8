/*
 * Manages a per-serial-number folder of device data files made of fixed-size blocks, and tracks
 * which devices and security roles the user can access. Public file methods build paths from
 * _absDataFolder, a folder name formatted from the device serial number, and a file name, then
 * erase, copy, split or check blocks at offsets of entry index times block size. A
 * FileSystemWatcher on the data folder filters events, hands them to the shell, and restarts a 200
 * ms timer whose tick reports one InvalidSources call for the whole burst. FireChanges restarts
 * the watcher when the data folder setting changes, and UpdateDeviceAccess rebuilds the
 * lock-guarded access and security lookups.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataBase;
using ZennoDor.Modules.OnlineDeviceProvider;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using static global::ResourceStrings;
using IAutoGRAPHModule = GarraTix.UI.IAutoGRAPHModule;
using IZennoDor = GarraTix.UI.IZennoDor;
using IDeviceDataBase = GarraTix.UI.IDeviceDataBase;
using ServerLog = GarraTix.ServerLog;
using ModIndSettings = ZennoDor.Modules.DeviceDataBase.ModIndSettings;

namespace ZennoDor.UI.Modules.DeviceDataBase
{
    public sealed partial class DeviceDataBase : ZennoDor.Modules.DeviceDataBase.DeviceDataBase, IDeviceDataBase
    {
        /// <summary>
        /// Watches _absDataFolder and its subfolders; null when no watch is active or starting it
        /// failed.
        /// </summary>
        private FileSystemWatcher fileSystemWatcher;
        /// <summary>
        /// Change kinds OR-ed together since the last timer tick; UpdateAccess reads it and resets
        /// it to 0.
        /// </summary>
        private WatcherChangeTypes watcherChangeTypes;
        /// <summary>
        /// Windows Forms timer that coalesces a burst of file events into one update; null while no
        /// update is pending.
        /// </summary>
        private Timer callUpdateAccess;

        void IAutoGRAPHModule.ServerLog(IZennoDor serverShellProvider, ServerLog level, HostSetting hs, Guid counterpart)
        { }

        /// <summary>
        /// The first shell provider passed in is kept and later calls do not replace it. Controls
        /// are returned only for module-individual or individual settings at ElementType.Local, as
        /// three option sheets; any other type or element gets null.
        /// </summary>
        public ModuleControl[] GetModuleControls(IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            if (this.baseShellProvider == null)
            {
                this.baseShellProvider = baseShellProvider;
            }
            if (type == SettingsType.ModIndSetting || type == SettingsType.IndividualSettings) // the options window asks IndividualSettings at Module (= Local)
            {
                if (element == ElementType.Local)
                {
                    return new ModuleControl[]
                    {
                        new DeviceDataBaseModIndOptDataSheet(),
                        new DeviceDataBaseModIndOptPhotoSheet(),
                        new DeviceDataBaseModIndOptSheet()
                    };
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Erases all user entries for a device with a specified serial number from a selected device data file.
        /// </summary>
        public bool EraseItem(IZennoDor shell, Guid guid, Dictionary<string, int[]> fileEntries)
        {
            // Stops at the first missing file or failed write, so files handled earlier in the
            // dictionary stay erased; an empty dictionary returns true.
            if (string.IsNullOrWhiteSpace(_absDataFolder)) { return false; }
            int? sn = shell.GetSerialNumber(guid);
            if (!sn.HasValue) { return false; }
            foreach (var x in fileEntries)
            {
                // Path is data folder, then the serial number formatted into a folder name, then
                // the file name taken from the dictionary key.
                string path = Path.Combine(_absDataFolder, string.Format(DecryptString("對娼捕噦", 59818), sn), x.Key);

                if (!File.Exists(path)) { return false; }
                if (!OpenAndErase(shell, path, x.Value)) { return false; }
            }

            return true;
        }

        private static bool OpenAndErase(IZennoDor x, string path, int[] entryArray)
        {
            // The extension sets the block size, and entry v starts at byte v * size; for a
            // 16-byte file, entry 3 starts at offset 48.
            int pos = GetDeviceDataFileBlockSize(path);
            if (pos == -1) { return false; }
            byte[] empty = SerializeEmptyDevData(pos);
            try
            {
                // File.OpenWrite does not truncate, so only the listed blocks are overwritten and
                // every other byte of the file is kept.
                using (var fs = File.OpenWrite(path))
                {
                    foreach (int v in entryArray)
                    {
                        fs.Position = v * pos;
                        fs.Write(empty, 0, empty.Length);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                x.Logger.LogError("ОШИБКА ЗАПИСИ: ", ex);
                return false;
            }

        }


        public bool FileExists(IZennoDor shell, Guid guid, string fileName)
        {
            // Blank data folder, null or whitespace file name, or unknown serial number all give
            // false rather than throwing.
            if (string.IsNullOrWhiteSpace(_absDataFolder)) { return false; }
            if (fileName == null) { return false; }
            if (string.IsNullOrWhiteSpace(fileName)) { return false; }
            int? sn = shell.GetSerialNumber(guid);
            if (!sn.HasValue) { return false; }

            string path = Path.Combine(_absDataFolder, string.Format(DecryptString("對娼捕", 57602), sn), fileName);

            return File.Exists(path);
        }


        public bool SplitFile(IZennoDor shell, Guid guid, string fileName, int pos, string newFileName1, string newFileName2)
        {
            if (string.IsNullOrWhiteSpace(_absDataFolder)) { return false; }
            if (fileName == null) { return false; }
            if (string.IsNullOrWhiteSpace(fileName))
            { return false; }
            int? sn = shell.GetSerialNumber(guid);
            if (!sn.HasValue) { return false; }

            string path = Path.Combine(_absDataFolder, string.Format(DecryptString("對娼捕", 60655), sn), fileName);

            if (!File.Exists(path)) { return false; }

            // The block size comes from the extension, which is the same for fileName and the
            // combined path.
            int blockSize = GetDeviceDataFileBlockSize(fileName);
            if (blockSize == -1) { return false; }


            byte[] start;
            byte[] end;

            try
            {
                using (var fs = File.OpenRead(path))
                {
                    // The first pos blocks go to start and the rest to end; with 12-byte blocks
                    // and pos 10, start holds 120 bytes. If pos * blockSize exceeds the file
                    // length, the negative size for end throws here and the catch returns false.
                    start = new byte[pos * blockSize];
                    end = new byte[fs.Length - start.Length];
                    fs.Read(start, 0, start.Length);
                    fs.Read(end, 0, end.Length);
                }
            }
            catch (Exception ex)
            {
                shell.Logger.LogError("ОШИБКА ЧТЕНИЯ: " + fileName, ex);
                return false;
            }

            // A blank new name skips that half, so the caller can keep only the head or only the
            // tail; File.Create overwrites a file of the same name.
            if (!string.IsNullOrWhiteSpace(newFileName1))
            {
                string path1 = Path.Combine(_absDataFolder, string.Format(DecryptString("對娼捕", 60655), sn), newFileName1);
                if (!SaveAllBytesToFile(shell, path1, start)) { return false; }
            }

            if (!string.IsNullOrWhiteSpace(newFileName2))
            {
                string path2 = Path.Combine(_absDataFolder, string.Format(DecryptString("對娼捕", 60655), sn), newFileName2);
                if (!SaveAllBytesToFile(shell, path2, end)) { return false; }
            }

            return true;
        }


        /// <summary>
        /// The extension match is exact and case-sensitive; one extension gives 16-byte blocks,
        /// another 12, and anything else gives -1, which every caller treats as failure.
        /// </summary>
        private static int GetDeviceDataFileBlockSize(string fileName)
        {
            string extension = Path.GetExtension(fileName);
            if (extension == DecryptString("彑", 63567))
            {
                return 16;
            }
            if (extension == DecryptString("彐", 61242))
            {
                return 12;
            }
            return -1;
        }

        /// <summary>
        /// Creates or truncates the target, writes the whole array and closes it; an I/O error is
        /// logged with the path and returns false.
        /// </summary>
        private static bool SaveAllBytesToFile(IZennoDor shell, string path, byte[] bytes)
        {
            try
            {
                using (var fs = File.Create(path))
                {
                    fs.Write(bytes, 0, bytes.Length);
                }
                return true;
            }
            catch (Exception ex)
            {
                shell.Logger.LogError("ОШИБКА ЗАПИСИ: " + path, ex);
                return false;
            }
        }







        public bool SaveEntriesToFile(IZennoDor shell, Guid guid, Dictionary<string, int[]> fileEntries, string fileName)
        {
            if (string.IsNullOrWhiteSpace(_absDataFolder)) { return false; }
            if (fileName == null) { return false; }
            if (string.IsNullOrWhiteSpace(fileName))
            { return false; }
            int? sn = shell.GetSerialNumber(guid);
            if (!sn.HasValue) { return false; }


            // Blocks are appended in dictionary enumeration order, and within each file in the
            // order of its entry array.
            List<byte> saveBlock = new List<byte>();

            foreach (var x in fileEntries)
            {
                string path = Path.Combine(_absDataFolder, string.Format(DecryptString("對娼捕", 60167), sn), x.Key);
                // A missing source file aborts the whole save before anything is written.
                if (!File.Exists(path)) { return false; }
                saveBlock.AddRange(GetDevDataValues(shell, path, x.Value));
            }

            // A failed read returns no bytes and is skipped, so false here means no source
            // produced any bytes.
            if (!saveBlock.Any()) { return false; }

            // The result is written into the same device folder as the sources.
            string savePath = Path.Combine(_absDataFolder, string.Format(DecryptString("對娼捕", 60167), sn), fileName);


            return SaveAllBytesToFile(shell, savePath, saveBlock.ToArray());
        }

        private static byte[] GetDevDataValues(IZennoDor shell, string path, int[] entryArray)
        {
            int pos = GetDeviceDataFileBlockSize(path);
            if (pos == -1) { return new byte[0]; }
            // One buffer is reused for every entry; AddRange copies its contents into the list
            // each time, so later reads do not change bytes already collected.
            byte[] entryBytes = new byte[pos];
            List<byte> entryBytesList = new List<byte>();
            try
            {
                using (var fs = File.OpenRead(path))
                {
                    foreach (int v in entryArray)
                    {
                        // Offset is entry index times block size, the same layout OpenAndErase
                        // writes.
                        fs.Position = v * pos;
                        fs.Read(entryBytes, 0, entryBytes.Length);
                        entryBytesList.AddRange(entryBytes);
                    }
                }
                return entryBytesList.ToArray();
            }
            catch (Exception ex)
            {
                shell.Logger.LogError("ОШИБКА ЧТЕНИЯ: " + Path.GetFileName(path), ex);
                return new byte[0];
            }

        }

        /// <summary>
        /// Creates the folder if needed, so a watcher can attach to a folder set for the first
        /// time.
        /// </summary>
        private void RestartWatch(string dataFolderPath)
        {
            try
            {
                if (!Directory.Exists(dataFolderPath))
                {
                    DirectoryInfo dirInfo = Directory.CreateDirectory(dataFolderPath);
                }
                fileSystemWatcher = new FileSystemWatcher(dataFolderPath);
                // Name, size and last-write changes are watched, including in subfolders, so saves
                // and external copies both raise events.
                fileSystemWatcher.NotifyFilter = NotifyFilters.FileName |
                                                 NotifyFilters.DirectoryName |
                                                 NotifyFilters.Size |
                                                 NotifyFilters.LastWrite;
                // Created, Deleted and Changed bind to the FileSystemEventArgs handler; Renamed
                // binds to the RenamedEventArgs overload, which skips the filtering below.
                fileSystemWatcher.Created += FileSystemWatcher_Event;
                fileSystemWatcher.Deleted += FileSystemWatcher_Event;
                fileSystemWatcher.Changed += FileSystemWatcher_Event;
                fileSystemWatcher.Renamed += FileSystemWatcher_Event;
                fileSystemWatcher.IncludeSubdirectories = true;
                fileSystemWatcher.EnableRaisingEvents = true;
            }
            catch (Exception ex)
            {
                // Any failure while setting up clears the partly configured watcher and logs the
                // message, leaving the module without a watch.
                DisposeWatch();
                baseShellProvider.Logger.LogError("ОШИБКА СИСТЕМЫ КОНТРОЛЯ ИЗМЕНЕНИЙ ФАЙЛОВОЙ СИСТЕМЫ:", ex, new object[] { ex.Message });
            }

        }

        private void DisposeWatch()
        {
            if (fileSystemWatcher == null) { return; }
            // Event raising is turned off before unsubscribing, so no further events reach the
            // handlers.
            fileSystemWatcher.EnableRaisingEvents = false;
            fileSystemWatcher.Created -= FileSystemWatcher_Event;
            fileSystemWatcher.Deleted -= FileSystemWatcher_Event;
            fileSystemWatcher.Changed -= FileSystemWatcher_Event;
            fileSystemWatcher.Renamed -= FileSystemWatcher_Event;
            fileSystemWatcher = null;
        }

        private void FileSystemWatcher_Event(object sender, FileSystemEventArgs e)
        {

            switch (e.ChangeType)
            {
                case WatcherChangeTypes.Created:
                case WatcherChangeTypes.Deleted:
                case WatcherChangeTypes.Renamed:
                    break;
                // A Changed event on a directory returns here; if its attributes cannot be read,
                // the error is logged and the event still goes on to the filters.
                case WatcherChangeTypes.Changed:
                    try
                    {
                        FileInfo fi = new FileInfo(e.FullPath);
                        if (fi.Attributes.HasFlag(FileAttributes.Directory))
                        {
                            return;
                        }
                    }
                    catch (Exception _ex)
                    {
                        baseShellProvider.Logger.LogError("ОШИБКА СИСТЕМЫ КОНТРОЛЯ ФАЙЛОВОЙ СИСТЕМЫ: ", _ex);
                    }
                    break;
                default:
                    break;
            }

            // A file with one of four extensions (compared case-insensitively) always counts. Any
            // other name counts only if it is exactly seven characters and parses to 1 through
            // 999999999; for example "0001234" parses to 1234 and passes, while "backup1" does
            // not. e.Name is relative to the watched folder, so in a subfolder the whole relative
            // path is tested.
            string extension = Path.GetExtension(e.Name);
            if (string.Compare(extension, DecryptString("彎", 57834), true) != 0 &&
                string.Compare(extension, DecryptString("彛", 61429), true) != 0 &&
                string.Compare(extension, DecryptString("彙", 63017), true) != 0 &&
                string.Compare(extension, DecryptString("彚", 62979), true) != 0)
            {
                if (e.Name.Length != 7) { return; }


                if (!int.TryParse(e.Name, out int local_sn)) { return; }

                if (local_sn < 1 || local_sn > 999999999)
                {
                    return;
                }
            }

            // Watcher events arrive on thread-pool threads, so the update is passed through the
            // shell's InvokeMethod rather than run here.
            baseShellProvider.InvokeMethod(() => WatcherChange(e.ChangeType));
            
        }

        private void FileSystemWatcher_Event(object sender, RenamedEventArgs e)
        {

            baseShellProvider.InvokeMethod(() => WatcherChange(e.ChangeType));
        }

        /// <summary>
        /// Each call restarts the 200 ms countdown, so UpdateAccess fires only after 200 ms with no
        /// new event, carrying the OR of every change kind seen meanwhile.
        /// </summary>
        private void WatcherChange(WatcherChangeTypes watcherChangeTypes)
        {

            this.watcherChangeTypes |= watcherChangeTypes;

            if (callUpdateAccess == null)
            {
                callUpdateAccess = new Timer();
                callUpdateAccess.Interval = 200;
                callUpdateAccess.Tick += UpdateAccess;
            }
            else
            {
                callUpdateAccess.Stop();
            }

            callUpdateAccess.Start();
        }

        private void DisposeUpdateTimer()
        {
            if (callUpdateAccess == null) { return; }
            callUpdateAccess.Stop();
            callUpdateAccess.Tick -= UpdateAccess;
            callUpdateAccess = null;
        }

        /// <summary>
        /// Clearing the timer first lets the next event start a new countdown.
        /// </summary>
        private void UpdateAccess(object sender, EventArgs e)
        {
            // Only a burst of pure Changed events counts as a saved change; any Created, Deleted
            // or Renamed in the burst, e.g. Created | Changed, gives ExternalChange.
            DisposeUpdateTimer();


            (baseShellProvider as IZennoDor).DeviceDataBase.InvalidSources(watcherChangeTypes == WatcherChangeTypes.Changed ? SourceChangeType.SavedChange : SourceChangeType.ExternalChange);

            // Reset after reporting so the next burst starts with no flags.
            watcherChangeTypes = 0;
        }

        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            // The base class runs first; the folder checks below then use _absDataFolder as it
            // stands after that call.
            base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);

            if ((types.HasFlag(SettingsType.ModIndSetting) || types.HasFlag(SettingsType.IndividualSettings)) && element == ElementType.Local) // the options window's change
            {
                // Previous settings may be absent, and then the comparisons below run against
                // null.
                IAutoGRAPHSettings[] prevs = previousSettings.getMyPrevSettings(SettingsType.ModIndSetting, ElementType.Local, Guid.Empty, InheritType.DefaultOrMP);

                ModIndSettings prevModIndSettings = prevs != null && prevs.Length >= 1 ? prevs[0] as ModIndSettings : null;

                ModIndSettings mod = (ModIndSettings)shellProvider.GetMySettings(SettingsType.ModIndSetting, ElementType.Local, Guid.Empty, InheritType.DefaultOrMP)[0];
                // Data folders are compared case-insensitively; a real change restarts the watcher
                // on the current folder and makes the shell reload all sources as an external
                // change.
                if (string.Compare(mod.dataFolder, prevModIndSettings?.dataFolder, true) != 0)
                {
                    DisposeWatch();
                    RestartWatch(_absDataFolder);
                    (shellProvider as IZennoDor).DeviceDataBase.InvalidSources(SourceChangeType.ExternalChange);
                }
                // A photo folder change is reported only once a scheme is loaded.
                if (string.Compare(mod.photoFolder, prevModIndSettings?.photoFolder, true) != 0)
                {
                    if (schemeLoaded)
                    {
                        (shellProvider as IZennoDor).DeviceDataBase.InvalidSources(SourceChangeType.Photo);

                    }

                }
            }

            // Any administrative-element change invalidates administrative sources, whatever the
            // element.
            if (types.HasFlag(SettingsType.AdministrativeElement))
            {
                (shellProvider as IZennoDor).DeviceDataBase.InvalidSources(SourceChangeType.Administrative);

            }


        }

        public void UpdateDeviceAccess(IZennoDor shellProvider)
        {
            // The union of serial numbers from every access info becomes the set returned by
            // GetSNArray; duplicates collapse in the HashSet.
            IDeviceAccessInfo[] dis = shellProvider.DeviceDataBase.GetDevAccessInfo();

            HashSet<int> serialNumbers = new HashSet<int>();
            for (int i = 0; i < dis.Length; i++)
            {
                int[] snlist = DevList.createDevList(dis[i]);
                for (int j = 0; j < snlist.Length; j++)
                {
                    int sn = snlist[j];
                    serialNumbers.Add(sn);
                }
            }

            Dictionary<HostEndPoint, ServerAuthenticateResult>[] authArray = shellProvider.DeviceDataBase.GetAuthenticateResults();

            SortedDictionary<string, ServerSecurityInfo> dbByRoleName = new SortedDictionary<string, ServerSecurityInfo>();
            SortedDictionary<int, ServerSecurityInfo> dbBySn = new SortedDictionary<int, ServerSecurityInfo>();

            foreach (Dictionary<HostEndPoint, ServerAuthenticateResult> hostDict in authArray)
            {
                foreach (KeyValuePair<HostEndPoint, ServerAuthenticateResult> kvp in hostDict)
                {
                    ServerAuthenticateResult authResult = kvp.Value;
                    // An empty role name is replaced by DefaultRoleName. The second constructor
                    // argument is then false, and the third comes from AuthRequired instead of
                    // ShowSecurityTab.
                    bool showSecurity = string.IsNullOrEmpty(authResult.RoleName);
                    string roleName = showSecurity ? DefaultRoleName : authResult.RoleName;

                    ServerSecurityInfo securityInfo = new ServerSecurityInfo(authResult.IsOffline, !showSecurity, showSecurity ? !authResult.AuthRequired : authResult.ShowSecurityTab, roleName, kvp.Key);

                    // When several hosts report the same role, the entry kept is the one that
                    // sorts lowest under CompareTo, since a stored entry is replaced only when it
                    // compares greater than the new one.
                    if (dbByRoleName.TryGetValue(roleName, out ServerSecurityInfo dbRole))
                    {
                        if (dbRole.CompareTo(securityInfo) > 0)
                        {
                            dbByRoleName[roleName] = securityInfo;
                        }
                    }
                    else
                    {
                        dbByRoleName.Add(roleName, securityInfo);
                    }

                    // The same lowest-wins rule is applied per device serial number across all
                    // hosts that list it.
                    if (authResult.Items != null && authResult.Items.Any())
                    {
                        foreach (int devSn in authResult.Items)
                        {
                            if (dbBySn.TryGetValue(devSn, out ServerSecurityInfo dbItem))
                            {
                                if (dbItem.CompareTo(securityInfo) > 0)
                                {
                                    dbBySn[devSn] = securityInfo;
                                }
                            }
                            else
                            {
                                dbBySn.Add(devSn, securityInfo);
                            }
                        }
                    }
                }
            }

            // Every collection is fully built before being published, and each field is swapped
            // under its own lock. Readers see the whole old or the whole new value, but the four
            // fields are not swapped as one step.
            lock (_deviceAccessValidatorLocker)
            {
                _deviceAccessValidator = dis;
            }

            lock (_securityInfoByRoleNameLocker)
            {
                _securityInfoByRoleName = dbByRoleName;
            }
            lock (_securityInfoBySnLocker)
            {
                _securityInfoBySn = dbBySn;
            }
            lock (_snSetLocker)
            {
                _serialNumbers = serialNumbers;
            }

            // The administrative menu item is shown if any role from the application settings
            // supports security and has it shown.
            SortedDictionary<string, ServerSecurityInfo> roles = AppBootstrap.AppSettings.getRoles();
            AppBootstrap.MainWindow.setAdministrativeItemVisibility(roles.Any(x => x.Value.isSecuritySupported && x.Value.showSecurity));

        }

        public void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType)
        {
            shellProvider.DeviceDataBase.InvalidSources(changeType);
        }

        /// <summary>
        /// Returns a copy, so callers can keep the array after the set is replaced.
        /// </summary>
        public int[] GetSNArray()
        {
            lock (_snSetLocker)
            {
                return _serialNumbers.ToArray();
            }
        }

        /// <summary>
        /// The lock covers only reading the field; callers get the same dictionary instance that
        /// UpdateDeviceAccess published.
        /// </summary>
        SortedDictionary<string, ServerSecurityInfo> IDeviceDataBase.GetAllRoles()
        {
            lock (_securityInfoByRoleNameLocker)
            {
                return _securityInfoByRoleName;
            }
        }

        /// <summary>
        /// Returns null for a serial number that no host listed in its authentication items.
        /// </summary>
        ServerSecurityInfo IDeviceDataBase.GetSecurityInfo(int sn)
        {
            lock (_securityInfoBySnLocker)
            {
                if (_securityInfoBySn.TryGetValue(sn, out ServerSecurityInfo si))
                {
                    return si;
                }
                return null;
            }
        }
    }
}
