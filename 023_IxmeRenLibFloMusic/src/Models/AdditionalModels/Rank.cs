namespace IxmeRen.Lib.FloMusic.Models.AdditionalModels
{
    /// <summary>
    /// Chart badge data for a track. RankBadge is an int and defaults to 0 when absent.
    /// </summary>
    public class Rank
    {
        /// <summary>
        /// Whether the track is a new-release
        /// </summary>
        public string? NewYn { get; set; }
        public int RankBadge { get; set; }
    }
}
