/*
 * Lookup helpers on Dictionary: one reads a value and falls back to a default, and the other sets
 * a key only when it is absent or holds an empty value.
 */
using System;
using System.Collections.Generic;

namespace Web.CommonModels.Extensions;

public static class DictionaryExtensions
{
    public static TValue GetValue<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
    {
        // A missing key returns default(TValue): null for reference types and zero for numbers.
        if (dictionary.TryGetValue(key, out TValue value))
            return value;

        return default(TValue);
    }

    public static void SetKeyIfEmpty<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue value)
    {
        if (!dictionary.ContainsKey(key) || dictionary[key] == null || key is string && Convert.ToString(dictionary[key]) == "")
        {
            dictionary[key] = value;
        }
    }
}
