using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace EntityFramework.Extensions
{
    /// <summary>
    /// Trees stored in one table: "ID" is the key and "IDG" the parent's key (null at the top); a virtual tree's items
    /// name their parent "IDP".
    /// </summary>
    public static class Hierarchy_Extensions
    {
        /// <summary>
        /// The row id and all rows below it (as HierarchyKeys finds them).
        /// </summary>
        public static IQueryable<T> Hierarchy<T, TKey>(this IQueryable<T> set, TKey id)
            where T : class where TKey : struct
        {
            return set.Where(keyIn<T, TKey>(new[] { id }.Concat(set.HierarchyKeys(id)).ToArray()));
        }

        /// <summary>
        /// Keys of all rows below id (not id itself), level by level, one query a level; with a
        /// filter only the rows below that match it. A loop in the parent links ends the walk.
        /// </summary>
        public static TKey[] HierarchyKeys<T, TKey>(this IQueryable<T> set, TKey id, Expression<Func<T, bool>> filter = null)
            where T : class where TKey : struct
        {
            var found = new List<TKey>();
            var seen = new HashSet<TKey> { id };
            var level = new[] { id };
            while (level.Length > 0)
            {
                level = set.Where(parentIn<T, TKey>(level)).Select(keyOf<T, TKey>()).ToArray().Where(seen.Add).ToArray();
                found.AddRange(level);
            }
            if (filter == null || found.Count == 0)
                return found.ToArray();
            return set.Where(keyIn<T, TKey>(found.ToArray())).Where(filter).Select(keyOf<T, TKey>()).ToArray();
        }

        /// <summary>
        /// HierarchyKeys of each id, in the order of ids.
        /// </summary>
        public static TKey[][] HierarchyKeys<T, TKey>(this IQueryable<T> set, TKey[] ids, Expression<Func<T, bool>> filter = null)
            where T : class where TKey : struct
        {
            return ids.Select(id => set.HierarchyKeys(id, filter)).ToArray();
        }

        public static T[] Flatten<T>(this IEnumerable<T[]> items)
        {
            return items.SelectMany(p => p).ToArray();
        }

        /// <summary>
        /// The row id and its parents up to the top, in that order; empty when id is not found.
        /// </summary>
        public static T[] GetPath<T>(this IQueryable<T> set, int id) where T : class
        {
            var path = new List<T>();
            var seen = new HashSet<int>();
            int? next = id;
            while (next.HasValue && seen.Add(next.Value))
            {
                var item = set.Where(keyIn<T, int>(new[] { next.Value })).FirstOrDefault();
                if (item == null)
                    break;
                path.Add(item);
                next = (int?)typeof(T).GetProperty("IDG").GetValue(item);
            }
            return path.ToArray();
        }

        private static Expression<Func<T, TKey>> keyOf<T, TKey>()
        {
            var p = Expression.Parameter(typeof(T), "p");
            return Expression.Lambda<Func<T, TKey>>(Expression.Property(p, "ID"), p);
        }

        private static Expression<Func<T, bool>> keyIn<T, TKey>(TKey[] keys)
        {
            var p = Expression.Parameter(typeof(T), "p");
            return Expression.Lambda<Func<T, bool>>(
                Expression.Call(typeof(Enumerable), nameof(Enumerable.Contains), new[] { typeof(TKey) }, Expression.Constant(keys), Expression.Property(p, "ID")), p);
        }

        private static Expression<Func<T, bool>> parentIn<T, TKey>(TKey[] keys) where TKey : struct
        {
            var p = Expression.Parameter(typeof(T), "p");
            var parents = keys.Select(k => (TKey?)k).ToArray();
            return Expression.Lambda<Func<T, bool>>(
                Expression.Call(typeof(Enumerable), nameof(Enumerable.Contains), new[] { typeof(TKey?) }, Expression.Constant(parents), Expression.Property(p, typeof(T).GetProperty("IDG") != null ? "IDG" : "IDP")), p);
        }
    }
}
