// Stand-in for the CacheManager library (CacheManager.Core), which NuGet does not serve here: an
// in-memory cache with one dictionary handle and absolute/sliding expiry, with only the members that
// 059 Shared's CacheStoreManager and CacheStoreExtenders call.
using System;
using System.Collections.Generic;
using CacheManager.Core.Internal;

namespace CacheManager.Core
{
    public enum ExpirationMode
    {
        None,
        Sliding,
        Absolute,
    }

    /// <summary>
    /// A cached value with its key and expiry.
    /// </summary>
    public sealed class CacheItem<T>
    {
        public string Key { get; }
        public T Value { get; }
        public ExpirationMode ExpirationMode { get; }
        public TimeSpan ExpirationTimeout { get; }
        public DateTime CreatedUtc { get; }
        public DateTime LastAccessedUtc { get; internal set; }

        public CacheItem(string key, T value) : this(key, value, ExpirationMode.None, TimeSpan.Zero, DateTime.UtcNow) { }

        private CacheItem(string key, T value, ExpirationMode mode, TimeSpan timeout, DateTime created)
        {
            Key = key;
            Value = value;
            ExpirationMode = mode;
            ExpirationTimeout = timeout;
            CreatedUtc = created;
            LastAccessedUtc = created;
        }

        internal CacheItem<T> WithValue(T value) => new CacheItem<T>(Key, value, ExpirationMode, ExpirationTimeout, DateTime.UtcNow);

        internal CacheItem<T> WithExpiration(ExpirationMode mode, TimeSpan timeout) => new CacheItem<T>(Key, Value, mode, timeout, DateTime.UtcNow);

        internal bool IsExpired(DateTime now)
        {
            switch (ExpirationMode)
            {
                case ExpirationMode.Absolute: return now - CreatedUtc > ExpirationTimeout;
                case ExpirationMode.Sliding: return now - LastAccessedUtc > ExpirationTimeout;
                default: return false;
            }
        }
    }

    public interface ICacheManager<T> : IDisposable
    {
        IEnumerable<BaseCacheHandle<T>> CacheHandles { get; }
        T this[string key] { get; set; }
        T Get(string key);
        TOut Get<TOut>(string key);
        bool Remove(string key);
        T AddOrUpdate(string key, T addValue, Func<T, T> updateValue);
        void Expire(string key, ExpirationMode mode, TimeSpan timeout);
    }

    /// <summary>
    /// What Build's settings action configures: the handles of the cache.
    /// </summary>
    public sealed class ConfigurationBuilderCachePart
    {
        internal readonly List<Func<string, object>> handleFactories = new List<Func<string, object>>();

        public ConfigurationBuilderCachePart WithDictionaryHandle(bool isBackplaneSource = false)
        {
            handleFactories.Add(name => new DictionaryCacheHandle<object>());
            return this;
        }
    }

    public static class CacheFactory
    {
        public static ICacheManager<object> Build(string cacheName, Action<ConfigurationBuilderCachePart> settings)
        {
            var part = new ConfigurationBuilderCachePart();
            settings(part);
            var handles = new List<BaseCacheHandle<object>>();
            foreach (var factory in part.handleFactories)
                handles.Add((BaseCacheHandle<object>)factory(cacheName));
            return new BaseCacheManager<object>(handles);
        }
    }

    /// <summary>
    /// Reads from the first handle that has the key, writes to every handle.
    /// </summary>
    internal sealed class BaseCacheManager<T> : ICacheManager<T>
    {
        private readonly List<BaseCacheHandle<T>> handles;

        internal BaseCacheManager(List<BaseCacheHandle<T>> handles)
        {
            this.handles = handles;
        }

        public IEnumerable<BaseCacheHandle<T>> CacheHandles => handles;

        public T this[string key]
        {
            get => Get(key);
            set { foreach (var h in handles) h.Put(new CacheItem<T>(key, value)); }
        }

        public T Get(string key)
        {
            foreach (var h in handles)
            {
                var item = h.Get(key);
                if (item != null) return item.Value;
            }
            return default(T);
        }

        public TOut Get<TOut>(string key)
        {
            object value = Get(key);
            if (value == null) return default(TOut);
            if (value is TOut result) return result;
            return (TOut)Convert.ChangeType(value, typeof(TOut));
        }

        public bool Remove(string key)
        {
            bool removed = false;
            foreach (var h in handles) removed |= h.Remove(key);
            return removed;
        }

        public T AddOrUpdate(string key, T addValue, Func<T, T> updateValue)
        {
            T result = addValue;
            foreach (var h in handles) result = h.AddOrUpdate(key, addValue, updateValue);
            return result;
        }

        public void Expire(string key, ExpirationMode mode, TimeSpan timeout)
        {
            foreach (var h in handles) h.Expire(key, mode, timeout);
        }

        public void Dispose() { }
    }
}

namespace CacheManager.Core.Internal
{
    using System.Collections.Concurrent;

    public abstract class BaseCacheHandle<T>
    {
        internal abstract CacheItem<T> Get(string key);
        internal abstract void Put(CacheItem<T> item);
        internal abstract bool Remove(string key);
        internal abstract T AddOrUpdate(string key, T addValue, Func<T, T> updateValue);
        internal abstract void Expire(string key, ExpirationMode mode, TimeSpan timeout);
    }

    /// <summary>
    /// Keeps the items in a ConcurrentDictionary in its field _cache (the name callers read it by);
    /// an expired item is dropped when it is next read.
    /// </summary>
    public class DictionaryCacheHandle<T> : BaseCacheHandle<T>
    {
        private readonly ConcurrentDictionary<string, CacheItem<T>> _cache = new ConcurrentDictionary<string, CacheItem<T>>();

        internal override CacheItem<T> Get(string key)
        {
            if (!_cache.TryGetValue(key, out var item)) return null;
            var now = DateTime.UtcNow;
            if (item.IsExpired(now))
            {
                _cache.TryRemove(key, out _);
                return null;
            }
            item.LastAccessedUtc = now;
            return item;
        }

        internal override void Put(CacheItem<T> item) => _cache[item.Key] = item;

        internal override bool Remove(string key) => _cache.TryRemove(key, out _);

        internal override T AddOrUpdate(string key, T addValue, Func<T, T> updateValue)
        {
            return _cache.AddOrUpdate(key, k => new CacheItem<T>(k, addValue), (k, old) => old.IsExpired(DateTime.UtcNow) ? new CacheItem<T>(k, addValue) : old.WithValue(updateValue(old.Value))).Value;
        }

        internal override void Expire(string key, ExpirationMode mode, TimeSpan timeout)
        {
            if (_cache.TryGetValue(key, out var item))
                _cache[key] = item.WithExpiration(mode, timeout);
        }
    }
}
