namespace AutoGRAPH.Extensions.Extenders
{
  using System;
  using System.Collections.Generic;


  public static class DictionaryExtenders
  {
    /// <summary>The value under the key; the default when the dictionary or the key is null or the key is not there.</summary>
    public static TValue IfFound<TKey, TValue>(this IDictionary<TKey, TValue> items, TKey key, TValue defaultValue = default)
      => items != null && key != null && items.TryGetValue(key, out var value) ? value : defaultValue;

    /// <summary>What select makes of the value under the key; the default when it is not there.</summary>
    public static TResult IfFound<TKey, TValue, TResult>(this IDictionary<TKey, TValue> items, TKey key, Func<TValue, TResult> select, TResult defaultValue = default)
      => items != null && key != null && items.TryGetValue(key, out var value) ? select(value) : defaultValue;
  }
}
