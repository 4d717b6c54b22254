using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.DeviceIoTSignal
{
    /// <summary>
    /// Adds several rows at once to a list shown on screen.
    /// </summary>
    internal static class ObservableCollectionExtensions
    {
        /// <summary>
        /// Appends the items in their order.
        /// </summary>
        public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                collection.Add(item);
            }
        }
    }
}
