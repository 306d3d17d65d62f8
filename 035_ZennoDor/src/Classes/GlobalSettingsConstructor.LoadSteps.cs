/*
 * Walks a tree of element groups and nodes to rewrite geo references and to turn per-device task
 * lists into standalone task elements, and loads geo-fences from a store. UpdateGroupSettings
 * swaps each Guid in geo-code-list properties for the result of ReplaceCachedObject.
 * UpdateChildrenSettings builds new task nodes under group nodes that addElement creates to mirror
 * each device's ancestors. It records every new node in addedElements, compileResult and
 * changedElementsContainer, then removes or empties the device's original tasks. LoadGeofences
 * fills the geo-fence collection and converts the store a second time if any element lacks cached
 * data, and the remaining virtual methods are hooks for derived types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.PropertiesRegistry;
using DataLoader;

namespace ZennoDor.Classes
{
    public partial class GlobalSettingsConstructor
    {
        /// <summary>
        /// Recurses depth-first, so the whole subtree is visited even when this node has no
        /// settings. addedElements, compileResult and changedElementsContainer are only handed on
        /// to the recursive call here.
        /// </summary>
        private void UpdateGroupSettings(GlobalSettings globalSettings, IEnumerable<GroupOrElementInfo> rootElementGroup, List<ElementNode> addedElements, List<CompileValidateResult> compileResult, ChangedElementsContainer changedElementsContainer)
        {
            foreach (var item in rootElementGroup)
            {
                if (item.Children != null)
                    UpdateGroupSettings(globalSettings, item.Children, addedElements, compileResult, changedElementsContainer);
                if (!(item is ElementNode element) || element.GrpComSettings == null)
                    continue;
                // Only the first settings object from the properties registry module is examined.
                // A result that is not a settings array, or is an empty one, skips the node.
                if (!(element.GrpComSettings.getSettings(globalSettings.propertiesRegistryModule) is IAutoGRAPHSettings[] groupSetting) || groupSetting.Length == 0)
                    continue;
                if (!(groupSetting[0] is GrpComSettings groupProperties) || groupProperties.properties == null)
                    continue;
                foreach (var groupProperty in groupProperties.properties)
                {
                    // Only GeoCodeList properties hold geo references, so all other property types
                    // are left as they are.
                    if (groupProperty.type != PropType.GeoCodeList)
                        continue;

                    // A GeoCodeList value is either a single Guid or a PropertyTable whose entries
                    // hold Guids. Values of any other type, in either form, are left unchanged.
                    PropertyTable subTable = groupProperty.value as PropertyTable;
                    if (subTable == null)
                    {
                        if (groupProperty.value is Guid the_geo)
                            groupProperty.value = ReplaceCachedObject(globalSettings, element, the_geo);
                    }
                    else
                    {
                        foreach (var entry in subTable.Entries)
                        {
                            if (entry.value is Guid cargos)
                                entry.value = ReplaceCachedObject(globalSettings, element, cargos);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike UpdateGroupSettings, each node is handled before its children. The continue
        /// statements below also skip recursion, so the subtree under a non-ElementNode item, or
        /// under a node without GrpComSettings, is never visited.
        /// </summary>
        private void UpdateChildrenSettings(GlobalSettings globalSettings, IEnumerable<GroupOrElementInfo> rootElementGroup, List<ElementNode> addedElements, List<CompileValidateResult> compileResult, ChangedElementsContainer changedElementsContainer)
        {
            foreach (var item in rootElementGroup)
            {
                if (!(item is ElementNode element))
                    continue;
                if (element.GrpComSettings == null)
                    continue;
                // The tasks must sit in slot 4 of the device data handler module's settings. With
                // fewer than five settings, or another type in that slot, the node gets no task
                // handling but its children are still visited.
                if (element.GrpComSettings.getSettings(globalSettings.deviceDataHandlerModule) is IAutoGRAPHSettings[] groupSetting && groupSetting.Length > 4
                    && groupSetting[4] is TasksSettings tasksSettings)
                {
                    bool changed = false;
                    if (tasksSettings.TasksList.Count > 0)
                    {
                        foreach (TaskItem task in tasksSettings.TasksList)
                        {
                            // Called once per task but yields the same group each time after the
                            // first, because addElement finds the group already in addedElements
                            // by its masked GUID.
                            var taskGroup = addElement(globalSettings, element, addedElements, compileResult, changedElementsContainer);

                            // Creating new element
                            ElementNode newTask = new ElementNode(task.caption)
                            {
                                GUID = maskGuid(element.GUID, task.TaskGuid),
                                Parent = taskGroup,
                                Type = GroupNodeType.ElementNode
                            };

                            // Creating begining element
                            TasksBeginningSettings tasksBeginning = new TasksBeginningSettings()
                            {
                                BeginningTime = task.BeginningTime,
                                BeginSettings = task.BeginSettings
                            };

                            // Creating ending element
                            TasksEndingSettings tasksEnding = new TasksEndingSettings()
                            {
                                EndingTime = task.EndingTime,
                                EndSettings = task.EndSettings
                            };

                            TasksViolationSettingsGrpCom violationSettings = new TasksViolationSettingsGrpCom() { ViolationSettings = task.ViolationSettings };

                            TasksStepsSettings stepsSetting = new TasksStepsSettings()
                            {
                                BodyTime = task.BodyTime,
                                geoFencesList = task.geoFencesList,
                                StrictOrder = task.StrictOrder
                            };

                            // Beginning, ending and violation settings go into the new node's
                            // group-level container, while the steps go into its element-level
                            // container, both under the device data handler module.
                            IAutoGRAPHSettings[] taskSettings = new IAutoGRAPHSettings[] { tasksBeginning, tasksEnding, violationSettings };
                            IAutoGRAPHSettings[] stepsSettings = new IAutoGRAPHSettings[] { stepsSetting };
                            newTask.GrpComSettings.addSettings(globalSettings.deviceDataHandlerModule, taskSettings);
                            newTask.ElmComSettings.addSettings(globalSettings.deviceDataHandlerModule, stepsSettings);

                            // The logged message is the loaded-tasks text followed by the source
                            // device's name.
                            compileResult.Add(new CompileValidateResult(globalSettings, newTask.GUID, ElementType.TASK, newTask.Name, globalSettings.deviceDataHandlerModule.GUID, globalSettings.deviceDataHandlerModule.Name, new List<string>() { Strings.Tasks_loaded + element.Name }));
                            changedElementsContainer.ChangedTasks.Add(newTask.GUID);
                            addedElements.Add(newTask);
                        }
                    }
                    // A device with a parent has its whole tasks slot nulled in the returned array
                    // and is always reported, even with zero tasks. A root device only has its
                    // list cleared, and is reported only if the list had items. For example, a
                    // root device with an empty list produces no report.
                    if (element.Parent != null)
                    {
                        groupSetting[4] = null;
                        changed = true;
                    }
                    else if (tasksSettings.TasksList.Count > 0)
                    {
                        tasksSettings.TasksList.Clear();
                        changed = true;
                    }
                    if (changed)
                    {
                        changedElementsContainer.ChangedDevices.Add(element.GUID);
                        compileResult.Add(new CompileValidateResult(globalSettings, element.GUID, ElementType.DEVICE, element.Name, globalSettings.deviceDataHandlerModule.GUID, globalSettings.deviceDataHandlerModule.Name, new List<string>() { Strings.Tasks_removed }));
                    }
                }

                // Children are visited after the node with the same accumulators, so their task
                // groups can reuse groups already added for ancestors.
                if (item.Children != null)
                    UpdateChildrenSettings(globalSettings, item.Children, addedElements, compileResult, changedElementsContainer);
            }
        }

        /// <summary>
        /// Returns a group node mirroring elementInformation, creating any missing ancestor groups
        /// first. For device D under group G under a root R, addElement(D) misses D's masked GUID
        /// and calls addElement(G), which calls addElement(R). That call returns the first existing
        /// group, G' is created under it, then D' under G'.
        /// </summary>
        private GroupOrElementInfo addElement(GlobalSettings globalSettings, GroupOrElementInfo elementInformation, List<ElementNode> addedElements, List<CompileValidateResult> compileResult, ChangedElementsContainer changedElementsContainer)
        {
            GroupOrElementInfo parentOfElement = elementInformation.Parent;

            // First throws when addedElements holds no GroupNode, so callers must seed it with one
            // before any root-level element is processed.
            if (parentOfElement == null)
                return addedElements.First(elm => elm.Type == GroupNodeType.GroupNode);

            // Masking with Guid.Empty gives each source element one stable group GUID, which lets
            // repeated calls find the same group.
            Guid groupGuid = maskGuid(elementInformation.GUID, Guid.Empty);

            ElementNode knownElement = addedElements.FirstOrDefault(elm => elm.GUID == groupGuid);
            if (knownElement != null)
                return knownElement;

            var compiledElement = addElement(globalSettings, elementInformation.Parent, addedElements, compileResult, changedElementsContainer);
            var element = new ElementNode(elementInformation.Name)
            {
                GUID = groupGuid,
                Parent = compiledElement,
                Type = GroupNodeType.GroupNode
            };
            addedElements.Add(element);
            // Created groups are reported as TASK elements and counted among changed tasks, like
            // the task nodes themselves.
            compileResult.Add(new CompileValidateResult(globalSettings, groupGuid, ElementType.TASK, elementInformation.Name, globalSettings.deviceDataHandlerModule.GUID, globalSettings.deviceDataHandlerModule.Name, new List<string>() { Strings.Tasks_groupCreated + elementInformation.Name }));
            changedElementsContainer.ChangedTasks.Add(groupGuid);
            return element;
        }

        /// <summary>
        /// Writes every message of every result as a warning, in list order.
        /// </summary>
        protected virtual void OutputRecompLog(List<CompileValidateResult> recompLog)
        {
            foreach (var item in recompLog)
            {
                foreach (var message in item.GetMessages())
                    GlobalSettings.LogWarn(message);
            }
        }

        /// <summary>
        /// Creates a PhotoStorage only when none is set, so an existing one is kept.
        /// </summary>
        protected virtual void SetPhotoStorage(GlobalSettings newGlobalSettings)
        {
            var targetObject1 = newGlobalSettings;

            if (targetObject1.PhotoStorage == null)
                targetObject1.PhotoStorage = new PhotoStorage(newGlobalSettings);
        }

        /// <summary>
        /// The empty virtual methods from here on do nothing in this class, and derived classes
        /// override them to supply behaviour.
        /// </summary>
        protected virtual void ExtraPartLoadScheme(GlobalSettings newGlobalSettings, SchemeLoadingResult loadingResult, Dictionary<InstalledModule, string> exceptions, List<InstalledModule> linkFiredModules, ChangedElementsContainer changedElementsContainer)
        {
        }
        protected virtual void OleInitialization()
        {
        }
        protected virtual void HandleException(string str)
        {
        }

        protected virtual void RestoreClassicMenu()
        {
        }

        /// <summary>
        /// Converts the store to nodes and installs them, then checks cached data on element nodes
        /// only, skipping group nodes.
        /// </summary>
        public virtual void LoadGeofences(GlobalSettings globalSettings, ElementsStore geoFencesStore)
        {
            var targ199 = ElementNodeExtenders.ToElementNodeList(geoFencesStore, ElementType.GEOCODE, globalSettings);
            globalSettings.GeoFences.Set(targ199);
            bool updateStore = false;
            ElementNode[] geoFenceNodes = globalSettings.GeoFences.Nodes;
            ElementNode geoFenceNode;
            int i;
            for (i = 0; i < geoFenceNodes.Length; i++)
            {
                geoFenceNode = geoFenceNodes[i];
                if (geoFenceNode.Type != GroupNodeType.ElementNode)
                    continue;
                // The scan stops at the first element whose geoCache is still null after
                // setCachedInformation, since one miss is enough to force the second conversion.
                geoFenceNode.setCachedInformation();
                if (null == geoFenceNode.geoCache)
                {
                    updateStore = true;
                    break;
                }
            }
            if (updateStore)
            {
                // The replacement store keeps the same groups with null as its second argument. It
                // is converted and installed once, with no second cache check, and the event is
                // logged at fatal level.
                geoFencesStore = new ElementsStore(geoFencesStore.Groups, null);
                var targ200 = ElementNodeExtenders.ToElementNodeList(geoFencesStore, ElementType.GEOCODE, globalSettings);
                globalSettings.GeoFences.Set(targ200);
                GlobalSettings.LogFatal(Strings.GeoFences_cacheRebuilt, null, null);
            }
        }
        /// <summary>
        /// These folder-based loaders are empty here. The string overload of LoadGeofences is
        /// separate from the store-based one above.
        /// </summary>
        protected virtual void LoadDevices(GlobalSettings globalSettings, string carlistFolder)
        {
        }
        protected virtual void LoadGeofences(GlobalSettings globalSettings, string pointsFolder)
        {
        }

    }
}
