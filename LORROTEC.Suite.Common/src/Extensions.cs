using System.Collections.Generic;
using System.Linq;

namespace LORROTEC.Suite.Common
{
    /// <summary>
    /// Small extension methods shared by the business objects and the screens.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// The value stored under the key, or the default of the value type when the dictionary is
        /// null, the key is null or the key is not there.
        /// </summary>
        public static TValue TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            if (dictionary == null || key == null || !dictionary.TryGetValue(key, out value))
                return default(TValue);
            return value;
        }

        /// <summary>
        /// Same as TryGetValue on IDictionary; a Dictionary gets its own overload so the call is
        /// not ambiguous between its two interfaces.
        /// </summary>
        public static TValue TryGetValue<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
        {
            return TryGetValue((IDictionary<TKey, TValue>)dictionary, key);
        }

        /// <summary>
        /// True when the sequence is not null and has at least one element.
        /// </summary>
        public static bool IsNotEmpty<T>(this IEnumerable<T> source)
        {
            return source != null && source.Any();
        }

        /// <summary>
        /// string.IsNullOrEmpty written as a call on the text itself; a null text gives true.
        /// </summary>
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// True when the value equals one of the values; no values (or null) gives false.
        /// </summary>
        public static bool In<T>(this T value, params T[] values)
        {
            return values != null && values.Contains(value);
        }

        public static bool In<T>(this T value, IEnumerable<T> values)
        {
            return values != null && values.Contains(value);
        }
    }
}
