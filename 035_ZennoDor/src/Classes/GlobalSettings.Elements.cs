using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.Extenders;
using ZennoDor.Modules.MainImageSelector;
using ZennoDor.Modules.SerialNumberSelector;
using ZennoDor.Modules.TimeZoneSelector;

namespace ZennoDor.Classes
{
    // The settings lookups of the shell: a module's settings of the module itself or of an element or group of one of
    // the element lists (devices, geofences, drivers, implements, tasks), read and written through the node settings
    // that InstalledModuleExtenders reads and writes: an element's own settings (Common, Individual) or the settings
    // a node holds for its subtree (InElement, InIndExElm), inherited from the parents unless InheritType.Individual.
    // In the setup mode of a list (setupMode names it) the lookups go to the nodes being edited (ElementTreeViewNodes).
    public partial class GlobalSettings : ElementsContainerBase
    {
        private static readonly ElementType[] elementLists = { ElementType.Devices, ElementType.GeoFences, ElementType.Drivers, ElementType.Implements, ElementType.Tasks };

        /// <summary>
        /// The element list that the kind names, or for another kind (a group, a folder...) the list that holds guid;
        /// None when the settings are the module's own.
        /// </summary>
        private ElementType ElementListOf(ElementType element, Guid guid)
        {
            if (elementLists.Contains(element))
                return element;
            if (guid == Guid.Empty)
                return ElementType.None;
            foreach (var list in elementLists)
                if (GetElements(list)?.ElementGuids?.ContainsKey(guid) == true)
                    return list;
            return ElementType.None;
        }

        private static bool IsModuleIndividual(SettingsType type) =>
            type == SettingsType.individualSettings || type == SettingsType.Individual || type == SettingsType.InIndExElm
            || type == SettingsType.ModIndSetting || type == SettingsType.ModuleIndividual || type == SettingsType.ModuleIndividualSettings
            || type == SettingsType.MdlIndSettings
            // the device selector's panel: its column layout saved (gui) and its view options read (ModuleSettingsIndividual)
            || type == SettingsType.gui || type == SettingsType.ModuleSettingsIndividual
            // the charts' parameters tree reads its colours option so
            || type == SettingsType.PrecisionInfo;

        public IAutoGRAPHSettings[] GetMySettings(SettingsType type, ElementType element, Guid guid, InheritType inherit, InstalledModule iModule, ElementType setupMode = ElementType.None)
        {
            return GetPrevSettings(type, element, guid, inherit, iModule, setupMode, null, iModule?.CommonSettings, iModule?.IndividualSettings);
        }

        /// <summary>
        /// The settings as GetMySettings reads them, from the given element lists and, for the module's own settings,
        /// from the given module settings (the ones it had before a change).
        /// </summary>
        public IAutoGRAPHSettings[] GetPrevSettings(SettingsType type, ElementType element, Guid guid, InheritType inherit, InstalledModule iModule, ElementType setupMode,
            ElementSources sources, IAutoGRAPHSettings[] modComSettings, IAutoGRAPHSettings[] modIndSettings)
        {
            if (iModule == null)
                return null;
            ElementType list = ElementListOf(element, guid);
            if (list == ElementType.None)
                return type == SettingsType.ViewSettings ? iModule.ViewSettings : IsModuleIndividual(type) ? modIndSettings : modComSettings;
            if (sources?.ElementGuids == null)
                sources = CreateElementSources(list, this);
            bool setup = list == setupMode;
            // an element's ModCom settings (the data handler's ElmDevComSettings of a device) are its common ones
            if (type == SettingsType.Common || type == SettingsType.ModCom)
                return iModule.getElementCommonSettings(guid, sources.ElementGuids, sources.ElementTreeViewNodes, setup);
            if (type == SettingsType.Individual)
                return iModule.getElementIndividualSettings(guid, sources.ElementGuids, sources.ElementTreeViewNodes, setup);
            // a module's own settings of a node (the data handler's track settings) are its individual ones, the class's processing settings common
            if (type == SettingsType.InIndExElm || type == SettingsType.ModuleSettings || type == SettingsType.Correction)
                return iModule.getGroupableIndividualSettings(guid, inherit, sources.ElementGuids, sources.ElementTreeViewNodes, setup, out _);
            return iModule.getGroupableCommonSettings(guid, inherit, sources.ElementGuids, sources.ElementTreeViewNodes, setup, out _);
        }

        public SetSettingsResult SetMySettings(IAutoGRAPHSettings[] settings, SettingsType type, ElementType element, Guid guid, InstalledModule iModule, ElementType setupMode = ElementType.None)
        {
            if (iModule == null)
                return SetSettingsResult.NoModulesSet;
            ElementType list = ElementListOf(element, guid);
            if (list == ElementType.None)
            {
                if (type == SettingsType.ViewSettings)
                    iModule.ViewSettings = settings;
                else if (IsModuleIndividual(type))
                    iModule.IndividualSettings = settings;
                else
                    iModule.CommonSettings = settings;
                return SetSettingsResult.Ok;
            }
            var sources = CreateElementSources(list, this);
            bool setup = list == setupMode;
            if (type == SettingsType.Common)
                return iModule.setSettingsForGroupableCommon(guid, sources.ElementGuids, sources.ElementTreeViewNodes, setup, settings);
            if (type == SettingsType.Individual)
                return iModule.setSettingsForGroupableIndividual(guid, sources.ElementGuids, sources.ElementTreeViewNodes, setup, settings);
            if (type == SettingsType.InIndExElm)
                return iModule.setSettingsForInheritedIndividual(guid, sources.ElementGuids, sources.ElementTreeViewNodes, setup, settings);
            return iModule.setSettingsForInheritedCommon(guid, sources.ElementGuids, sources.ElementTreeViewNodes, setup, settings);
        }

        /// <summary>
        /// The node whose settings an element or group gets (itself or the parent it inherits them from); empty for the module's own settings.
        /// </summary>
        public Guid GetSettingsOwner(InstalledModule iModule, SettingsType type, ElementType element, Guid guid, ElementType setupMode)
        {
            ElementType list = ElementListOf(element, guid);
            if (iModule == null || list == ElementType.None)
                return Guid.Empty;
            var sources = CreateElementSources(list, this);
            return iModule.getInheritedId(type, guid, sources.ElementGuids, sources.ElementTreeViewNodes, list == setupMode);
        }

        public GroupOrElementInfo GetElementInfo(ElementType element, Guid guid, ElementType setupMode, ElementSources sources)
        {
            // another kind (a group, an element...) names the node of the list that holds it, as the settings lookups take it;
            // a guid no list holds (an empty one: none picked) names no node
            ElementType list = ElementListOf(element, guid);
            return list == ElementType.None ? null : ResolveElementInfo(list, guid, setupMode, sources);
        }

        /// <summary>
        /// The nodes under a node (the top nodes for an empty guid): its children, or with recursive all below it.
        /// </summary>
        public GroupOrElementInfo[] GetElementNodes(ElementType element, Guid parentGuid, ElementType setupMode, ElementSources sources, bool recursive)
        {
            return ResolveElementInfos(element, parentGuid, setupMode, sources, !recursive);
        }

        // an ElementNode array, as the properties registry's editors take the shell's nodes (GetElementNodes ... as ElementNode[])
        internal ElementNode[] GetNodeInfos(bool setup, Guid guid, ElementSources sources, bool first)
        {
            List<ElementNode> result = new List<ElementNode>();
            if (setup)
            {
                var children = sources.ElementTreeViewNodes.Values.Where(n => n.ParentID == guid).ToArray();
                foreach (var child in children)
                {
                    result.Add(new ElementNode(child, copySettings: false));
                    if (!first)
                        result.AddRange(GetNodeInfos(setup, child.ID, sources, false));
                }
            }
            else
            {
                var children = (sources.ElementNodes ?? new ElementNode[0]).Where(n => (n.Parent?.GUID ?? Guid.Empty) == guid).ToArray();
                foreach (var child in children)
                {
                    result.Add(child);
                    if (!first)
                        result.AddRange(GetNodeInfos(setup, child.GUID, sources, false));
                }
            }
            return result.ToArray();
        }

        public Dictionary<Guid, GroupOrElementInfo> GetElementGuids(ElementType element, ElementType setupMode)
        {
            var sources = CreateElementSources(element, this);
            if (element != setupMode || sources.ElementTreeViewNodes == null)
                return sources.ElementGuids;
            return sources.ElementTreeViewNodes.Values.ToDictionary(n => n.ID, n => (GroupOrElementInfo)new ElementNode(n, copySettings: false));
        }

        /// <summary>
        /// The elements of a list by their name (as the properties registry holds it), each with the periods it bore the name.
        /// </summary>
        public Dictionary<string, PropertyTable> GetElementStrPelriMex(ElementType element, ElementType setupMode)
        {
            return GetElements(element)?.ByString;
        }

        public SetSettingsResult SetImageProps(ElementType element, MainImageProps props, Guid guid, ElementType setupMode)
        {
            if (mainImageSelectorModule == null)
                return SetSettingsResult.NoModulesSet;
            return SetMySettings(new IAutoGRAPHSettings[] { new GrpElmComSettings { mainImage = props } }, SettingsType.InElement, element, guid, mainImageSelectorModule, setupMode);
        }

        public SetSettingsResult SetImageProps(ElementType element, Dictionary<Guid, MainImageProps> props, ElementType setupMode)
        {
            return SetEach(props, (guid, value) => SetImageProps(element, value, guid, setupMode));
        }

        public SetSettingsResult SetSerialNo(int? serialNo, Guid guid, ElementType setupMode)
        {
            if (serialNumberSelectorModule == null)
                return SetSettingsResult.NoModulesSet;
            return SetMySettings(new IAutoGRAPHSettings[] { new DevComSettings { serialNumber = serialNo } }, SettingsType.InElement, ElementType.Device, guid, serialNumberSelectorModule, setupMode);
        }

        public SetSettingsResult SetSerialNo(Dictionary<Guid, int?> serialNumbers, ElementType setupMode)
        {
            return SetEach(serialNumbers, (guid, value) => SetSerialNo(value, guid, setupMode));
        }

        /// <summary>
        /// A device's (or group's) time zone; null gives it the system's.
        /// </summary>
        public SetSettingsResult SetDeviceTimeZone(TimeZoneInfo timeZone, Guid guid, InheritType inherit, ElementType setupMode)
        {
            if (timeZoneSelectorModule == null)
                return SetSettingsResult.NoModulesSet;
            var settings = new GrpDevComSettings { useSystemTimeZone = timeZone == null };
            if (timeZone != null)
                settings.timeZoneId = timeZone.Id;
            return SetMySettings(new IAutoGRAPHSettings[] { settings }, SettingsType.InElement, ElementType.Device, guid, timeZoneSelectorModule, setupMode);
        }

        // The scheme's module settings whose modules the last opening loaded (GlobalSettingsConstructor.LoadSchemeModulesAsync).
        public List<SchemeStoreModule> schemeModules = new List<SchemeStoreModule>();

        // A change of the scheme made under the exclusive lock, off the caller's thread (as the overloads beside it).
        public async System.Threading.Tasks.Task ModifySchemeAsync(Action work)
        {
            await System.Threading.Tasks.Task.Run(() => InExclusiveWorking(work));
        }

        // A module name is a key: not empty, only letters, digits and underscores (as ModuleInfoAttribute.ToKey makes it).
        public bool IsModuleNameCorrect(string name) => !string.IsNullOrWhiteSpace(name) && ModuleInfoAttribute.ToKey(name) == name;

        // No other installed module (the given one aside) has the name.
        public bool IsModuleNameUnique(string name, InstalledModule module = null) =>
            !installedModules.Any(m => m != module && m.Name == name);

        // The type of the module being created (set while a top module is created, before its constructor runs).
        public Type CurrentModuleTypeToCreate;

        // A log line for a failure: the message and the exception's text.
        public static string logMessage(string message, Exception ex)
        {
            if (ex == null)
                return message;
            return string.IsNullOrEmpty(message) ? ex.ToString() : message + ": " + ex;
        }

        // A folder path as the settings store it: environment variables expanded, without a trailing separator.
        public static string NormalizeFolderPath(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                return path;
            return Environment.ExpandEnvironmentVariables(path.Trim()).TrimEnd(DirectorySeparator, '/', '\\');
        }

        /// <summary>
        /// The nodes of an element list as tree nodes (group image 0, element image 2), with each element's
        /// comment and settings properties and its serial number.
        /// </summary>
        public List<ElementTreeViewNode> elementNodesToElementTreeViewNodeList(ElementType element, ElementNode[] nodes)
        {
            return nodes.ToListElementChildren((e, guid, all, properties, dt) => GetProps(e, guid, ElementType.None, all, properties, dt),
                guid => GetSerialNumber(guid, ElementType.None), element, 0, 2);
        }

        // Sets each value; the result is Ok (or NoChange) when every one was, else the last other result.
        private static SetSettingsResult SetEach<T>(Dictionary<Guid, T> values, Func<Guid, T, SetSettingsResult> set)
        {
            SetSettingsResult result = SetSettingsResult.Ok;
            if (values == null)
                return result;
            foreach (var pair in values)
            {
                SetSettingsResult r = set(pair.Key, pair.Value);
                if (r != SetSettingsResult.Ok && r != SetSettingsResult.NoChange)
                    result = r;
            }
            return result;
        }
    }
}
