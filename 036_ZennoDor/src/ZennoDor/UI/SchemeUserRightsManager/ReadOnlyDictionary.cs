/*
 * Read-only view over a dictionary supplied by the caller. Every member forwards to the wrapped
 * instance without copying it, so changes made through the original reference show up here at
 * once.
 */
namespace ZennoDor.UI.SchemeUserRightsManager { 
	using System;
	using System.Collections.Generic;
	using System.Collections;
	
	
	public class ReadOnlyDictionary<TKey, TValue> : IReadOnlyDictionary<TKey, TValue> {
		private readonly IDictionary<TKey, TValue> dictionary;
		
		public ReadOnlyDictionary(IDictionary<TKey, TValue> dictionary) {
			this.dictionary = dictionary;
		}
		
		public bool ContainsKey(TKey key) {
			return this.dictionary.ContainsKey(key);
		}
		
		/// <summary>
		/// Returns the wrapped dictionary's own key collection, so it tracks later changes.
		/// </summary>
		public ICollection<TKey> Keys {
			get {
				return this.dictionary.Keys;
			}
		}
		
		public ICollection<TValue> Values {
			get {
				return this.dictionary.Values;
			}
		}
		
		public int Count {
			get {
				return this.dictionary.Count;
			}
		}
		
		public bool TryGetValue(TKey key, out TValue value) {
			return this.dictionary.TryGetValue(key, out value);
		}
		
		public TValue this[TKey key] {
			get {
				return this.dictionary[key];
			}
		}
		
		/// <summary>
		/// Goes through the wrapped dictionary's collection Contains, so both the key and the value
		/// must match.
		/// </summary>
		public bool Contains(KeyValuePair<TKey, TValue> item) {
			return this.dictionary.Contains(item);
		}
		
		/// <summary>
		/// Follows the wrapped dictionary's rules for array bounds and size.
		/// </summary>
		public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex) {
			this.dictionary.CopyTo(array, arrayIndex);
		}
		
		public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() {
			return this.dictionary.GetEnumerator();
		}
		
		/// <summary>
		/// The non-generic enumerator comes from the same wrapped dictionary, so both enumerations
		/// yield the same pairs.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator() {
			return this.dictionary.GetEnumerator();
		}
	}
}
