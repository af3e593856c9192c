/*
 * Track model mapped from gateway JSON, which accepts alternate field names through write-only
 * private setters.
 */
using Newtonsoft.Json;
namespace IxmeRen.Lib.Anghami.Models
{
    public class Track
    {
        /// <summary>
        /// Declared as object, so it holds whatever JSON value "id" or "songid" carries.
        /// </summary>
        [JsonProperty("id")]
        public object Id { get; set; }
        
        /// <summary>
        /// Newtonsoft also reads private members marked with JsonProperty, so a "songid" field sets
        /// Id. When both fields are present, whichever comes later in the JSON wins.
        /// </summary>
        [JsonProperty("songid")]
        private object SongId { set => Id = value; }
        
        [JsonProperty("title")]
        public string Title { get; set;}
        
        [JsonProperty("album")]
        public string Album { get; set;}
        
        [JsonProperty("albumID")]
        public string AlbumID { get; set; }
        
        [JsonProperty("artist")]
        public string Artist { get; set; }
        
        /// <summary>
        /// This works the same way: an "artistname" field sets Artist.
        /// </summary>
        [JsonProperty("artistname")]
        private string ArtistName { set => Artist = value; }
        
        [JsonProperty("artistID")]
        public string ArtistID { get; set; }
        
        [JsonProperty("duration")]
        public string Duration { get; set; }
        
        [JsonProperty("followers")]
        public int? Followers { get; set; }
    }
}
