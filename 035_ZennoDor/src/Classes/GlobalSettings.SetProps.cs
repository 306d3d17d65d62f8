/*
 * Reads and writes registry properties held in an element's group common settings, through
 * propertiesRegistryModule. Reads go through GetPropsTableInternal. It walks the settings sets
 * from getSupposedCommonSettings in order and fills each requested property from the first set
 * that has it. Writes go through SetPropsGeneral and SetGrpComSettings: the current settings are
 * fetched, prepareNewPropertiesArray_toUpdate merges the new properties into the stored ones,
 * setGrpComSettingsInternal puts the merged array into a fresh default settings object, and the
 * module stores it. SetAreaProps builds a three-node area and perimeter directory and writes it
 * the same way.
 */
using GarraTix;
using GarraTix.Localization;
using ZennoDor.Extenders;
using ZennoDor.Modules;
using ZennoDor.Modules.PropertiesRegistry;
using System;
using System.Linq;
using System.Collections.Generic;

namespace ZennoDor.Classes
{
    public partial class GlobalSettings : ElementsContainerBase
    {
        /// <summary>
        /// Gives pr1 the identity of the stored pr2. If pr2 has an empty ID, pr1 gets a fresh Guid
        /// and is forced to a plain property node; otherwise ID and NodeType are taken as stored.
        /// ParentID is copied in both cases, so the result keeps its place under its parent
        /// directory.
        /// </summary>
        private static void CopyRegistryPropertiesFields(RegistryProperty pr1, RegistryProperty pr2)
        {
            if (pr2.ID == Guid.Empty)
            {
                pr1.ID = Guid.NewGuid();
                pr1.NodeType = RegistryNodeType.Property;
            }
            else
            {
                pr1.ID = pr2.ID;
                pr1.NodeType = pr2.NodeType;
            }
            pr1.ParentID = pr2.ParentID;
        }

        /// <summary>
        /// Single-property form: the property is wrapped in a one-element array and filled in
        /// place, like the array form.
        /// </summary>
        public void GetPropsTable(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps, 
            RegistryProperty property, bool getSinglePropsNotAsTable = false)
        {
            GetPropsTableInternal(element, guid, setupMode, allInheritedProps, new RegistryProperty[] { property },
                getSinglePropsNotAsTable);
        }
        public void GetPropsTable(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps, 
            RegistryProperty[] properties, bool getSinglePropsNotAsTable = false)
        {
            GetPropsTableInternal(element, guid, setupMode, allInheritedProps, properties, getSinglePropsNotAsTable);
        }
        /// <summary>
        /// Fills the given properties in place and returns nothing, so callers read value, comment,
        /// type, IsReadOnly, inherited and IDs back from the objects they passed. On every early
        /// return below, the objects are left untouched.
        /// </summary>
        private void GetPropsTableInternal(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps, 
            RegistryProperty[] properties, bool getSinglePropsNotAsTable = false)
        {
            if (propertiesRegistryModule == null)
            {
                return;
            }
            if (properties == null)
            {
                return;
            }
            if (properties.Length == 0)
            {
                return;
            }
            // Each entry is an array of settings. Only its first element is searched, and only
            // when it is a GrpComSettings with a properties array.
            var commonSettings = getSupposedCommonSettings(element, guid, setupMode, allInheritedProps);
            if (commonSettings == null)
            {
                return;
            }
            // False while the first set that holds a properties array is processed, then true, so
            // matches from later sets are flagged as inherited. Sets skipped by continue do not
            // flip it.
            bool inherited = false;
            // Clears every requested property first. A property found in no set therefore ends
            // with a null value, not inherited, writable, and as a plain property node.
            for (int i_pr1 = 0; i_pr1 < properties.Length; i_pr1++)
            {
                RegistryProperty pr1 = properties[i_pr1];
                pr1.value = null;
                pr1.inherited = inherited;
                pr1.IsReadOnly = false;
                pr1.NodeType = RegistryNodeType.Property;
            }
            // propp0 supplies the localized names used by the fallback match below.
            var propp0 = propertiesRegistryModule.CommonSettings[0] as ModComSettings;
            foreach (var settings in commonSettings)
            {
                if (settings == null || settings.Length < 1)
                    continue;
                GrpComSettings locSettings = settings[0] as GrpComSettings;
                if (locSettings == null || locSettings.properties == null)
                {
                    continue;
                }
                for (int i_pr1 = 0; i_pr1 < properties.Length; i_pr1++)
                {
                    RegistryProperty pr1 = properties[i_pr1];
                    // Already filled by an earlier set, so the first set in the sequence that has
                    // the property wins.
                    if (pr1.value != null)
                        continue;
                    RegistryProperty foundProp = null;
                    for (int i_pr2 = 0; i_pr2 < locSettings.properties.Length; i_pr2++)
                    {
                        if (pr1.name == locSettings.properties[i_pr2].name)
                        {
                            foundProp = locSettings.properties[i_pr2];
                            break;
                        }
                    }
                    // Fallback match: the requested name is turned into its localized form and
                    // compared case-insensitively. The write path stores entries under names
                    // passed through GetLocalizedName, so this finds them when the request uses
                    // the other form.
                    if (foundProp == null)
                    {
                        for (int i_pr2 = 0; i_pr2 < locSettings.properties.Length; i_pr2++)
                        {
                            if (string.Compare(propp0.GetLocalizedName(pr1.name), locSettings.properties[i_pr2].name,
                                StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                foundProp = locSettings.properties[i_pr2];
                                break;
                            }
                        }
                    }
                    if (foundProp != null)
                    {
                        // A plain value is wrapped in a one-row PropertyTable of the stored type
                        // unless the caller asked for single values; a stored table is passed
                        // through as is. With wrapping, even a stored null value yields a non-null
                        // table, so later sets are not consulted for that property.
                        if (!(foundProp.value is PropertyTable))
                        {
                            if (getSinglePropsNotAsTable)
                            {
                                pr1.value = foundProp.value;
                                pr1.comment = foundProp.comment;
                            }
                            else
                            {
                                var pti = new PropertyTableItem() { value = foundProp.value, comment = foundProp.comment };
                                var pttt = new PropertyTable(foundProp.type);
                                pttt.addEntry(pti);
                                pr1.value = pttt;
                            }
                        }
                        else
                        {
                            pr1.value = foundProp.value;
                            pr1.comment = foundProp.comment;
                        }
                        pr1.type = foundProp.type;
                        pr1.IsReadOnly = foundProp.IsReadOnly;
                        pr1.inherited = inherited;
                        // Takes over the stored entry's ID, node type and parent, so a later write
                        // of this object can be matched to the stored entry by ID.
                        CopyRegistryPropertiesFields(pr1, foundProp);
                    }
                }
                inherited = true;
            }
        }

        /// <summary>
        /// Writes a measured area and perimeter as a read-only directory with two children. Item1
        /// is divided by 10000 and rounded to 4 decimals, and Item2 is divided by 1000 and rounded
        /// to 3, matching the hectare and kilometre comments. For example, 25000 gives 2.5 and 1500
        /// gives 1.5.
        /// </summary>
        public bool SetAreaProps(ElementType element, Guid guid, ElementType setupMode, Tuple<double, double> measure, bool replaceTableToItem, DateTime dtUTC = default(DateTime))
        {
            // The root has the Directory node type and a non-null empty string value, so the merge
            // keeps it whether or not anything is stored yet.
            RegistryProperty msrRoot = new RegistryProperty()
            {
                name = "AutoSquare",
                IsReadOnly = true,
                type = PropType.String,
                NodeType = RegistryNodeType.Directory,
                value = "",
            };
            // Both children take msrRoot.ID as ParentID, so they are stored under the directory
            // node.
            RegistryProperty msrHa = new RegistryProperty()
            {
                name = "ConvexAngels",
                IsReadOnly = true,
                type = PropType.Double,
                ParentID = msrRoot.ID,
                value = Math.Round(measure.Item1 / 10000, 4),
                comment = CommonFields.str_Hectares
            };
            RegistryProperty msrKm = new RegistryProperty()
            {
                name = "fence_dimension",
                IsReadOnly = true,
                type = PropType.Double,
                ParentID = msrRoot.ID,
                value = Math.Round(measure.Item2 / 1000, 3),
                comment = CommonFields.str_Kilometers
            };
            return SetPropsGeneral(false, element, guid, setupMode, new RegistryProperty[] {
                msrRoot, msrHa, msrKm }, replaceTableToItem, dtUTC);
        }
        public bool SetProps(ElementType element, Guid guid, ElementType setupMode, RegistryProperty property, bool replaceTableToItem, DateTime dtUTC = default(DateTime))
        {
            return SetPropsGeneral(false, element, guid, setupMode, new RegistryProperty[] { property }, replaceTableToItem, dtUTC);
        }
        public bool SetProps(ElementType element, Guid guid, ElementType setupMode, RegistryProperty[] properties, bool replaceTableToItem, 
            DateTime dtUTC = default(DateTime))
        {
            return SetPropsGeneral(false, element, guid, setupMode, properties, replaceTableToItem, dtUTC);
        }
        /// <summary>
        /// Table writes are merged with setTableUpdateProps instead of setSettingUpdateProps, with
        /// replaceTableToItem off and the current UTC time as the timestamp.
        /// </summary>
        public bool SetPropsTable(ElementType element, Guid guid, ElementType setupMode, RegistryProperty property, bool setSingleProps = false)
        {
            return SetPropsGeneral(true, element, guid, setupMode, new RegistryProperty[] { property }, false, DateTime.UtcNow);
        }
        public bool SetPropsTable(ElementType element, Guid guid, ElementType setupMode, RegistryProperty[] properties, bool setSingleProps = false)
        {
            return SetPropsGeneral(true, element, guid, setupMode, properties, false, DateTime.UtcNow);
        }

        /// <summary>
        /// Entry point for every write. A default dtUTC is replaced by the current UTC time.
        /// Returns true only when the module reports SetSettingsResult.Ok.
        /// </summary>
        public virtual bool SetPropsGeneral(bool isTableProperties, ElementType element, Guid guid, ElementType setupMode, RegistryProperty[] newProperties, bool replaceTableToItem, DateTime dtUTC)
        {
            if (dtUTC == default(DateTime))
            {
                dtUTC = DateTime.UtcNow;
            }
            bool success = false;
            {
                // Later steps rename these objects and put them into the stored array. Passing
                // them through RegistryProperty.Copy first means those steps act on the results of
                // Copy, not on the array the caller passed.
                newProperties = newProperties.Select(RegistryProperty.Copy).ToArray();
                var elSrcs = CreateElementSources(element, this);
                // Setup mode means the element being written has the same type as setupMode. The
                // flag is passed to both the read and the write on the module.
                bool setup = element == setupMode;
                if (SetGrpComSettings(isTableProperties, element, guid, elSrcs, setup, newProperties, false, replaceTableToItem, dtUTC))
                {
                    success = true;
                }
            }
            return success;
        }
        /// <summary>
        /// Read-merge-write cycle. The current settings are read with InheritType.None, the new
        /// properties are merged into them, and the resulting settings objects are written back
        /// through setSettingsForInheritedCommon.
        /// </summary>
        protected bool SetGrpComSettings(bool isTableProperties, ElementType element, Guid guid, ElementSources elementSources,
            bool setup, RegistryProperty[] newProperties, bool inherited, bool replaceTableToItem, DateTime dtUTC)
        {
            bool revert_inherited;
            var currentSettingss = propertiesRegistryModule.getGroupableCommonSettings(guid, InheritType.None, elementSources.ElementGuids,
                elementSources.ElementTreeViewNodes, setup, out revert_inherited);
            IAutoGRAPHSettings[] finalSettings = setGrpComSettingsInternal(element, currentSettingss, prepareNewPropertiesArray_toUpdate(
                        isTableProperties, currentSettingss, newProperties, inherited, dtUTC, replaceTableToItem));
            return propertiesRegistryModule.setSettingsForInheritedCommon(guid, elementSources.ElementGuids, 
                elementSources.ElementTreeViewNodes, setup, finalSettings) == SetSettingsResult.Ok;
        }

        /// <summary>
        /// Builds the object to store: a fresh default common-settings object for the element type,
        /// taken from the module. Its properties are replaced by the merged array, and its Name
        /// comes from the current settings when those are a GrpComSettings. Returns null when the
        /// merged array is empty or the default object is not a GrpComSettings.
        /// </summary>
        private IAutoGRAPHSettings[] setGrpComSettingsInternal(ElementType element, IAutoGRAPHSettings[] currentSettings,
            RegistryProperty[] newProperties)
        {
            int n = newProperties.Length;
            if (n > 0)
            {
                var defCmnSets = propertiesRegistryModule.Module.GetSettingsObject(propertiesRegistryModule.ShellProvider,
                    SettingsType.CommonSettings, element);
                if (defCmnSets != null && defCmnSets.Length >= 1 && defCmnSets[0] is GrpComSettings)
                {
                    if (currentSettings != null && currentSettings.Length >= 1)
                    {
                        if (currentSettings[0] is GrpComSettings)
                        {
                            ((GrpComSettings)defCmnSets[0]).Name = ((GrpComSettings)currentSettings[0]).Name;
                        }
                    }
                    ((GrpComSettings)defCmnSets[0]).properties = newProperties;
                    return defCmnSets;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Merges the new properties into the stored ones and returns the full array to store. New
        /// properties that match no stored name come first, followed by the stored entries in their
        /// stored order with updates applied.
        /// </summary>
        private RegistryProperty[] prepareNewPropertiesArray_toUpdate(bool isTableProperties, IAutoGRAPHSettings[] currentSettingss, 
            RegistryProperty[] newProperties, bool inherited, DateTime dtUTC, bool replaceTableToItem)
        {
            var retList = new List<RegistryProperty>();
            RegistryProperty[] exPropsArr = null;
            if (currentSettingss != null)
            {
                if (currentSettingss.Length >= 1)
                {
                    if (currentSettingss[0] is GrpComSettings)
                    {
                        exPropsArr = ((GrpComSettings)currentSettingss[0]).properties;
                    }
                }
            }
            var modCmnSetts = propertiesRegistryModule.CommonSettings[0] as ModComSettings;
            foreach (var prp in newProperties)
            {
                LogDebug(string.Format("Set starting prop: '{0}', value: '{1}', inherited: '{2}'", 
                    prp.name, prp.value, prp.inherited));
            }
            // nnn holds the same objects as newProperties. Names localized through nnn are
            // therefore also seen when newProperties is searched by ID below.
            var nnn = newProperties.Where((pp) => { return true; }).ToArray();
            // Nothing is stored yet: only properties with a non-null value are kept, under their
            // localized names.
            if (exPropsArr == null)
            {
                foreach (var newProp in nnn)
                {
                    if (newProp.value != null)
                    {
                        newProp.name = modCmnSetts.GetLocalizedName(newProp.name);
                        retList.Add(newProp);
                    }
                }
            }
            else
            {
                var arrUpd = new List<RegistryProperty>();
                for (int i_pr = 0; i_pr < nnn.Length; i_pr++)
                {
                    RegistryProperty newProp = nnn[i_pr];
                    // The name is localized before matching, because stored entries carry
                    // localized names from earlier writes.
                    newProp.name = modCmnSetts.GetLocalizedName(newProp.name);
                    RegistryProperty arrExProp = exPropsArr.FirstOrDefault((arExp) => { 
                        return arExp.name == newProp.name; 
                    });
                    if (arrExProp == null)
                    {
                        // An unmatched new property is added only if it has a value or is a
                        // directory; an unmatched null is dropped.
                        if (newProp.value != null || newProp.IsDirectory)
                        {
                            retList.Add(newProp);
                        }
                    }
                    else
                    {
                        // Matched entries are merged by the helper chosen by isTableProperties.
                        // replaceTableToItem and dtUTC reach only the non-table helper.
                        arrUpd.Add(isTableProperties ? setTableUpdateProps(arrExProp, newProp) : 
                            setSettingUpdateProps(arrExProp, newProp, replaceTableToItem, dtUTC));
                    }
                }
                // Rebuilds the list from the stored entries, matched by ID against the merged
                // results. A merged result with a null value is dropped, which removes the entry.
                // An unmatched stored entry is kept unless a new property shares its ID. Such a
                // property was added above only if it had a value or was a directory, so sending
                // it with a null value deletes the stored entry.
                for (int i_pr = 0; i_pr < exPropsArr.Length; i_pr++)
                {
                    RegistryProperty exProp = exPropsArr[i_pr];
                    RegistryProperty foundProp = arrUpd.FirstOrDefault((aud) => { return aud.ID == exProp.ID; });
                    if (foundProp == null)
                    {
                        if (newProperties.FirstOrDefault((np) => { return np.ID == exProp.ID; }) == null)
                            retList.Add(exProp);
                    }
                    else
                    {
                        if (foundProp.value != null)
                            retList.Add(foundProp);
                    }
                }
            }
            return retList.ToArray();
        }
    }
}
