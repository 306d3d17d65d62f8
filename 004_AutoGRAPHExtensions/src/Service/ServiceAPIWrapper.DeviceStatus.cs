/*
 * Converts implements, device parameters, statuses, tasks, data files and stages from the
 * program's settings, database and disk into the R-types returned by the service API, and writes
 * task assignments back. enumImplements reads the implements of the organisation matching
 * settings.UID, splits them into groups and items, and keeps only the items that
 * settings.Implements knows. restrictObjectsTo trims such a groups/items pair to the surviving
 * items plus every ancestor group, found through getParents. EnumTasks builds each device's task
 * list and current task through getTaskInfo. SetTasks changes the same settings and registry
 * property through setTask, then re-reads them through EnumTasks. Most public entry points run
 * their work inside a pc.Measure using block.
 */
using GarraTix;
using GarraTix.Extenders;
using AutoGRAPHService;
using ZennoDor;
using DBLayer;
using DBLayer.Extenders;
using DryIoc;
using PerformanceCounters;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using BrariNo;
using Shared;
using ZennoDor.Modules.DeviceDataHandler;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor.Modules.StagesViewer;

#pragma warning disable 1591
#pragma warning disable 108
namespace AutoGRAPH.Extensions.Service
{
    // Эта библиотека представляет собой набор функций, которые преобразует набор внутренних типов программы
    // в набор типов, которые можно сериализовать, передавать по сети и использовать в сторонних программах.
    // Увы, API совершенно не типобезопасен, так что грабли могут быть самые неожиданные.

    partial class ServiceAPIWrapper : IServiceAPIWrapper
    {
        /// <summary>
        /// The restrictor decides which items survive. The IDG of each surviving item, plus every
        /// ancestor of those groups, decides which groups are kept. Groups with no surviving item
        /// below them are dropped. Example: an item in group 5, group 5 under group 2, group 2 with
        /// null IDG: the set becomes {5, 2} and only those two dictionary entries remain.
        /// </summary>
        private (Dictionary<int, SimpleObjectItem> groups, SimpleObjectItem[] items) restrictObjectsTo(Dictionary<int, SimpleObjectItem> groups, SimpleObjectItem[] items, Func<SimpleObjectItem[], SimpleObjectItem[]> restrictor)
        {
            items = restrictor(items);
            // Items with a null IDG add no group here.
            var needGroupPelriMex = new HashSet<int>(items.Where(p => p.IDG != null).Select(p => p.IDG.Value));
            HashSet<int> targetIDGs = new HashSet<int>();
            foreach (var idg in needGroupPelriMex)
                getParents(idg, groups, targetIDGs);
            needGroupPelriMex.UnionWith(targetIDGs);
            // An IDG absent from the groups dictionary stays in the set but matches no entry, so
            // it adds nothing to the result.
            groups = groups.Where(p => needGroupPelriMex.Contains(p.Key)).ToDictionary(p => p.Key, p => p.Value);
            return (groups, items);
        }
        /// <summary>
        /// Walks upward from idg and adds each parent's ID, not idg itself, to the set. It stops at
        /// a group missing from the dictionary, at a root (IDG null), or at an ancestor already
        /// collected. That last check visits shared ancestors once and ends the loop on cyclic
        /// parent links. Example: chain 5→2→root adds only 2.
        /// </summary>
        private static void getParents(int idg, Dictionary<int, SimpleObjectItem> allGroups, HashSet<int> targetGroupPelriMex)
        {
            while (!targetGroupPelriMex.Contains(idg))
            {
                if (!allGroups.TryGetValue(idg, out SimpleObjectItem parentGroup))
                    break;
                if (parentGroup.IDG == null)
                    break;
                targetGroupPelriMex.Add(idg = parentGroup.IDG.Value);
            }
        }

        public REnumImplements EnumImplements(Guid[] parentPelriMex)
        {
            using (pc.Measure(settings.UID, "ServiceAPI/EnumImplements", formatUser(currentUser)))
            {
                // Only the first parent ID is used; a null array gives a null parent, which lists
                // every implement of the organisation, and an empty one Guid.Empty, the ungrouped ones.
                Guid? parentId = parentPelriMex?.FirstOrDefault();
                return enumImplements(parentId);
            }
        }
        private REnumImplements enumImplements(Guid? parentId)
        {
            Dictionary<int, SimpleObjectItem> groups;
            SimpleObjectItem[] items;
            using (var db = Container.Resolve<DBStorage>())
            {
                // If no organisation has the settings UID, ThrowIfNull is given the access-denied
                // message before any implement is queried.
                var orgId = db.Orgs
                    .Select(p => new { p.ID, p.UID })
                    .FirstOrDefault(p => p.UID == settings.UID)
                    .ThrowIfNull(Localizer.Common.AccessDenied).ID;
                SimpleObjectItem[] groupItems;
                (groupItems, items) = db.Implements
                    .Where(p => p.IDC == orgId && (parentId == null || (parentId == Guid.Empty && p.IDG == null) || (p.Parent.UID == parentId || p.UID == parentId))).Convert()
                    .SplitByType();
                // Keyed by the internal int ID so that IDG values resolve to parent groups.
                // ToDictionary throws on a repeated ID.
                groups = groupItems.ToDictionary(p => p.ID);
            }
            return new REnumImplements()
            {
                ID = settings.UID.ToString(),
                Items = items.Select(p =>
                    {
                        // Implements unknown to settings.Implements become null and are filtered
                        // out on the next line.
                        if (settings.Implements.TryGetElement(p.UID, out GroupOrElementInfo element))
                            return CF.RImplementItem(element, settings, "Identifier");
                        return null;
                    })
                    .Where(p => p != null).ToArray(),
                Groups = groups.Values.Select(p =>
                    {
                        // A group's reported parent is the UID of its parent group when that group
                        // was fetched too. Otherwise it falls back to parentId, which may be null
                        // or Guid.Empty.
                        return CF.RGroupItem(p, p.IDG != null && groups.TryGetValue(p.IDG.Value, out SimpleObjectItem g) ? g.UID : parentId);
                    }).ToArray(),
                VirtualTrees = new RVirtualTree[0],
            };
        }
        #region Device status & control

        /// <summary>
        /// Returns one entry per requested device, keyed by its ID. A repeated device ID makes
        /// ToDictionary throw.
        /// </summary>
        public System.Collections.Generic.Dictionary<Guid, RParameters> EnumParameters(RGroupItem[] devices)
        {
            // Read once so that every local-function call uses the same shell provider.
            var ddhShellProvider = settings.CurrentDataHandler.ShellProvider;
            using (pc.Measure(settings.UID, "ServiceAPI/EnumParameters", $"COUNT={devices.Length}"))
                return devices.ToDictionary(p => p.ID, p => parameters(p.ID));
            #region Local functions
            RParameters parameters(Guid deviceID)
            {
                RParameters currentParams = new RParameters() { ID = deviceID };
                currentParams.Values = ZennoDor.Modules.DeviceDataHandler.ParametersController.GetCurrentParameters(deviceID, ddhShellProvider);
                return currentParams;
            }
            #endregion
        }
        /// <summary>
        /// Reads the status-set settings of the current data handler module, inheriting from the
        /// parent, and maps the first ModComSettings found. When there is none, IfNotNull falls
        /// back to an empty array.
        /// </summary>
        public RDeviceStatus[] EnumStatuses()
        {
            using (pc.Measure(settings.UID, "ServiceAPI/EnumStatuses"))
                return this.settings.CurrentDataHandler.ShellProvider.GetMySettings(SettingsType.TStatusSet, ElementType.Module, this.settings.CurrentDataHandler.GUID, InheritType.FromParent)
                    .OfType<ZennoDor.Modules.DeviceDataHandler.ModComSettings>().FirstOrDefault()
                    .IfNotNull(settings => settings.types.Select(p => new RDeviceStatus() { ID = p.id, Enabled = p.visible, ImageName = p.image, Name = p.caption })
                    .ToArray(), () => new RDeviceStatus[0]);
        }
        /// <summary>
        /// Devices without TasksSettings, or with an empty task list, are left out of the result. A
        /// repeated device ID makes result.Add throw.
        /// </summary>
        public Dictionary<Guid, RTaskInfo> EnumTasks(Guid[] devicePelriMex, DateTime? at)
        {
            var result = new Dictionary<Guid, RTaskInfo>();

            using (pc.Measure(settings.UID, "ServiceAPI/EnumTasks", $"COUNT={devicePelriMex.Length}"))
            {
                for (int i = 0; i < devicePelriMex.Length; i++)
                {
                    Guid deviceID = devicePelriMex[i];
                    // A null settings array is replaced by an empty one, so the lookup simply
                    // finds nothing.
                    var taskSettings = (settings.CurrentDataHandler.ShellProvider.GetMySettings(SettingsType.MStatisticsVisible, ElementType.NDevice, deviceID, InheritType.FromParent) ?? new IAutoGRAPHSettings[0])
                        .OfType<TasksSettings>()
                        .FirstOrDefault();
                    if (taskSettings?.TasksList == null || taskSettings.TasksList.Count == 0)
                        continue;
                    var taskInfo = getTaskInfo(deviceID, taskSettings, at);
                    result.Add(deviceID, taskInfo);
                }
            }
            return result;
        }
        /// <summary>
        /// AllTasks mirrors the configured task list, and Geofences stays null for a task without a
        /// geofence list. The current task comes from the TASK_PROPERTY_NAME registry property of
        /// the device.
        /// </summary>
        private RTaskInfo getTaskInfo(Guid deviceID, TasksSettings taskSettings, DateTime? at)
        {
            RTaskInfo result = new RTaskInfo()
            {
                AllTasks = taskSettings.TasksList.Select(t =>
                {
                    RTask task = new RTask() { ID = t.TaskGuid, Name = t.caption, StrictOrder = t.StrictOrder, GeofencesTime = t.BodyTime };
                    task.Geofences = t.geoFencesList?.Select(gf =>
                    {
                        RTaskGeofence tgf = new RTaskGeofence() { ID = gf.GFGuid, ArriveST = gf.ArrivalAfter, ArriveET = gf.ArrivalBefore, DepartureST = gf.DepartureAfter, DepartureET = gf.DepartureBefore };
                        return tgf;
                    })?.ToArray();
                    return task;
                }).ToArray(),
            };

            RegistryProperty rp = new RegistryProperty(TASK_PROPERTY_NAME);
            settings.GetPropsTable(ElementType.NDevice, deviceID, ElementType.Null, false, rp, false);
            // Converted to UTC before the table lookup. ToUniversalTime treats an Unspecified kind
            // as local time.
            at = at?.ToUniversalTime();
            if (rp.value != null)
            {
                if (rp.value is PropertyTable ptValue)
                {   // Список заданий с историей
                    PropertyTableItem currItem = null;
                    if (at != null)
                    {
                        // A negative index means no entry covers the time, so the current task
                        // stays unset.
                        int currIndex = ptValue.GetCurrentEntryIndex(at.Value, PositionType.OnTime);
                        if (currIndex >= 0)
                            currItem = ptValue.Entries[currIndex];
                    }
                    else
                        currItem = ptValue.GetCurrentEntry();
                    if (currItem != null)
                    {
                        // The cast requires the entry value to be a Guid.
                        result.CurrentTaskID = (Guid)currItem.value;
                        result.CurrentTaskStart = currItem.startDT;
                        result.CurrentTaskEnd = currItem.endDT;
                    }
                }
                else if (rp.value is Guid taskID)
                {   // Только одно задание
                    // A plain Guid value carries no start or end time.
                    result.CurrentTaskID = taskID;
                }
            }
            return result;
        }
        /// <summary>
        /// Devices without a settings folder or without TasksSettings are skipped without any
        /// write. The whole folder is saved back, so its other settings are kept. The return value
        /// is a fresh EnumTasks read at the current time.
        /// </summary>
        public Dictionary<Guid, RTaskInfo> SetTasks(Dictionary<Guid, RTaskInfoSet> newTasks)
        {
            foreach (var info in newTasks)
            {
                IAutoGRAPHSettings[] settingFolder = settings.CurrentDataHandler.ShellProvider.GetMySettings(SettingsType.MStatisticsVisible, ElementType.NDevice, info.Key, InheritType.FromParent);
                if (settingFolder != null)
                {
                    // The index locates the TasksSettings inside this same array, so the change
                    // reaches SetMySettings.
                    int tasksSettingsIndex = Array.FindIndex(settingFolder, c => c is TasksSettings);
                    if (tasksSettingsIndex >= 0)
                    {
                        TasksSettings ts = (TasksSettings)settingFolder[tasksSettingsIndex];
                        if (ts.TasksList == null)
                            ts.TasksList = new List<TaskItem>();
                        setTask(info.Key, ts, info.Value);
                        settings.CurrentDataHandler.ShellProvider.SetMySettings(settingFolder, SettingsType.MStatisticsVisible, ElementType.NDevice, info.Key);
                    }
                }
            }
            return EnumTasks(newTasks.Select(p => p.Key).ToArray(), DateTime.Now);
        }
        private void setTask(Guid deviceID, TasksSettings settingsObject, RTaskInfoSet newTaskInfo)
        {
            // Finds the task by ID and updates it, or adds it if missing. Caption, order and body
            // time are overwritten, and the geofence list is replaced wholesale, so geofences left
            // out of the request disappear. The foreach requires Geofences to be non-null.
            int taskIndex = settingsObject.TasksList.FindIndex(ti => ti.TaskGuid == newTaskInfo.Task.ID);
            TaskItem taskItem;
            if (taskIndex >= 0)
                taskItem = settingsObject.TasksList[taskIndex];
            else
                settingsObject.TasksList.Add(taskItem = new TaskItem() { TaskGuid = newTaskInfo.Task.ID });
            taskItem.StrictOrder = newTaskInfo.Task.StrictOrder;
            taskItem.caption = newTaskInfo.Task.Name;
            taskItem.BodyTime = newTaskInfo.Task.GeofencesTime;
            if (taskItem.geoFencesList == null)
                taskItem.geoFencesList = new List<GeoFenceForTask>();
            taskItem.geoFencesList.Clear();
            foreach (RTaskGeofence tgf in newTaskInfo.Task.Geofences)
            {
                taskItem.geoFencesList.Add(new GeoFenceForTask()
                {
                    GFGuid = tgf.ID,
                    DepartureAfter = tgf.DepartureST,
                    DepartureBefore = tgf.DepartureET,
                    ArrivalAfter = tgf.ArriveST,
                    ArrivalBefore = tgf.ArriveET,
                });
            }

            // Adds a history entry for the assigned task. A missing value, or one that is not a
            // PropertyTable such as a single Guid, is replaced by a new table, so the previous
            // value is lost.
            RegistryProperty rp = new RegistryProperty(TASK_PROPERTY_NAME);
            settings.GetPropsTable(ElementType.NDevice, deviceID, ElementType.Null, true, rp, false);
            if (rp.value == null)
                rp.value = new PropertyTable(PropType.pt_task);
            else if (!(rp.value is PropertyTable))
                // Неправильное значение... Обрезаем историю до текущего момента
                rp.value = new PropertyTable(PropType.pt_task);
            ((PropertyTable)rp.value).addEntry(new PropertyTableItem() { startDT = newTaskInfo.Start, endDT = newTaskInfo.End, value = newTaskInfo.Task.ID });

            // Saves the modified property. Without this call the new entry would exist only in rp.
            settings.SetPropsTable(ElementType.NDevice, deviceID, ElementType.Null, rp, false);
        }
        #endregion

        #region Buggy ReGrabber

        public Dictionary<Guid, RDataRange> GetDataRanges(REnumDevices devices, Guid[] devicePelriMex)
        {
            // The folder setting is a ';'-separated list, and empty parts are dropped. For
            // example, "A;;B" gives two folders.
            string[] dataFolders = (settings.CurrentDeviceDatabase.Module as IDeviceDataBase).GetDataFolder(settings.CurrentDeviceDatabase.ShellProvider).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            var result = new Dictionary<Guid, RDataRange>();
            // Duplicates are removed because Dictionary.Add would throw on a repeated ID. PelriMex
            // absent from the device list are skipped.
            foreach (var uid in devicePelriMex.Distinct().ToArray())
            {
                RDeviceItem item = devices.Items.FirstOrDefault(p => p.ID == uid);
                if (item == null)
                    continue;
                result.Add(uid, getFileDataRange(uid, item, dataFolders));
            }
            return result;
        }
        /// <summary>
        /// The serial is zero-padded to seven digits, so 1234 gives "0001234", and files are looked
        /// up in &lt;dataPath&gt;/&lt;serial&gt; as serial*.*bin. The first existing folder wins,
        /// even an empty one. If no folder exists, Files stays unset and LastModified keeps its
        /// default.
        /// </summary>
        private static RDataRange getFileDataRange(Guid deviceId, RDeviceItem item, string[] dataPaths)
        {
            RDataRange drange = new RDataRange() { ID = deviceId, Name = item.Name, Serial = item.Serial };

            foreach (string dataPath in dataPaths)
            {
                string sn = item.Serial.ToString("D7");
                string path = dataPath + System.IO.Path.DirectorySeparatorChar.ToString() + sn;
                if (!Directory.Exists(path))
                    continue;
                var fiList = Directory.EnumerateFiles(path, sn + "*.*bin").Select(p => new FileInfo(p)).ToArray();
                drange.Files = fiList.OrderBy(p => p.Name)
                    .Select(p => new RDataRangeItem() { File = System.IO.Path.GetFileName(p.Name), Length = (int)p.Length, LastModified = p.LastWriteTimeUtc }).ToArray();
                // A folder with no matching file gives DateTime.MinValue.
                drange.LastModified = fiList.Any() ? fiList.Max(p => p.LastWriteTimeUtc) : DateTime.MinValue;
                break;
            }
            return drange;
        }

        #endregion

        /// <summary>
        /// Collects stages from the individual settings of each installed StagesViewer module,
        /// flattened in module order. Settings that convert to null or have no tabs are skipped,
        /// and tabs whose filter is Any are excluded.
        /// </summary>
        public RDeviceInfo GetDevicesInfo()
        {
            return new RDeviceInfo()
            {
                Stages = settings.InstalledModules.Where(p => p.ModuleInfo.TypeName == "StagesViewer")
                    .Select(p => p.IndividualSettings.To<ModIndSettings>())
                    .Where(p => p?.listParamTabStages != null && p.listParamTabStages.Any())
                    .SelectMany<ModIndSettings, RDeviceStage>(s1 =>
                    {
                        return s1.listParamTabStages
                        .Where(p => p.filter != ParametersFilter.Any)
                        .Select(ts => ClassFactory.RDeviceStage(ts));
                    }).ToArray(),
            };
        }
    }
}
#pragma warning restore 108
#pragma warning restore 1591
