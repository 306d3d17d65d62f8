/*
 * Builds cache key strings from a main ID and a list of parameter values. Each value becomes a
 * dash-prefixed fragment, and large arrays are reduced to a Base64 SHA1 digest so keys stay short.
 * CreateKey prepares the per-thread hasher, then feeds each value to makeCacheItem, which appends
 * to one shared StringBuilder and reports failure for arrays longer than MAX_ELEMENTS. An empty
 * string is returned whenever a key can't be built. getCacheDictionary reaches the first cache
 * handle by reflection to expose its backing dictionary for key scans and snapshots.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Linq;
using System.IO;
using CacheManager.Core;
using System.Collections.Concurrent;
using CacheManager.Core.Internal;

namespace Shared
{
    public static class CacheStoreExtenders
    {
        /// <summary>
        /// One SHA1 per thread, created lazily in CreateKey, because one instance can't hash on
        /// several threads at once; makeCacheItem relies on CreateKey having set it first.
        /// </summary>
        [ThreadStatic]
        private static SHA1 sha;

        /// <summary>
        /// Upper bound on typed array length; a longer Guid, string or int array makes the whole
        /// key empty.
        /// </summary>
        private const int MAX_ELEMENTS = 64;
        public static String CreateKey(this String mainID, params object[] values)
        {
            if(sha==null)
            { 
                sha = SHA1.Create();
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(mainID);
            // A null values array or 16 or more values gives an empty key; comparing a null Length
            // yields false, so null falls through to the last return.
            if (values?.Length < 16)
            {
                foreach (object value in values)
                {
                    // One failing value discards the partial key and an empty key is returned
                    // instead.
                    if (!makeCacheItem(value, sb))
                    { 
                        return "";
                    }
                }

                return sb.ToString();
            }

            return "";
        }

        private static bool makeCacheItem(object value, StringBuilder sb)
        {
            // Nulls add nothing, so CreateKey("A", 1, null, 2) and CreateKey("A", 1, 2) both give
            // "A-1-2".
            if (value == null)
            {
                return true;
            }

            if (value is DateTime)
            {
                var dateTime = (DateTime)value;
                sb.Append("-" + dateTime.Ticks.ToString());
            }
            else if (value is Guid[])
            {
                var guids = (Guid[])value;
                if (guids.Length > CacheStoreExtenders.MAX_ELEMENTS)
                {
                    return false;
                }

                // More than 16 Guids are hashed as raw bytes in the given order, while 16 or fewer
                // are sorted first, so only the larger arrays depend on element order.
                if (guids.Length > 16)
                {
                    using (var ms = new MemoryStream())
                    {
                        foreach (Guid guid in guids)
                        { 
                            ms.Write(guid.ToByteArray(), 0, 16);
                        }

                        sb.Append("-");
                        sb.Append(Convert.ToBase64String(sha.ComputeHash(ms.ToArray())));
                    }
                }
                else if (guids.Length > 0)
                {
                    sb.Append("-");
                    // Sorted Guids, each prefixed with a colon, so two Guids add "-:g1:g2".
                    var res = guids.OrderBy(p => p).Aggregate(new StringBuilder(), (a, b) => { return a.Append(":" + b.ToString()); }).ToString();
                    sb.Append(res);
                }
            }
            else if (value is String[])
            {
                var strings = (String[])value;
                if (strings.Length > CacheStoreExtenders.MAX_ELEMENTS)
                {
                    return false;
                }

                if (strings.Length > 0)
                {
                    // Sorts the caller's array in place, so equal sets in any order give the same
                    // key.
                    Array.Sort(strings);
                    sb.Append("-");
                    var res = strings.Aggregate(new StringBuilder(), (a, b) => { return a.Append(":" + b.ToString()); }).ToString();
                    // Joined text longer than 128 characters is replaced by its SHA1 digest.
                    sb.Append(res.Length > 128 ? Convert.ToBase64String(sha.ComputeHash(Encoding.Default.GetBytes(res))) : res);
                }
            }
            else if (value is Int32[])
            {
                Int32[] ints = (Int32[])value;
                if (ints.Length > CacheStoreExtenders.MAX_ELEMENTS)
                {
                    return false;
                }

                sb.Append("-");

                // Also sorts in place; with the dash already appended, new[] {3, 1} adds "--1:3"
                // and an empty array adds just "-".
                Array.Sort(ints);
                if (ints.Length > 32)
                {
                    using (var ms = new MemoryStream())
                    {
                        foreach (Int32 i in ints)
                        {
                            ms.Write(BitConverter.GetBytes(i), 0, 4);
                        }

                        sb.Append("-");
                        sb.Append(Convert.ToBase64String(sha.ComputeHash(ms.ToArray())));
                    }
                }
                else if (ints.Length > 0)
                {
                    sb.Append("-" + ints.Select(p => p.ToString()).Aggregate((acc, sel) => acc + ":" + sel));
                }
            }
            else if (value is Array)
            {
                // Other arrays go element by element through this same method, so nested arrays
                // are flattened and a failing inner array fails the key.
                Array arr = (Array)value;
                for (int i = 0; i < arr.Length; i++)
                {
                    if (!makeCacheItem(arr.GetValue(i), sb))
                    { 
                        return false;
                    }
                }
            }
            else
            {
                // Anything else uses its ToString, so 5 adds "-5".
                sb.Append("-" + value?.ToString());
            }

            return true;
        }

        /// <summary>
        /// Returns null when there is no handle, the first handle is not a
        /// DictionaryCacheHandle&lt;object&gt;, or its private _cache field is missing or of
        /// another type.
        /// </summary>
        internal static ConcurrentDictionary<String, CacheItem<object>> getCacheDictionary(this ICacheManager<object> cacheManager)
        {
            var handle = cacheManager.CacheHandles.FirstOrDefault();
            if(handle == null)
            { 
                return null;
            }

            var dictHandle = handle as DictionaryCacheHandle<object>;

            var field = dictHandle?.GetType().GetField("_cache", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            return field?.GetValue(dictHandle) as ConcurrentDictionary<String, CacheItem<object>>;
        }
    }
}
