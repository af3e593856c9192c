/*
 * Wraps the insertIntoPlaylistResponse block of a reply in a PurpleInsertIntoPlaylistResponse.
 */
using AmazonMusic.Models;
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class InsertIntoPlaylistResponse : AmazonUser
    {
        [JsonProperty("insertIntoPlaylistResponse")]
        public PurpleInsertIntoPlaylistResponse PurpleInsertIntoPlaylistResponse { get; set; }
    }
}
