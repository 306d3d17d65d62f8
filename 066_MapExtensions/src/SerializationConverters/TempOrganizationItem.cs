/*
 * Builds an in-memory tree of organisation items from a flat array by grouping items under their
 * parent ID and recursing down from one root group. Each node keeps its item's UID, name and type,
 * and a leaf's Childs is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using DBLayer;

namespace Map.Extensions.SerializationConverters
{
    /// <summary>
    /// для немедленной выборки дерева группы
    /// </summary>
	class TempOrganizationItem<T> where T : BaseOrganizationItem
	{
        /// <summary>
        /// можно создать статической фабрикой
        /// </summary>
	    private TempOrganizationItem(T group, Dictionary<T,T[]> byGroup)
	    {
	        ID = group.UID;
	        Name = group.Name;
	        Type = group.Type;

	        // Children are looked up by the parent object itself, so the dictionary keys must be
	        // the same instances that appear in the input array.
	        Childs = byGroup.TryGetValue(group, out var childs)
                ? childs.Select(p => new TempOrganizationItem<T>(p, byGroup)).ToArray()
                : null;
	    }

	    internal readonly Guid ID;
	    internal readonly GroupNodeType Type;
	    readonly string Name;
	    
        internal readonly TempOrganizationItem<T>[] Childs;

	    internal static TempOrganizationItem<T>[] BuildTree(T[] items)
	    {
            // Items with IDG 0 or null are never keyed as children. A parent ID that matches no
            // item produces a null key, which makes ToDictionary throw.
            var dGroups = items.GroupBy(p => p.IDG ?? 0)
                .Where(p => p.Key != 0)
	            .Select(p => new { key = items.FirstOrDefault(f=>f.ID == p.Key), items = p.ToArray()})
	            .ToDictionary(p => p.key, p => p.items);

	        // The root is the first group with no parent; if there is none, First throws
	        // InvalidOperationException.
	        var root = items.First(p => p.IDG == null && p.Type == GroupNodeType.Group);
	        
            return new[] { new TempOrganizationItem<T>(root, dGroups) };
	    }
	}
}
