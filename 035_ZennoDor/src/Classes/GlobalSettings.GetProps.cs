using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.Classes.Properties;
using KML;
using ZennoDor.Extenders;
using ZennoDor.Modules.PropertiesRegistry;

namespace ZennoDor.Classes
{
    // The properties of the elements and groups, as the properties registry module keeps them in its settings of
    // each node (GrpComSettings.properties): a property of a node is its own or, with allInheritedProps, its
    // nearest parent's; a property may hold a table of values over time and may stand in a directory (a
    // property node that others name as their parent).
    public partial class GlobalSettings : ElementsContainerBase
    {
        /// <summary>
        /// The properties registry's settings of the node and, with allInheritedProps, of each of its parents up to
        /// the root, the node's own first (entries may be null).
        /// </summary>
        private List<IAutoGRAPHSettings[]> getSupposedCommonSettings(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps)
        {
            if (propertiesRegistryModule == null)
                return null;
            ElementType list = ElementListOf(element, guid);
            if (list == ElementType.None)
                return null;
            var sources = CreateElementSources(list, this);
            var chain = propertiesRegistryModule.getInheritedCommonOptionSettings(guid, sources.ElementGuids, sources.ElementTreeViewNodes, list == setupMode);
            if (chain == null)
                return null;
            return allInheritedProps ? chain : chain.Take(1).ToList();
        }

        // The properties of the node (and its parents), the nearest first for each name; directories left out.
        private IEnumerable<RegistryProperty> GetNodeProperties(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps)
        {
            var names = new HashSet<string>();
            foreach (var settings in getSupposedCommonSettings(element, guid, setupMode, allInheritedProps) ?? new List<IAutoGRAPHSettings[]>())
            {
                var properties = settings != null && settings.Length > 0 ? (settings[0] as GrpComSettings)?.properties : null;
                if (properties == null)
                    continue;
                foreach (var property in properties)
                    if (property != null && !property.IsDirectory && names.Add(property.name))
                        yield return property;
            }
        }

        // The value a property holds at a time (UTC; now for the default): a table's entry in force then, else the value itself.
        private static object ValueAt(object value, DateTime dtUTC)
        {
            if (!(value is PropertyTable table))
                return value;
            var entry = EntryAt(table, dtUTC);
            return entry?.value;
        }

        private static PropertyTableItem EntryAt(PropertyTable table, DateTime dtUTC)
        {
            var entries = table.Entries;
            if (entries.Length == 0)
                return null;
            DateTime at = dtUTC == default(DateTime) ? DateTime.UtcNow : dtUTC;
            var entry = entries[table.GetNearestEntryIndex(at, PositionType.Last)];
            if (entry.startDT.HasValue && entry.startDT.Value > at || entry.endDT.HasValue && entry.endDT.Value <= at)
                return null;
            return entry;
        }

        public void GetProps(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps, RegistryProperty property, DateTime dtUTC = default(DateTime))
        {
            GetProps(element, guid, setupMode, allInheritedProps, new RegistryProperty[] { property }, dtUTC);
        }

        /// <summary>
        /// Fills the properties (found by name) with the values the node (or its parents) holds at the time.
        /// </summary>
        public void GetProps(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps, RegistryProperty[] properties, DateTime dtUTC = default(DateTime))
        {
            GetPropsTableInternal(element, guid, setupMode, allInheritedProps, properties, true);
            if (properties == null)
                return;
            foreach (var property in properties)
            {
                if (!(property.value is PropertyTable table))
                    continue;
                var entry = EntryAt(table, dtUTC);
                property.value = entry?.value;
                property.comment = entry?.comment;
            }
        }

        public Dictionary<string, object> GetPropValues(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps, DateTime dtUTC = default(DateTime))
        {
            return GetNodeProperties(element, guid, setupMode, allInheritedProps).ToDictionary(p => p.name, p => ValueAt(p.value, dtUTC));
        }

        public Dictionary<string, object> GetPropValueTables(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps)
        {
            return GetNodeProperties(element, guid, setupMode, allInheritedProps).ToDictionary(p => p.name, p => p.value);
        }

        public Dictionary<string, PropType> GetPropTypes(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps)
        {
            return GetNodeProperties(element, guid, setupMode, allInheritedProps).ToDictionary(p => p.name, p => p.type);
        }

        // A table of values given for a stored property replaces its table (a table of one open entry becomes a plain value).
        private static RegistryProperty setTableUpdateProps(RegistryProperty exProp, RegistryProperty newProp)
        {
            CopyRegistryPropertiesFields(newProp, exProp);
            return RewriteValueByHistory(exProp, newProp);
        }

        // A value given for a stored property goes into its table of values from the time on (or replaces the table).
        private static RegistryProperty setSettingUpdateProps(RegistryProperty exProp, RegistryProperty newProp, bool replaceTableToItem, DateTime dtUTC)
        {
            CopyRegistryPropertiesFields(newProp, exProp);
            return RewriteValueByHistory(exProp, newProp, replaceTableToItem, dtUTC);
        }

        public bool MovePropToDirectory(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps, RegistryProperty property, string directoryName)
        {
            return MoveToDirectory(false, element, guid, setupMode, property == null ? null : new RegistryProperty[] { property }, directoryName);
        }

        public bool MovePropsToDirectory(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps, RegistryProperty[] properties, string directoryName)
        {
            return MoveToDirectory(false, element, guid, setupMode, properties, directoryName);
        }

        public bool MovePropTableToDirectory(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps, RegistryProperty property, string directoryName)
        {
            return MoveToDirectory(true, element, guid, setupMode, property == null ? null : new RegistryProperty[] { property }, directoryName);
        }

        public bool MovePropsTableToDirectory(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps, RegistryProperty[] properties, string directoryName)
        {
            return MoveToDirectory(true, element, guid, setupMode, properties, directoryName);
        }

        // Puts the properties (as given) under the node's directory of that name (made when the node has none;
        // an empty name puts them at the top) and stores them in the node.
        private bool MoveToDirectory(bool isTableProperties, ElementType element, Guid guid, ElementType setupMode, RegistryProperty[] properties, string directoryName)
        {
            if (propertiesRegistryModule == null || properties == null || properties.Length == 0)
                return false;
            var toStore = new List<RegistryProperty>();
            Guid parentId = Guid.Empty;
            if (!string.IsNullOrEmpty(directoryName))
            {
                var own = getSupposedCommonSettings(element, guid, setupMode, false)?.FirstOrDefault();
                var ownProperties = own != null && own.Length > 0 ? (own[0] as GrpComSettings)?.properties : null;
                var directory = ownProperties?.FirstOrDefault(p => p != null && p.IsDirectory && p.name == directoryName);
                if (directory == null)
                {
                    directory = RegistryProperty.CreateDirectory(directoryName);
                    toStore.Add(directory);
                }
                parentId = directory.ID;
            }
            foreach (var property in properties)
            {
                var moved = RegistryProperty.Copy(property);
                moved.ParentID = parentId;
                toStore.Add(moved);
            }
            return SetPropsGeneral(isTableProperties, element, guid, setupMode, toStore.ToArray(), false, DateTime.UtcNow);
        }

        /// <summary>
        /// Every property that an element or group of the scheme holds, by name, with the kinds of value it holds
        /// and the element lists it stands in.
        /// </summary>
        public Dictionary<string, PropertyRegistrySettings> GetAllPropertiesNamesList()
        {
            var result = new Dictionary<string, PropertyRegistrySettings>();
            if (propertiesRegistryModule == null)
                return result;
            foreach (var list in elementLists)
            {
                foreach (var node in GetElements(list)?.Nodes ?? new ElementNode[0])
                {
                    if (node.GrpComSettings?.Settings == null || !node.GrpComSettings.Settings.TryGetValue(propertiesRegistryModule.ModuleInfo, out var settings))
                        continue;
                    var properties = settings != null && settings.Length > 0 ? (settings[0] as GrpComSettings)?.properties : null;
                    foreach (var property in properties ?? new RegistryProperty[0])
                    {
                        if (property == null || property.IsDirectory || string.IsNullOrEmpty(property.name))
                            continue;
                        if (!result.TryGetValue(property.name, out var names))
                            result.Add(property.name, names = new PropertyRegistrySettings(property.name));
                        if (!names.PropertyTypes.Contains(property.type))
                            names.PropertyTypes.Add(property.type);
                        if (!names.ElementTypes.Contains(list))
                            names.ElementTypes.Add(list);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The geofences (with their styles) as one KML file.
        /// </summary>
        public KMLFile GetGeoFencesKMLFile()
        {
            var nodes = (GeoFences?.Nodes ?? new ElementNode[0]).Where(n => n.kmlObject != null).ToArray();
            var file = new KMLFile("GeoFences", nodes.Select(n => n.kmlObject).ToArray());
            foreach (var node in nodes)
                if (node.kmlStyle?.ID != null && !file.Styles.ContainsKey(node.kmlStyle.ID))
                    file.Styles.Add(node.kmlStyle.ID, node.kmlStyle);
            return file;
        }

        /// <summary>
        /// The parameter mappings that the parameter mapping module holds for a device (its own or inherited).
        /// </summary>
        public IParameterMapping[] GetParametersMapping(Guid guid, ElementSources sources)
        {
            if (parameterMapping == null)
                return new IParameterMapping[0];
            var settings = GetPrevSettings(SettingsType.InElement, ElementType.Device, guid, InheritType.Inherited, parameterMapping, ElementType.None, sources,
                parameterMapping.CommonSettings, parameterMapping.IndividualSettings);
            return settings?.OfType<IParameterMapping>().ToArray() ?? new IParameterMapping[0];
        }
    }
}
