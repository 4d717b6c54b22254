using System.Collections.Generic;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Dashboard
{
    /// <summary>
    /// Dictionary helper of the dashboard.
    /// </summary>
    internal static class DictionaryExtensions
    {
        /// <summary>
        /// Stores the value under the key, replacing the value already stored there.
        /// </summary>
        public static void AddOrReplace<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            dictionary[key] = value;
        }
    }
}
