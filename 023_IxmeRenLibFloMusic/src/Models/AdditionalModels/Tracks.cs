using System.Collections.Generic;

namespace IxmeRen.Lib.FloMusic.Models.AdditionalModels
{
    /// <summary>
    /// One page of a track listing; GetTracksById stops once TotalCount &lt;= page * size.
    /// </summary>
    public class Tracks
    {
        public List<Track>? List { get; set; }
        public int CurrentPage { get; set; }
        public int TotalCount { get; set; }
    }
}
