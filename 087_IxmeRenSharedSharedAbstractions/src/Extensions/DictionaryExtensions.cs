using System;
using System.Collections.Generic;

namespace IxmeRen.Shared.SharedAbstractions.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Adds a collection to the current one from the source dictionary.
        /// By default, it doesn't replace the current dictionary key with the incoming one
        /// <br />
        /// Try adding in list:
        /// <br />
        /// Key - Key;
        /// Key - Value;
        /// Key - Value1;
        /// <br />
        /// With default isReplace = false:
        /// <br />
        /// Key - Key;
        /// Key - Value;
        /// <br />
        /// With isReplace = true:
        /// <br />
        /// Key - Value1;
        /// <br />
        /// </summary>
        public static IDictionary<TKey, TValue> AddRange<TKey, TValue>(this IDictionary<TKey, TValue> source,
            IDictionary<TKey, TValue> newItems, bool isReplace = false)
        {
            foreach (var (key, value) in newItems)
            {
                // An existing key is kept unless isReplace is set; then the incoming value
                // overwrites it.
                if (!source.TryAdd(key, value) && isReplace)
                {
                    source[key] = value;
                }
            }

            return source;
        }

        /// <summary>
        /// Trying to retrieve a cached value from a weak reference wrapped dictionary
        /// </summary>
        public static bool TryGetCachedValue<TKey, TValue>(this IDictionary<TKey, WeakReference<TValue>> source,
            TKey key, out TValue value) where TValue : class
        {
            // A missing key, a null entry and a collected target all report false.
            if (!source.TryGetValue(key, out var weakReference) || weakReference == null)
            {
                value = default;
                return false;
            }

            return weakReference.TryGetTarget(out value);
        }
    }
}
