/*
 * Keeps one process-wide sort entry per MediaType, filled by the static constructor, and lets
 * callers flip or read the sort direction for a given type.
 */
using System.Collections.Generic;
using System.Linq;
using IxmeRen.Enum;

namespace IxmeRen.Model
{
    public class MediaSort
    {
        /// <summary>
        /// Runs once before first use of the type and fills MediaSorts. A later call to Init adds
        /// duplicate entries, which the FirstOrDefault lookups never reach.
        /// </summary>
        static MediaSort()
        {
            Init();
        }

        public static List<MediaSort> MediaSorts { get; set; } = new List<MediaSort>();

        public MediaType SortByMediaType { get; set; }
        public bool IsOrder { get; set; }

        public static void Init()
        {
            MediaSorts.Add(new MediaSort {SortByMediaType = MediaType.Track});
            MediaSorts.Add(new MediaSort {SortByMediaType = MediaType.Album});
            MediaSorts.Add(new MediaSort {SortByMediaType = MediaType.Artist});
            MediaSorts.Add(new MediaSort {SortByMediaType = MediaType.Count});
            MediaSorts.Add(new MediaSort {SortByMediaType = MediaType.PlayList});
            MediaSorts.Add(new MediaSort {SortByMediaType = MediaType.Duration});
            MediaSorts.Add(new MediaSort {SortByMediaType = MediaType.Fans});
            MediaSorts.Add(new MediaSort {SortByMediaType = MediaType.ReleaseDate});
        }

        public static void ChangeOrder(MediaType type)
        {
            var res = MediaSorts.FirstOrDefault(p => p.SortByMediaType == type);
            // type must be one that Init added. Otherwise FirstOrDefault returns null and this
            // line throws.
            res.IsOrder = !res.IsOrder;
        }

        public static bool GetOrder(MediaType type)
        {
            // Returns the negation of IsOrder, so a fresh entry, whose IsOrder is false, reads
            // true until ChangeOrder flips it.
            return !MediaSorts.FirstOrDefault(p => p.SortByMediaType == type).IsOrder;
        }
    }
}
