/*
 * Maps a video's id and title; Artsit and Album have no JsonProperty name, so they bind only to
 * same-named JSON fields.
 */
using Newtonsoft.Json;

namespace IxmeRen.Dailymotion.Entity
{
    public class TrackDaily
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        public string Artsit { get; set; }

        public string Album { get; set; }
    }
}
