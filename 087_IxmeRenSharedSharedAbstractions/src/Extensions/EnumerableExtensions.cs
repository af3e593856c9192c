/*
 * Picks random items, shuffles, splits into chunks, filters and reorders sequences. The random
 * picks and both Shuffle overloads go through one private iterator that runs a Fisher–Yates
 * shuffle lazily. It yields each element as soon as it is chosen, so reading only the first few
 * items does only that much work.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxmeRen.Shared.SharedAbstractions.Extensions
{
    public static class EnumerableExtensions
    {
        public static IEnumerable<T> PickRandomItems<T>(this IEnumerable<T> source, int count)
        {
            var list = source.ToArray();
            if (list.Length < count)
            {
                throw new ArgumentException("Count of picked items is greater that collection's length");
            }

            // Take stops the lazy shuffle after count draws; a count of 0 or a negative count
            // yields nothing.
            return list.Shuffle().Take(count);
        }

        public static T PickSingleRandomItem<T>(this IEnumerable<T> source)
        {
            var list = source.ToArray();
            if (list.Length == 0)
            {
                throw new ArgumentException("Collection contains no elements");
            }

            // Only one draw is made, and the first element yielded is a uniformly chosen item.
            return list.Shuffle().First();
        }

        
        /// <summary>
        /// Lazily creates a new sequence where its element positions are shuffled
        /// </summary>
        public static IEnumerable<T> Shuffle<T>(this IEnumerable<T> source) => Shuffle(source, new Random());

        /// <summary>
        /// Lazily creates a new sequence where its element positions are shuffled
        /// </summary>
        public static IEnumerable<T> Shuffle<T>(this IEnumerable<T> source, Random rng)
        {
            if (source is null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            if (rng is null)
            {
                throw new ArgumentNullException(nameof(rng));
            }

            // The iterator is kept separate so the null checks throw at call time rather than at
            // first enumeration.
            return source.ShuffleIterator(rng);
        }

        public static IEnumerable<List<T>> SplitList<T>(this IEnumerable<T> source, int nSize = 50) =>
            source.ToList().SplitList(nSize);

        public static IEnumerable<List<T>> SplitList<T>(this List<T> source, int nSize = 50)
        {
            // Each chunk is a new List from GetRange, and the last chunk holds the remainder: 120
            // items with nSize 50 give 0–49, 50–99 and 100–119. An empty list yields no chunks.
            for (int i = 0; i < source.Count; i += nSize)
            {
                yield return source.GetRange(i, Math.Min(nSize, source.Count - i));
            }
        }

        /// <summary>
        /// Returns new enumerable collection filtered by items that isn't null.
        /// </summary>
        public static IEnumerable<T> AllIsNotNull<T>(this IEnumerable<T> enumerable)
            => enumerable.Where(item => item != null);

        /// <summary>
        /// Return current enumerable as a tuple of item and its index
        /// </summary>
        public static IEnumerable<(T Element, int Index)> WithIndex<T>(this IEnumerable<T> enumerable)
            => enumerable.Select((x, i) => (x, i));

        /// <summary>
        /// Returns the first element in a sequence that is a type of T.
        /// </summary>
        public static T FirstOfTypeOrDefault<T>(this IEnumerable<object> enumerable) where T : class
            => enumerable.FirstOrDefault(x => x is T) as T;

        /// <summary>
        /// Returns is enumerable contains duplicate elements
        /// </summary>
        public static bool ContainsDuplicates<T>(this IEnumerable<T> enumerable)
        {
            var knownKeys = new HashSet<T>();
            // Add returns false for a value already seen, so Any stops at the first repeat.
            // Equality is the default comparer for T.
            return enumerable.Any(item => !knownKeys.Add(item));
        }

        // https://stackoverflow.com/a/5060935
        public static IEnumerable<T> IcebergSort<T>(this IEnumerable<T> enumerable)
        {
            // Appends and prepends in turn, so the first item ends up in the middle and later
            // items spread outward: 1,2,3,4,5 becomes 4,2,1,3,5. The whole input is read at call
            // time.
            var tracksList = new LinkedList<T>();
            var toStart = true;

            foreach (var item in enumerable)
            {
                if (toStart)
                {
                    tracksList.AddLast(item);
                }
                else
                {
                    tracksList.AddFirst(item);
                }

                toStart = !toStart;
            }

            return tracksList;
        }

        // https://stackoverflow.com/a/9505429
        public static IEnumerable<T> PrependIf<T>(this IEnumerable<T> enumerable, T element, bool isPrepend)
        {
            return isPrepend ? enumerable.Prepend(element) : enumerable;
        }

        private static IEnumerable<T> ShuffleIterator<T>(this IEnumerable<T> source, Random rng)
        {
            // The copy is made on the first MoveNext, not when Shuffle is called.
            var buffer = source.ToList();
            for (int i = 0; i < buffer.Count; i++)
            {
                // j is drawn from the slots i..Count-1 not yet yielded. Moving buffer[i] into slot
                // j keeps that element available, since slot i is never read again: [a,b,c] with
                // j=2 yields c and leaves a, b to choose from.
                int j = rng.Next(i, buffer.Count);
                yield return buffer[j];

                buffer[j] = buffer[i];
            }
        }
    }
}
