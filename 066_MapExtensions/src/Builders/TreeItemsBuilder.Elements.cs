using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using AutoGRAPH.Extensions;
using ZennoDor.Classes;

namespace Map.Extensions.Builders
{
    public static partial class TreeItemsBuilder_Extenders
    {
        /// <summary>
        /// The whole tree of an element collection from its root, flattened as the settings' TreeObjectsEx gives it: the
        /// atoms limited to those in allowed and in hash (null: no limit), choose giving each node's data. optimize (the
        /// full devices collection's shortcut) walks the same tree.
        /// </summary>
        public static MRuleTargetEx[] TreeObjectsEx<T>(this Elements elements, IUrlFactory urlFactory, HashSet<Guid> allowed, ElementType elementType, Func<GroupOrElementInfo, T> choose, bool optimize, HashSet<Guid> hash, IComparer<MRuleTargetEx> comparer) where T : TreePropertiesItem
        {
            var only = allowed == null ? hash : hash == null ? allowed : new HashSet<Guid>(allowed.Where(hash.Contains));
            return ((IGlobalSettings)elements.Settings).TreeObjectsEx(urlFactory, elements.Nodes.First(p => p.Parent == null), elementType, choose, false, only, comparer);
        }

        /// <summary>
        /// The items, or null when there are none (a virtual tree's leaf carries no items).
        /// </summary>
        public static T[] OrNull<T>(this T[] items) => items == null || items.Length == 0 ? null : items;
    }
}
