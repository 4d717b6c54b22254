using System;
using System.Collections.Generic;
using System.Linq;

namespace LORROTEC.Suite.UI.Business.Objects
{
    /// <summary>
    /// Key-based forms of Distinct and Union used by the business objects and components.
    /// </summary>
    public static class EnumerableExtensions
    {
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
