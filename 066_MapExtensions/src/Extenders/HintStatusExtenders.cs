using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPH.Extensions;
using GarraTix;
using Map.Extensions.Models;

namespace Map.Extensions.Extenders
{
    public static class HintStatusExtenders
    {
        /// <summary>
        /// The parameters of one list (066's organisation editor: the final and the tabular hints) of the device tree's
        /// groups, as a tree of columns: each parameter once (by its alias, else its name, and value type), under the
        /// first group it was met in; ids from 1 in the order met. Each column passes through map.
        /// </summary>
        public static T[] GetStatuses<T>(this IGlobalSettings settings, DevPrmsType list, Func<T, T> map) where T : JStatusColumnInfo, new()
        {
            var result = new List<T>();
            var added = new HashSet<string>();
            var id = 1;
            T column(DevPrmInfo p, int? parentId) => new T
            {
                id = id++, parentId = parentId, Name = p.name, Caption = p.caption, Alias = p.alias ?? "", Align = p.hAlignment,
                AddValueType = (int)p.addValueType, Width = p.columnWidth, Group = p.parentGroup?.caption ?? ""
            };
            string key(DevPrmInfo p) => (string.IsNullOrEmpty(p.alias) ? p.name : "A___" + p.alias) + "_" + p.addValueType;
            foreach (var node in settings.Devices.Nodes.Where(p => p.Type == GroupNodeType.GROUP).ToArray())
                foreach (var group in settings.GetParams(node.GUID, list) ?? new DevPrmsGroupInfo[0])
                {
                    if (group is DevPrmInfo prm)
                    {
                        if (added.Add(key(prm)))
                            result.Add(map(column(prm, null)));
                    }
                    else if (group.devPrmInfoArray != null && group.devPrmInfoArray.Any(p => !added.Contains(key(p))))
                    {
                        var g = new T { id = id++, Name = group.name, Alias = "", Caption = group.caption, IsGroup = true };
                        result.Add(map(g));
                        foreach (var p in group.devPrmInfoArray.Where(p => added.Add(key(p))))
                            result.Add(map(column(p, g.id)));
                    }
                }
            return result.ToArray();
        }
    }
}
