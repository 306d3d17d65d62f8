/*
 * Implements ICacheStore over a CacheManager instance with one in-memory dictionary handle. Reads
 * and writes go through the cache manager, while prefix removal and snapshots read the handle's
 * backing dictionary through getCacheDictionary. The factory form of Get serialises work per key,
 * so a value is built once and then stored with an absolute expiry by Set.
 */
using System;
using CacheManager.Core;
using NLog;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Shared
{
    public class CacheStoreManager: ICacheStore
    {
        private readonly ICacheManager<object> cacheManager;

        public CacheStoreManager(NLog.ILogger logger)
        {
            cacheManager = CacheFactory.Build("default-cache", settings => settings.WithDictionaryHandle(true));
        }

        private void remove(String mask, bool withNotify)
        {
            ConcurrentDictionary<String, CacheItem<object>> cacheDictionary = this.cacheManager.getCacheDictionary();
            // Keys are copied to an array first so removals don't disturb the enumeration; with no
            // reachable dictionary nothing is removed.
            String[] keys = cacheDictionary?. Keys.ToArray() ?? new string[0];
            // StartsWith here compares using the current culture, and an empty mask matches every
            // key.
            foreach(String key in keys.Where(p=>p.StartsWith(mask)).ToArray())
            {
                this.cacheManager.Remove(key);
            }
        }

        public void Remove(params string[] startWith)
        {
            foreach (String mask in startWith)
            {
                  this.remove(mask, withNotify: true);
            }
        }

        public T Get<T>(string key, Func<T> objectFactory, TimeSpan duration, Func<T, T> reinitFromCache = null)
        {
            if (string.IsNullOrEmpty(key))
            { 
                return objectFactory();
            }

            // Locks on the interned key, so all callers with equal keys share one process-wide
            // lock and the factory runs once per miss; other code locking the same string shares
            // that lock too.
            lock (String.Intern(key))
            {
                object cachedValue = this.cacheManager.Get(key);
                if (cachedValue != null)
                {
                    // A stored value of another type falls back to the cache manager's typed Get.
                    T cacheResult = cachedValue is T ? (T)cachedValue : this.cacheManager.Get<T>(key);
                    return reinitFromCache == null ? cacheResult : reinitFromCache(cacheResult);
                }

                T defaultValue = default(T);
                T sourceResult = objectFactory();
                if (sourceResult == null)
                {
                    return defaultValue;
                }

                // Null and default results, such as 0 or false, are returned without caching, so
                // the factory runs again on the next call.
                if (sourceResult.Equals(defaultValue))
                {
                    return defaultValue;
                }

                return this.Set<T>(key, sourceResult, duration);
            }
        }

        public T Get<T>(string key, Func<T, T> reinitFromCache = null)
        {
            if (string.IsNullOrEmpty(key))
            {
                return default(T);
            }

            T cacheResult = this.cacheManager.Get<T>(key);

            // Null on a miss; for value types a miss already comes back as default(T).
            if (cacheResult == null)
            {
                return default(T);
            }

            if (reinitFromCache != null)
            {
                return reinitFromCache(cacheResult);
            }

            return cacheResult;
        }

        public T Set<T>(string key, T value, TimeSpan maxDuration)
        {
            if (string.IsNullOrEmpty(key))
            {
                return value;
            }

            // Expiry is set by a second call, so the entry briefly exists without it, and the
            // absolute period counts from the Expire call.
            this.cacheManager.AddOrUpdate(key, value, o => value);
            this.cacheManager.Expire(key, ExpirationMode.Absolute, maxDuration);
            return value;
        }

        public object this[string key]
        {
            get 
            {
                return string.IsNullOrEmpty(key) ? null : this.cacheManager.Get(key);
            }

            set 
            {
                if(string.IsNullOrEmpty(key))
                {
                    return;
                }

                // Assigning null removes the key; values set through the indexer get no expiry
                // here.
                if(value == null)
                {
                    this.cacheManager.Remove(key);
                }
                else
                {
                    this.cacheManager[key] = value;
                }
            }
        }

        public void Trim(int percent)
        { }

        public Dictionary<String, object> GetSnapshot()
        {
            // Copies each item's Value into a new dictionary, so later cache changes don't alter
            // the snapshot; it is empty when the backing dictionary can't be reached.
            return this.cacheManager.getCacheDictionary()?.ToDictionary(p => p.Key, p => p.Value.Value) ?? new Dictionary<String,object>();
        }        
    }
}
