using System;
using System.Collections.Generic;
using System.Linq;

namespace LORROTEC.Suite.Common
{
    /// <summary>
    /// Small helpers on framework types used throughout the business objects.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Returns the value stored under key, or default(TValue) when the key is missing or the
        /// dictionary is null.
        /// </summary>
        public static TValue TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            if (dictionary != null && key != null && dictionary.TryGetValue(key, out value))
                return value;
            return default(TValue);
        }

        /// <summary>
        /// True when the sequence is not null and holds at least one item.
        /// </summary>
        public static bool IsNotEmpty<T>(this IEnumerable<T> source)
        {
            return source != null && source.Any();
        }

        /// <summary>
        /// True when the sequence is null or holds no item.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// True when value equals one of values.
        /// </summary>
        public static bool In<T>(this T value, params T[] values)
        {
            return values != null && values.Contains(value);
        }

        public static bool In<T>(this T value, IEnumerable<T> values)
        {
            return values != null && values.Contains(value);
        }

        /// <summary>
        /// Keeps the first item of each key, in the order of the source.
        /// </summary>
        public static IEnumerable<TSource> Distinct<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            return source.GroupBy(keySelector).Select(g => g.First());
        }

        /// <summary>
        /// The items of first, then the items of second whose key is not in first yet; one item
        /// per key.
        /// </summary>
        public static IEnumerable<TSource> Union<TSource, TKey>(this IEnumerable<TSource> first, IEnumerable<TSource> second, Func<TSource, TKey> keySelector)
        {
            return first.Concat(second).Distinct(keySelector);
        }
    }
}
