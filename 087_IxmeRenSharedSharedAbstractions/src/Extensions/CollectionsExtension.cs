/*
 * Offers a test for a null or empty IList and wraps one value in a new one-element List.
 */
using System.Collections.Generic;

namespace IxmeRen.Shared.SharedAbstractions.Extensions
{
    public static class CollectionsExtension
    {
        public static bool IsNullOrEmpty<T>(this IList<T> list) => list == null || list.Count == 0;


        public static IList<T> InList<T>(this T value) => new List<T> {value};
    }
}
