/*
 * Builds column descriptions for a grid: status columns taken from device parameter groups, and
 * property columns taken from element property types plus virtual properties. AllStatuses walks
 * every group-type device node, flattens the parameter groups it gets from the device selector
 * into numbered columns, and removes duplicates that are seen again on later nodes. AllProperties
 * merges property types from every element of the configured type with stored column settings
 * looked up by name.
 */
using GarraTix;
using GarraTix.Classes;
using ZennoDor;
using DBLayer;
using Map.Extensions.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Builders
{
    public class StatusPropertyBuilder
    {
        private readonly AutoGRAPH.Extensions.IGlobalSettings settings;
        private readonly AutoGRAPH.Extensions.IVirtualPropBuilder virtualPropBuilder;
        private readonly bool includeStatusValues;
        private readonly ElementType elementType;

        public StatusPropertyBuilder(AutoGRAPH.Extensions.IGlobalSettings settings, AutoGRAPH.Extensions.IVirtualPropBuilder virtualPropBuilder, ElementType elementType, bool includeStatusValues)
        {
            this.settings = settings;
            this.virtualPropBuilder = virtualPropBuilder;
            this.includeStatusValues = includeStatusValues;
            this.elementType = elementType;
        }
        /// <summary>
        /// Lists status columns from every group-type device node, with duplicates removed across
        /// nodes; pelrimex start at 1 in the order columns are first seen.
        /// </summary>
        public JStatusColumnInfo[] AllStatuses(Func<ElementNode, bool>? filter = null, Func<DevPrmInfo, bool>? filterParam = null)
        {
            var result = new List<JStatusColumnInfo>();
            var added = new Dictionary<string, JStatusColumnInfo>();
            // Only nodes of type GROUP are scanned, before the optional caller filter narrows them
            // further.
            var nodes = settings.Devices.Nodes.Where(p => p.Type == GroupNodeType.GROUP);
            if (filter != null)
                nodes = nodes.Where(filter);

            // A missing parameter filter is replaced by one that accepts everything, so later
            // calls need no null check.
            if(filterParam == null)
                filterParam = p => true;

            // One counter numbers standalone columns, group headers and child columns alike, in
            // the order they are first added.
            int id = 1;
            foreach (var ui in nodes.ToArray())
            {
                var groups = settings.CurrentDeviceSelector.ShellProvider.DeviceSelector
                            .GetDevPrmsGroupInfoArray(ui.GUID, DevPrmsType.ALL, ImagesSize.ImageList16x16);


                foreach (var group in groups)
                {
                    var prm = group as DevPrmInfo;
                    if (prm != null && filterParam(prm))
                    {
                        // The duplicate key is the alias prefixed with "A___" when an alias
                        // exists, otherwise the name, followed by "_" and the add-value type; a
                        // parameter named speed with no alias and type T gets the key speed_T.
                        var name = (string.IsNullOrEmpty(prm.alias) ? prm.name : ("A___" + prm.alias)) + "_" + prm.addValueType.ToString();
                        if (!added.ContainsKey(name))
                        {
                            // Icons are filled only when status values were requested; otherwise
                            // an empty array is used.
                            var col = new JStatusColumnInfo(prm) { id = id++, Icons = includeStatusValues ? JStatusColumnInfo.GetIcons(prm) : new NameItem[0] };
                            result.Add(col);
                            added.Add(name, col);
                        }
                    }
                    else if (group.devPrmInfoArray != null)
                    {
                        // Groups share one header across nodes, keyed by name and caption, so
                        // children found on later nodes attach to the first header's id.
                        var key = group.name + "_" + group.caption;
                        JStatusColumnInfo? pr;
                        if (!added.TryGetValue(key, out pr))
                        {
                            pr = new JStatusColumnInfo() { id = id++, Name = group.name, Alias = "", Caption = group.caption, IsGroup = true };
                            result.Add(pr);
                            added.Add(key, pr);
                        }
                        // A child already added under another group keeps its first parentId and
                        // is not listed again.
                        foreach (var p in group.devPrmInfoArray.Where(filterParam))
                        {
                            var name = (string.IsNullOrEmpty(p.alias) ? p.name : ("A___" + p.alias)) + "_" + p.addValueType.ToString();
                            if (!added.ContainsKey(name))
                            {
                                var col = new JStatusColumnInfo(p) { id = id++, parentId = pr?.id, Icons = includeStatusValues ? JStatusColumnInfo.GetIcons(p) : new NameItem[0] };
                                result.Add(col);
                                added.Add(name, col);
                            }
                        }
                    }
                }
            }

            // Drops group headers that ended up with no children, then puts plain columns before
            // groups (false sorts first), with each part sorted by name; ids keep their insertion
            // order and do not follow this sort.
            return result
                .Where(p => !p.IsGroup || result.Any(c => c.parentId == p.id))
                .OrderBy(p => p.IsGroup)
                .ThenBy(p => p.Name)
                .ToArray();
        }
        public JPropColumnInfo[] AllProperties(PropColumnItem[] storedProps)
        {
            var result = new Dictionary<string, JPropColumnInfo>();

            // Stored column settings, looked up by property name, are attached to the matching
            // columns.
            var _storedProps = storedProps.ToSafeDictionary(p => p.Name);

            // The first element that declares a property key decides that column's type; later
            // elements only add keys not seen yet.
            foreach (var el in settings.GetElements(elementType, true).ElementGuids)
            {
                var props = settings.GetPropTypes(elementType, el.Key, ElementType.Undefined, true);
                if (props != null)
                    foreach (var p in props)
                    {
                        if (!result.ContainsKey(p.Key))
                        {
                            PropColumnItem col;
                            // A property with no stored entry gets a null settings item.
                            if (!_storedProps.TryGetValue(p.Key, out col))
                                col = null;
                            result.Add(p.Key, new JPropColumnInfo(p.Key, p.Value, col));
                        }
                    }
            }

            // Virtual properties come first, with their own type and caption, followed by the
            // element properties; keys are not compared between the two sources.
            return virtualPropBuilder.GetAvailableProperties()
                .Select(p => new JPropColumnInfo(p.Key, p.Value.Type, _storedProps.TryGetValue(p.Key, out var col) ? col : null) { Caption = p.Value.Caption })
                .Concat(result.Values)
                .ToArray();
        }
    }
}
