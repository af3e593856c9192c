/*
 * Maps a playlist's id and name; GetPlayListsAsync fills TrackDailys afterwards from a separate
 * videos request.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Dailymotion.Entity
{
    public class PlaylistDaily
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Title { get; set; }

        public List<TrackDaily> TrackDailys { get; set; }
    }
}
