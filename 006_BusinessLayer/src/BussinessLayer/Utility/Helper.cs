/*
 * Adds a lazy DistinctBy extension: elements are read only when the result is enumerated, and the
 * first element seen for each key is yielded, in source order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BussinessLayer.Utility
{
    public static class Helper
    {
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            HashSet<TKey> seenKeys = new HashSet<TKey>();
            foreach (TSource element in source)
            {
                if (seenKeys.Contains(keySelector(element))) continue;
                seenKeys.Add(keySelector(element));
                yield return element;
            }
        }
    }
}
