/*
 * Adds the entries of one dictionary into another and returns the one it changed. On a shared key,
 * MergeMode.Skip keeps the target's value and any other mode replaces it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DBLayer.Extenders
{
    public static class Dictionaries
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Dictionary<K, V> Merge<K, V>(this Dictionary<K, V> target, Dictionary<K, V> mergeSource, MergeMode mode = MergeMode.Skip)
        {
            foreach (var kvp in mergeSource)
            {
                if (target.ContainsKey(kvp.Key))
                {
                    if (mode != MergeMode.Skip)
                        target[kvp.Key] = kvp.Value;
                    continue;
                }
                target.Add(kvp.Key, kvp.Value);
            }
            return target;
        }
    }
}
