/*
 * Models a scheduled task as a begin container, an end container, a list of violation settings,
 * three optional times, a strict-order flag and a list of step geofences, all kept as plain fields
 * behind properties. TaskItem is filled either field by field or from the four grouped settings
 * objects, such as TasksBeginningSettings, that its second constructor takes. Its query methods
 * walk those containers to collect the parameter names and geofence guids the task uses.
 * GetUsedGeoFencesList also resolves guid-plus-value pairs against the device-parameter tree
 * through the supplied IZennoDor. TaskParameterItem is a separate row type whose caption is
 * prefixed with its group's caption.
 */
using System.ComponentModel;
using GarraTix;
using DryIoc;
using MsgPack.Serialization;
using Newtonsoft.Json;
using Polenter.Serialization;
using System;
using System.Collections.Generic;
using ZennoDor.Classes;
using System.Linq;


namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Task definition; every persisted property is backed by a private field, and the computed
    /// aliases and caption are marked so the serializers skip them.
    /// </summary>
    public class TaskItem
    {
        private Guid taskGuid;
        private StoreMultiCaption descriptionValue;
        private TimeSpan? beginningTime;
        private TaskContainerSettings beginSettings;
        private TimeSpan? endingTime;
        private TaskContainerSettings endSettings;
        private List<TaskViolationSettings> violationSettingsList;
        private TimeSpan? bodyTime;
        private bool strictOrder;
        private List<GeoFenceForTask> geoFences;

        public Guid TaskGuid
        {
            get
            {
                return this.taskGuid;
            }
            set
            {
                this.taskGuid = value;
            }
        }

        /// <summary>The task's guid (TaskGuid) under the names the tasks' lookups read it by.</summary>
        [MessagePackIgnore, ExcludeFromSerialization, JsonIgnore]
        public Guid guidTask => TaskGuid;

        /// <summary>
        /// A second alias of TaskGuid; with the three ignore attributes only TaskGuid itself is
        /// written out.
        /// </summary>
        [MessagePackIgnore, ExcludeFromSerialization, JsonIgnore]
        public Guid UnitGUID => TaskGuid;

        /// <summary>
        /// Stored in JSON under the name "_description"; caption below is the locale-aware view
        /// over it.
        /// </summary>
        [JsonProperty("_description")]
        public StoreMultiCaption description
        {
            get
            {
                return this.descriptionValue;
            }
            set
            {
                this.descriptionValue = value;
            }
        }
        /// <summary>
        /// Resolved from the DI container's current scope on every read, so the caption follows
        /// whatever locale is active at call time.
        /// </summary>
        [MessagePackIgnore]
        [ExcludeFromSerialization]
        [JsonIgnore]
        private string locale => GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<GarraTix.ILocale>().Locale;

        /// <summary>
        /// Reads and writes the description entry stored under the empty key for the current
        /// locale.
        /// </summary>
        [MessagePackIgnore]
        [ExcludeFromSerialization]
        [JsonIgnore]
        public string caption
        {
            get
            {
                return GarraTix.MultiCaptionExtenders.get(description, string.Empty, locale);
            }
            set
            {
                // The store is created on first write so a caption can be set on a task that has
                // no description yet.
                if (description == null)
                {
                    description = new GarraTix.StoreMultiCaption();
                }
                GarraTix.MultiCaptionExtenders.set(description, string.Empty, value, locale);

                // When the store reports empty after the write, the field is reset to null.
                if (description.IsEmpty())
                {
                    description = null;
                }
            }
        }
        public TimeSpan? BeginningTime
        {
            get
            {
                return this.beginningTime;
            }
            set
            {
                this.beginningTime = value;
            }
        }
        public TaskContainerSettings BeginSettings
        {
            get
            {
                return this.beginSettings;
            }
            set
            {
                this.beginSettings = value;
            }
        }
        public TimeSpan? EndingTime
        {
            get
            {
                return this.endingTime;
            }
            set
            {
                this.endingTime = value;
            }
        }
        public TaskContainerSettings EndSettings
        {
            get
            {
                return this.endSettings;
            }
            set
            {
                this.endSettings = value;
            }
        }
        public List<TaskViolationSettings> ViolationSettings
        {
            get
            {
                return this.violationSettingsList;
            }
            set
            {
                this.violationSettingsList = value;
            }
        }
        public TimeSpan? BodyTime
        {
            get
            {
                return this.bodyTime;
            }
            set
            {
                this.bodyTime = value;
            }
        }
        public bool StrictOrder
        {
            get
            {
                return this.strictOrder;
            }
            set
            {
                this.strictOrder = value;
            }
        }
        public List<GeoFenceForTask> geoFencesList
        {
            get
            {
                return this.geoFences;
            }
            set
            {
                this.geoFences = value;
            }
        }

        /// <summary>
        /// New task: fresh guid and empty violation and geofence lists, while BeginSettings,
        /// EndSettings and all three times stay null.
        /// </summary>
        public TaskItem()
        {
            this.TaskGuid = Guid.NewGuid();
            this.ViolationSettings = new System.Collections.Generic.List<TaskViolationSettings>();
            this.geoFencesList = new List<GeoFenceForTask>();
        }

        /// <summary>
        /// Copies each field from the group that owns it: times and containers from the begin and
        /// end groups, strict order, body time and geofences from the steps group. Any null
        /// argument throws NullReferenceException on its first member access.
        /// </summary>
        public TaskItem(Guid taskGuidValue,
            TasksBeginningSettings beginningSettings,
            TasksEndingSettings endingSettings,
            TasksViolationSettingsGrpCom violationSettings,
            TasksStepsSettings stepsSettings)
        {
            this.TaskGuid = taskGuidValue;
            this.ViolationSettings = violationSettings.ViolationSettings;
            this.EndingTime = endingSettings.EndingTime;
            this.StrictOrder = stepsSettings.StrictOrder;
            this.BeginSettings = beginningSettings.BeginSettings;
            this.EndSettings = endingSettings.EndSettings;
            this.BodyTime = stepsSettings.BodyTime;
            this.geoFencesList = stepsSettings.geoFencesList;
            this.BeginningTime = beginningSettings.BeginningTime;
        }

        /// <summary>
        /// Parameter names referenced by the begin, end and violation containers; step geofences
        /// add no names. Distinct keeps the first occurrence, so begin ["a","b"] and end ["b","c"]
        /// give ["a","b","c"].
        /// </summary>
        public List<string> GetUsedParamsList()
        {
            List<string> outList = new List<string>();
            if (BeginSettings != null)
            {
                outList.AddRange(BeginSettings.GetUsedParamsList());
            }
            if (EndSettings != null)
            {
                outList.AddRange(EndSettings.GetUsedParamsList());
            }
            if (ViolationSettings != null)
            {
                // Each violation entry is dereferenced, so the list must not hold nulls.
                foreach (TaskViolationSettings item in ViolationSettings)
                {
                    outList.AddRange(item.GetUsedParamsList());
                }
            }

            return outList.Distinct().ToList();
        }

        /// <summary>
        /// The geofences the task names itself: those of its steps and those its conditions are met in.
        /// </summary>
        public IEnumerable<Guid> GetSystemGuids()
        {
            // A HashSet, so a guid named both by a step and by a condition is returned once.
            var result = new HashSet<Guid>();
            if (geoFencesList != null)
                result.UnionWith(geoFencesList.Select(a => a.GFGuid));
            // Recursive walk over a container tree that adds the guid of each condition node with
            // a non-empty GFGuid and then descends into childList; null nodes and null child lists
            // end that branch.
            void addConditions(TaskContainerSettings node)
            {
                if (node == null)
                    return;
                if (node is TaskConditionsSettings condition && condition.GFGuid != Guid.Empty)
                    result.Add(condition.GFGuid);
                if (node.childList != null)
                    foreach (var child in node.childList)
                        addConditions(child);
            }
            addConditions(BeginSettings);
            addConditions(EndSettings);
            if (ViolationSettings != null)
                foreach (var violation in ViolationSettings)
                    addConditions(violation.ConditionsList);
            return result;
        }

        /// <summary>
        /// Works in two passes: first it gathers (guid, value) pairs from begin, steps, violations
        /// and end, then it turns them into a set of guids using the device-parameter node list
        /// from shellProvider.
        /// </summary>
        public System.Collections.Generic.HashSet<Guid> GetUsedGeoFencesList(DeviceParameter[] crdDepParameters,
            GarraTix.IZennoDor shellProvider)
        {
            // Item2 of -1 marks a geofence guid to use as is. Item2 of 0 or more means Item1 names
            // a device-parameter node, and Item2 is the property value its elements must carry.
            System.Collections.Generic.HashSet<Tuple<Guid, int>> fencePelriMexAndTypes = new System.Collections.Generic.HashSet<Tuple<Guid, int>>();
            if (BeginSettings != null)
            {
                foreach (var item in BeginSettings.GetUsedGeoFencesAndTypesList(crdDepParameters))
                {
                    fencePelriMexAndTypes.Add(item);
                }
            }
            if (geoFencesList != null)
            {
                foreach (var item in geoFencesList.Select(a => a.GFGuid))
                {
                    // Step geofences are direct guids, so they are tagged -1 and are never
                    // resolved against the tree.
                    fencePelriMexAndTypes.Add(new Tuple<Guid, int>(item, -1));
                }
            }
            if (ViolationSettings != null)
            {
                // Unlike GetSystemGuids, this dereferences each violation's ConditionsList
                // directly, so every entry and its ConditionsList must be non-null here.
                foreach (var item in ViolationSettings.SelectMany(a => a.ConditionsList.GetUsedGeoFencesAndTypesList(crdDepParameters)))
                {
                    fencePelriMexAndTypes.Add(item);
                }
            }
            if (EndSettings != null)
            {
                foreach (var item in EndSettings.GetUsedGeoFencesAndTypesList(crdDepParameters))
                {
                    fencePelriMexAndTypes.Add(item);
                }
            }

            System.Collections.Generic.HashSet<Guid> outList = new System.Collections.Generic.HashSet<Guid>();

            // Fetched once before the loop and shared by every pair that needs resolving.
            GroupOrElementInfo[] groups = shellProvider.GetElementNodes(GarraTix.ElementType.deviceParameter, Guid.Empty, true);

            foreach (var item in fencePelriMexAndTypes)
            {
                // Example: (F, -1) puts F straight into the result. (G, 3) looks for an entry with
                // GUID G in the returned array and adds each element beneath it whose property
                // equals 3. A pair whose guid matches no entry adds nothing.
                if (item.Item2 >= 0)
                {
                    var choosen = groups.FirstOrDefault(a => a.GUID == item.Item1);

                    if (choosen != null)
                    {
                        GetGeoFenceUsageFromGroup(choosen, item.Item2, outList, shellProvider);
                    }
                }
                else
                {
                    outList.Add(item.Item1);
                }
            }

            return outList;
        }

        /// <summary>
        /// Recursive resolver: a group passes the same value down to every child, and an element is
        /// added to usedFences only when its property table holds a matching value. Other node
        /// types are ignored.
        /// </summary>
        private static void GetGeoFenceUsageFromGroup(GroupOrElementInfo item, int paramValueInt,
            System.Collections.Generic.HashSet<Guid> usedFences, GarraTix.IZennoDor shellProvider)
        {
            switch (item.Type)
            {
                case GroupNodeType.Group:
                    if (item.Children == null)
                    {
                        break;
                    }
                    for (int i = 0; i < item.Children.Length; i++)
                    {
                        GetGeoFenceUsageFromGroup(item.Children[i], paramValueInt, usedFences, shellProvider);
                    }
                    break;
                case GroupNodeType.Element:
                    {
                        // The element's property table is requested from the registry each time,
                        // and a null table skips the element.
                        var prps = shellProvider.PropertiesRegistry.GetPropValueTables(GarraTix.ElementType.deviceParameter,
                            item.GUID, true);
                        if (prps == null)
                        {
                            break;
                        }
                        object prValue;

                        // The value is looked up under the key returned by yg.hwh; an element
                        // without that key is skipped.
                        if (!prps.TryGetValue(yg.hwh("", 60288), out prValue))
                        {
                            break;
                        }
                        // Only boxed decimals are compared: a stored 3m equals paramValueInt 3 and
                        // adds the guid, while a boxed int 3 fails the type test and is ignored.
                        if (prValue is decimal)
                        {
                            if ((decimal)prValue == paramValueInt)
                            {
                                usedFences.Add(item.GUID);
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Row describing a task parameter: ID and ParentID for tree placement, a name, a type, a usage
    /// count and an optional owning group.
    /// </summary>
    public class TaskParameterItem
    {
        private int idValue;
        private int parentIdValue;
        /// <summary>
        /// Group and caption text are read-only after construction, so Caption can change only
        /// through the group's own caption.
        /// </summary>
        private readonly DeviceParametersGroup groupItem;
        private readonly string captionText;
        private string nameValue;
        private TaskParameterType parameterTypeValue;
        private int countUsedValue;

        public int ID
        {
            get
            {
                return this.idValue;
            }
            set
            {
                this.idValue = value;
            }
        }

        public int ParentID
        {
            get
            {
                return this.parentIdValue;
            }
            set
            {
                this.parentIdValue = value;
            }
        }

        public string Name
        {
            get
            {
                return this.nameValue;
            }
            set
            {
                this.nameValue = value;
            }
        }

        public TaskParameterType ParameterType
        {
            get
            {
                return this.parameterTypeValue;
            }
            set
            {
                this.parameterTypeValue = value;
            }
        }

        public int CountUsed
        {
            get
            {
                return this.countUsedValue;
            }
            set
            {
                this.countUsedValue = value;
            }
        }
        /// <summary>
        /// Without a group this is the plain caption. With a group it is the group caption, then
        /// the separator string from yg.hwh, then the item's caption.
        /// </summary>
        public string Caption
        {
            get
            {
                if (this.groupItem == null)
                {
                    return this.captionText;
                }
                return this.groupItem.caption + yg.hwh("", 57834) + this.captionText;
            }
        }

        /// <summary>
        /// countUsed defaults to 0 when omitted; _groupItem may be null, in which case Caption has
        /// no prefix.
        /// </summary>
        public TaskParameterItem(int id, int parentId,
            DeviceParametersGroup _groupItem,
            string _caption, string name, TaskParameterType parameterType, int countUsed = 0)
        {
            this.ID = id;
            this.ParameterType = parameterType;
            this.groupItem = _groupItem;
            this.CountUsed = countUsed;
            this.captionText = _caption;
            this.Name = name;
            this.ParentID = parentId;
        }

        /// <summary>
        /// Any code that formats the item as a string gets the composed Caption.
        /// </summary>
        public override string ToString()
        {
            return this.Caption;
        }
    }
    /// <summary>
    /// The beginning part of a task's settings; TaskItem's second constructor copies its
    /// BeginningTime and BeginSettings.
    /// </summary>
    public class TasksBeginningSettings : GarraTix.IAutoGRAPHSettings
    {
        private TimeSpan? beginningTime;
        private TaskContainerSettings beginSettings;
        /// <summary>
        /// Explicit interface member that builds a new one-element array on each read.
        /// </summary>
        string[] GarraTix.IAutoGRAPHSettings.Descriptions => new string[] { yg.hwh("", 59435) };
        public TimeSpan? BeginningTime
        {
            get
            {
                return this.beginningTime;
            }
            set
            {
                this.beginningTime = value;
            }
        }

        public TaskContainerSettings BeginSettings
        {
            get
            {
                return this.beginSettings;
            }
            set
            {
                this.beginSettings = value;
            }
        }

        /// <summary>
        /// BeginSettings starts as an empty container rather than null, while BeginningTime stays
        /// null.
        /// </summary>
        public TasksBeginningSettings()
        {
            this.BeginSettings = new TaskContainerSettings();
        }
    }
}
