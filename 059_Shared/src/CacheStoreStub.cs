/*
 * Implements ICacheStore without keeping anything: lookups find nothing, writes and removals are
 * ignored, and the snapshot is always empty.
 */
using System;
using System.Collections.Generic;

namespace Shared
{
    public class CacheStoreStub : ICacheStore
    {
        void ICacheStore.Remove(params string[] startWith)
        { }

        T ICacheStore.Get<T>(string key, Func<T> objectFactory, TimeSpan duration, Func<T, T> reinitFromCache)
        {
            // Every call runs the factory, so callers get fresh values and the duration is
            // ignored.
            return objectFactory();
        }
        T ICacheStore.Get<T>(string key, Func<T, T> reinitFromCache)
        {
            return default(T);
        }
        T ICacheStore.Set<T>(string key, T value, TimeSpan duration)
        {
            return value;
        }
        object ICacheStore.this[string key]
        { 
            get
            { 
                return null;
            }
            set
            { }
        }

        void ICacheStore.Trim(int percent)
        { }
        Dictionary<string, object> ICacheStore.GetSnapshot()
        { 
            return new Dictionary<string, object>(); 
        }
    }
}
