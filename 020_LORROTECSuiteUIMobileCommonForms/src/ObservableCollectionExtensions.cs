using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.ListPage
{
    /// <summary>
    /// Helpers of the list pages for the rows shown on screen.
    /// </summary>
    internal static class ObservableCollectionExtensions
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
    }
}
