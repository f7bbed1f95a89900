using System;
using System.Collections.Generic;
using System.Linq;

namespace Obledex.CSharp
{
    public static class EnumerableExtensions
    {
        public static int IndexOf<T>(this IEnumerable<T> obj, T value)
        {
            // The first matching index; -1 for an empty or unmatched sequence. A null element throws.
            return obj.Select((a, i) => a.Equals(value) ? i : -1).Where(i => i >= 0).DefaultIfEmpty(-1).First();
        }

        /// <summary>
        /// New IndexOf method that uses a comparer to avoid problems with self-comparison functions
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        /// <param name="comparer"></param>
        /// <returns></returns>
        public static int IndexOf<T>(this IEnumerable<T> obj, T value, IEqualityComparer<T> comparer)
        {
            // Same first-match result, but the comparer decides equality, including for null
            // elements.
            return obj.Select((a, i) => comparer.Equals(a, value) ? i : -1).Where(i => i >= 0).DefaultIfEmpty(-1).First();
        }
    }
}
