/*
 * Wraps the playlistsToExceptions object of a delete reply, mapped to a type with no members.
 */
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class PlaylistDeleteResult
    {
        [JsonProperty("playlistsToExceptions")]
        public PlaylistsToExceptions PlaylistsToExceptions { get; set; }
    }
}
