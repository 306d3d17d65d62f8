/*
 * Contract for the program's cache, met by a CacheManager-backed store and a stub that keeps
 * nothing; in the backed store an empty key bypasses the cache.
 */
using System;

namespace Shared
{
    using System.Collections.Generic;

    public interface ICacheStore
    {
        void Remove(params string[] startWith);

        T Get<T>(string key, Func<T> objectFactory, TimeSpan duration, Func<T, T> reinitFromCache = null);
        T Get<T>(string key, Func<T, T> reinitFromCache = null);
        T Set<T>(string key, T value, TimeSpan maxDuration);
        object this[string key] { get; set; }        
        void Trim(int percent);
        Dictionary<String, object> GetSnapshot();
    }
}
