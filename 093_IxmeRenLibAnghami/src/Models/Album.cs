/*
 * Album model mapped from gateway JSON by its JsonProperty names. GetAlbumsAsync fills Tracks
 * afterwards from a separate track request for each album.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace IxmeRen.Lib.Anghami.Models
{
    public class Album
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("artistID")]
        public string ArtistID { get; set; }

        [JsonProperty("artist")]
        public string Artist { get; set; }
        
        [JsonProperty("releasedate")]
        public string ReleaseDate { get; set; }
        
        public IEnumerable<Track> Tracks { get; set; }
    }
}
