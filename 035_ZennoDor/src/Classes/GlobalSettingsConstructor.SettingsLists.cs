/*
 * Builds and checks per-element settings for a global configuration, proposes links between
 * installed modules, and maps task GUIDs to masked GUIDs. The fill and compile methods work on a
 * GlobalSettings instance: they add or remove settings on device and task nodes, record each
 * touched GUID in a shared set or container, and optionally append a CompileValidateResult message
 * for it. A bool they return or set by ref reports whether any node was touched. getPossibleLinks
 * only reads the installed modules and returns the proposed links.
 */
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Classes;

public partial class GlobalSettingsConstructor
{
    private void fillSettingsLists(GlobalSettings globalSettings, ElementNode[] arr, InstalledModule sender, ElementType elmType, ref bool isValidconfig, List<CompileValidateResult>? errorlist, HashSet<Guid> changedElements)
    {
        // Only arr[0] receives group-level settings; every PIDGroup element in arr, including
        // arr[0], also receives element-level settings in the loop below.
        if (arr.Length == 0) return;
        {
            ElementNode target = arr[0];
            // A true return from addNewSettings marks the config as changed, records the node and
            // adds a message; false leaves all three untouched.
            if (target.GrpComSettings.addNewSettings(sender, SettingsType.CommonSettings, elmType, true))
            {
                isValidconfig = true;
                changedElements.Add(target.GUID);
                errorlist?.Add(new CompileValidateResult(globalSettings, target.GUID, elmType, target.Name, sender.GUID, sender.Name, ["Can't set comon settings"]));
            }
            if (target.GrpIndSettings.addNewSettings(sender, SettingsType.IndividualSettings, elmType, true))
            {
                isValidconfig = true;
                changedElements.Add(target.GUID);
                errorlist?.Add(new CompileValidateResult(globalSettings, target.GUID, elmType, target.Name, sender.GUID, sender.Name, ["Can't set individual settings"]));

            }
        }
        for (int i = 0; i < arr.Length; i++)
        {
            var target = arr[i];
            if (target.Type != GroupNodeType.PIDGroup)
                continue;

            if (target.ElmComSettings.addNewSettings(sender, SettingsType.DeviceSettings, elmType, false))
            {
                isValidconfig = true;
                changedElements.Add(target.GUID);
                errorlist?.Add(new CompileValidateResult(globalSettings, target.GUID, elmType, target.Name, sender.GUID, sender.Name, [$"PID settings is not installed for {elmType}"]));
            }

            if (target.ElmIndSettings.addNewSettings(sender, SettingsType.InputSettings, elmType, false))
            {
                isValidconfig = true;
                changedElements.Add(target.GUID);
                errorlist?.Add(new CompileValidateResult(globalSettings, target.GUID, elmType, target.Name, sender.GUID, sender.Name, [$"{elmType} Input settings is not installed "]));
            }
        }
    }

    /// <summary>
    /// Keys are indices into installedModules, and only modules with at least one proposal get a
    /// key. Each tuple holds the slot index, the property, the single candidate module and whether
    /// the slot is an auto-link slot.
    /// </summary>
    public Dictionary<int, List<Tuple<int, PropertyLinkInfo, InstalledModule, bool/*AutoLink*/>>> getPossibleLinks(GlobalSettings globalSettings)
    {
        Dictionary<int, List<Tuple<int, PropertyLinkInfo, InstalledModule, bool>>> dictionary = new(globalSettings.installedModules.Count);

        for (int i = 0; i < globalSettings.installedModules.Count; i++)
        {
            var wannabeListener = globalSettings.installedModules[i];
            List<Tuple<int, PropertyLinkInfo, InstalledModule, bool>> linktoThis = [];
            var PropList = wannabeListener.LinkedModules;
            if (PropList == null) continue;
            var tp = wannabeListener.ModuleInfo.Type;
            // index1 counts properties this module links directly, and index2 counts properties it
            // links through a child module. For properties P0, P1 and P2 where only P0 and P2
            // accept this module's type, P0 maps to slot 0 and P2 to slot 1.
            int index1 = 0, index2 = 0;


            var props = InstalledModule.PropertiesList;
            for (int propInd = 0; propInd < props.Length; propInd++)
            {
                PropertyLinkInfo prop = props[propInd];
                if (prop.LinkedBy.Any(type => type.IsAssignableFrom(tp)))
                {
                    if (wannabeListener.LinkedModules[index1] == null)
                    {
                        // A link is proposed only for an empty slot and only when exactly one
                        // installed module fits the property, so two or more candidates give no
                        // proposal.
                        if (globalSettings.installedModules.Count(modp => { return prop.Property.IsAssignableFrom(modp.ModuleInfo.Type); }) == 1)
                        {
                            linktoThis.Add(new(index1, prop, globalSettings.installedModules.First(modp => prop.Property.IsAssignableFrom(modp.ModuleInfo.Type)), false));
                        }
                    }
                    // The counter advances for each matching property, filled or not, so slot
                    // indices stay aligned with LinkedModules.
                    index1++;
                    continue;
                }
                // Properties that do not take this module directly may still take a linked module
                // that has a parentModule; those use AutoLinkedModules and index2.
                if (wannabeListener.LinkedModules.Any(mod => mod?.parentModule != null && prop.LinkedBy.Any(type => type.IsAssignableFrom(mod.ModuleInfo.Type))))
                {
                    if (wannabeListener.AutoLinkedModules[index2] == null)
                    {
                        if (globalSettings.installedModules.Count(modp => { return prop.Property.IsAssignableFrom(modp.ModuleInfo.Type); }) == 1)
                        {
                            linktoThis.Add(new(index2, prop, globalSettings.installedModules.First(modp => prop.Property.IsAssignableFrom(modp.ModuleInfo.Type)), true));
                        }
                    }
                    index2++;
                }
            }
            if (linktoThis.Count > 0)
            {
                dictionary.Add(i, linktoThis);
            }
        }
        return dictionary;
    }

    /// <summary>
    /// XORs the source GUID bytewise with the mask, or with the compare bytes when no mask is
    /// given. Applying it twice with the same mask gives back the source.
    /// </summary>
    private Guid maskGuid(Guid source, Guid mask = default)
    {
        byte[] result = new byte[compare.Length];
        byte[] sourceBytes = source.ToByteArray();
        byte[] maskBytes = mask != default ? mask.ToByteArray() : compare;
        for (int i = 0; i < maskBytes.Length; i++)
        {
            result[i] = (byte)(sourceBytes[i] ^ maskBytes[i]);
        }
        return new Guid(result);
    }

    private bool compileNestedModules(GlobalSettings newGlobalSettings, List<CompileValidateResult>? errorlist, ChangedElementsContainer changedGuids)
    {
        var targetList = newGlobalSettings.techControlModule;
        var moduleInfo = targetList?.ModuleInfo;


        if (targetList == null || moduleInfo == null) return false;
       
        var _targetArray = newGlobalSettings.Devices.Nodes;
        bool isValidconfig = false;
        if (_targetArray?.Length > 0)
            foreach (var element in _targetArray)
            {
                var o = element?.ElmComSettings?.Settings;
                // Nodes with no settings entry for the tech-control module are skipped, as are
                // entries that are null.
                if (o == null || !o.TryGetValue(moduleInfo, out var el) || el is null) continue;
                else
                {
                    // Only an empty entry whose removeSettings call returns 0 marks the node
                    // changed and reaches the message below; non-empty entries and other return
                    // values skip the node.
                    if (el.Length != 0 || element!.ElmComSettings!.removeSettings(targetList, -1) != 0) continue;
                    isValidconfig = true;
                    changedGuids.ChangedDevices.Add(element.GUID);
                }
                errorlist?.Add(new CompileValidateResult(newGlobalSettings, element.GUID, ElementType.Device, element.Name, targetList.GUID, targetList.Name, new List<string>() { "Made iteration over all installed modules because of 'needless' empty list of settings" }));
            }
        return isValidconfig;
    }

    private bool fillTasksList(GlobalSettings newGlobalSettings, List<CompileValidateResult>? errorlist, ChangedElementsContainer changedGuids)
    {
        List<ElementNode> tempList;
        var tasks = newGlobalSettings.Tasks.Nodes;
        // First throws if no task node has the ExtendableGroup type; the root device lookup below
        // behaves the same way.
        var dataHandlerSettings = tasks.First(task => task.Type == GroupNodeType.ExtendableGroup).GrpComSettings?.getSettings(newGlobalSettings.deviceDataHandlerModule) as IAutoGRAPHSettings[];

        ElementNode[] targetArray = newGlobalSettings.Devices.Nodes;
        // A data-handler settings array of three or more entries ends the method with no change to
        // the tasks.
        if (dataHandlerSettings != null && dataHandlerSettings.Length >= 3)
        { 
            return false;
        }

        var rootDevice = targetArray.First(elm => elm.Type == GroupNodeType.ExtendableGroup);

        tempList = tasks.ToList();

        // Both updates work on one shared copy of the tasks, starting from the root device, and
        // that copy replaces Tasks only after FillChildrens has run.
        UpdateChildrenSettings(newGlobalSettings, new ElementNode[] { rootDevice }, tempList, errorlist, changedGuids);
        UpdateGroupSettings(newGlobalSettings, new ElementNode[] { rootDevice }, tempList, errorlist, changedGuids);
       
        GarraTix.GroupOrElementInfoExtenders.FillChildrens(tempList);

        newGlobalSettings.Tasks.Set(tempList.ToArray());
        return true;
    }

    /// <summary>
    /// Walks up from tempInsertNode until it finds a node whose fifth data-handler setting is a
    /// TasksSettings listing taskGUID, then returns that node's GUID XORed with taskGUID. If no
    /// such node exists, or the walk hits a parent that is not an ElementNode, taskGUID is returned
    /// unchanged.
    /// </summary>
    private Guid resolveTaskGuid(GlobalSettings globalSettings, ElementNode? tempInsertNode, Guid taskGUID)
    {
        Guid temp = taskGUID;
        if (tempInsertNode == null) return temp;

        var tempObj = tempInsertNode.GrpComSettings?.getSettings(globalSettings.deviceDataHandlerModule) as IAutoGRAPHSettings[];
                
        // Arrays of four or fewer entries have no index 4, so the walk moves on to the parent.
        if (tempObj == null || tempObj.Length <= 4) return resolveTaskGuid(globalSettings, tempInsertNode.Parent as ElementNode, temp);
        if ((tempObj[4] is TasksSettings tests) && tests.TasksList.Any(tmt => tmt.guidTask == temp))
        {
            return maskGuid(tempInsertNode.GUID, temp);
        }
        return resolveTaskGuid(globalSettings, tempInsertNode.Parent as ElementNode, temp);
    }
}
