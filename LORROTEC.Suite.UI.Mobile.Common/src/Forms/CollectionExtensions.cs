using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms
{
    /// <summary>
    /// Collection helpers of the Forms pages (every page namespace lies under this one): rows of a
    /// list shown on screen, and cached chart data stored per key.
    /// </summary>
    public static class CollectionExtensions
    {
        /// <summary>
        /// Appends the items in their order; each one raises its own change notification.
        /// </summary>
        public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                collection.Add(item);
            }
        }

        /// <summary>
        /// Runs the action on every row, in list order.
        /// </summary>
        public static void ForEach<T>(this ObservableCollection<T> collection, Action<T> action)
        {
            foreach (T item in collection)
            {
                action(item);
            }
        }

        /// <summary>
        /// Stores the value under the key, replacing the value already stored there.
        /// </summary>
        public static void AddOrReplace<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            dictionary[key] = value;
        }
    }
}
