/*
 * Keeps one shared, static list of sort settings, one entry for each of Track, Album, Artist,
 * Count and PlayList, each with an order flag. The static constructor fills the list on first use.
 * ChangeOrder flips a type's flag and GetOrder returns its inverse. A type that is not in the list
 * makes FirstOrDefault return null, and the member access then throws.
 */
using IxmeRen.Enum;
using GalaSoft.MvvmLight;
using System.Collections.Generic;
using System.Linq;
using IxmeRen.Model;

namespace IxmeRen.Data.Model
{
    public class MediaSort 
    {
        public SortByMediaType SortByMediaType { get; set; }
        public bool IsOrder { get; set; }

       
        public static List<MediaSort> MediaSorts { get; set; } = new List<MediaSort>();

        static MediaSort()
        {
            Init();
        }

        public static void Init()
        {
            MediaSorts.Add(new MediaSort() { SortByMediaType = SortByMediaType.Track });
            MediaSorts.Add(new MediaSort() { SortByMediaType = SortByMediaType.Album });
            MediaSorts.Add(new MediaSort() { SortByMediaType = SortByMediaType.Artist });
            MediaSorts.Add(new MediaSort() { SortByMediaType = SortByMediaType.Count });
            MediaSorts.Add(new MediaSort() { SortByMediaType = SortByMediaType.PlayList });
        }

        public static void ChangeOrder(SortByMediaType type)
        {
            var g = MediaSorts.FirstOrDefault(p => p.SortByMediaType == type);
            g.IsOrder = !g.IsOrder;
        }

        /// <summary>
        /// A new entry has IsOrder false, so this returns true. After one ChangeOrder call it
        /// returns false.
        /// </summary>
        public static bool GetOrder(SortByMediaType type)
        {
            var g = MediaSorts.FirstOrDefault(p => p.SortByMediaType == type);
            return !g.IsOrder;
        }
    }
}
