/*
 * Returns a deferred reversed sequence through LINQ, leaving the list itself in its order.
 */
using System.Collections.Generic;
using System.Linq;

namespace IxmeRen.Shared.SharedAbstractions.Extensions
{
    public static class ListExtensions
    {
        public static IEnumerable<T> ReverseList<T>(this List<T> list) =>
            list.AsEnumerable().Reverse();
    }
}
