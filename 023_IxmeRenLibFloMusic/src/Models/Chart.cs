/*
 * Chart model that ChartEndpoint unwraps from ChartData. Its TrackList is whatever the chart
 * response carries, because no separate paged track request is made.
 */
using IxmeRen.Lib.FloMusic.Models.AdditionalModels;

namespace IxmeRen.Lib.FloMusic.Models
{
    public class Chart : ItemWithTracks
    {
        /// <summary>
        /// E.g. (실시간) FLO TOP 100
        /// </summary>
        public string? Type { get; set; }
        public int TotalCount { get; set; }
        /// <summary>
        /// E.g. 2022-10-28 15:58:59
        /// </summary>
        public string? CreateDateTime { get; set; }
        /// <summary>
        /// E.g. 2022-10-28 17:04:10
        /// </summary>
        public string? UpdateDateTime { get; set; }
        public string? LikeYn { get; set; }
        public string? BasedOnUpdate { get; set; }
        public string? TasteMix { get; set; }
        /// <summary>
        /// Rebuilt from Id with the same chart page prefix that FloMusicApi strips.
        /// </summary>
        public override string Url => $"https://www.music-flo.com/detail/chart/{Id}";
    }
}
