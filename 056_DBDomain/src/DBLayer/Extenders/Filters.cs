/*
 * Extension methods that sort organisation tree items by their Type: Groups and Elements each pick
 * one kind, and SplitByType returns both at once as a (groups, elements) tuple.
 */
using GarraTix;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DBLayer.Extenders
{

    public static class Filters
    {

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [DebuggerStepThrough]
        public static T[] Groups<T>(this T[] objects) where T : IBaseOrganizationItem
        {
            // Exact match only: an item whose Type is neither value appears in neither Groups nor
            // Elements.
            return objects.Where(p => p.Type == GroupNodeType.OrganizationTreeGroup).ToArray();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [DebuggerStepThrough]
        public static T[] Elements<T>(this T[] objects) where T : IBaseOrganizationItem
        {
            return objects.Where(p => p.Type == GroupNodeType.OrganizationTreeElement).ToArray();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [DebuggerStepThrough]
        public static (T[], T[]) SplitByType<T>(this T[] objects) where T : IBaseOrganizationItem
        {

            // The capacities assume one group per three elements, e.g. 100 items give 25 and 75;
            // they only size the lists, which grow as needed.
            var groups = new List<T>(objects.Length / 4);
            var elements = new List<T>(objects.Length / 4 * 3);

            // Anything not OrganizationTreeGroup goes to elements, so together the two arrays hold
            // every input item, each in input order.
            foreach (var item in objects)
                if (item.Type == GroupNodeType.OrganizationTreeGroup)
                    groups.Add(item);
                else
                    elements.Add(item);

            return (groups.ToArray(), elements.ToArray());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [DebuggerStepThrough]
        public static (T[], T[]) SplitByType<T>(this GroupOrElementInfo[] objects) where T : GroupOrElementInfo
        {

            var groups = new List<T>(objects.Length / 4);
            var elements = new List<T>(objects.Length / 4 * 3);

            foreach (var item in objects)
                if (item.Type == GroupNodeType.OrganizationTreeGroup)
                    groups.Add((T)item);
                else
                    elements.Add((T)item);

            return (groups.ToArray(), elements.ToArray());
        }
    }
}
