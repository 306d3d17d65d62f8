/*
 * Offers a read-only view over an existing dictionary, where every member forwards to the wrapped
 * instance and none of them changes it.
 */
namespace ZennoDor.UI.SchemeUserRightsManager
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public class ReadOnlyDictionary<TKey, TValue> : IReadOnlyDictionary<TKey, TValue>
    {
        private readonly IDictionary<TKey, TValue> dictionary;

        public ReadOnlyDictionary(IDictionary<TKey, TValue> dictionary)
        {
            // The reference is kept, not copied, so later changes to the wrapped dictionary show
            // through this view.
            this.dictionary = dictionary;
        }

        public bool ContainsKey(TKey key) => this.dictionary.ContainsKey(key);

        public ICollection<TKey> Keys => this.dictionary.Keys;

        public ICollection<TValue> Values => this.dictionary.Values;

        public int Count => this.dictionary.Count;

        public bool TryGetValue(TKey key, out TValue value) => this.dictionary.TryGetValue(key, out value);

        /// <summary>
        /// A missing key is handled by the wrapped dictionary's indexer, while TryGetValue instead
        /// reports false and yields the default value.
        /// </summary>
        public TValue this[TKey key] => this.dictionary[key];

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            return this.dictionary.Contains(item);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            this.dictionary.CopyTo(array, arrayIndex);
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return this.dictionary.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.dictionary.GetEnumerator();
        }
    }
}
