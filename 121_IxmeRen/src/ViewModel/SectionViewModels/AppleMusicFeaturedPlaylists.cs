using System.Collections.Generic;
using IxmeRen.Data.Api;

using IxmeRen.Lib.Apple.Models;

using IxmeRen.Model;
using IxmeRen.ViewModel.Base;

namespace IxmeRen.ViewModel.SectionViewModels
{
    /// <summary>
    /// Exact display names of one store's featured playlists. Keep spelling, capitals and
    /// apostrophes as written.
    /// </summary>
    internal static class AppleMusicFeaturedPlaylists
    {
        public static readonly string AListPop = "A-List Pop";
        public static readonly string NewMusicDaily = "New Music Daily";
        public static readonly string TodaysCountry = "Today's Country";
        public static readonly string TodaysEasyHits = "Today's Easy Hits";
        public static readonly string TodaysHits = "Today's Hits";

        public static readonly string TopSongs = "Top Songs";
    }
}
