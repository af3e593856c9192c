/*
 * Holds the owned playlists as a list of OwnedPlaylist items plus a nullable count, which stays
 * null when the key is missing.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models
{
    public class OwnedPlaylistsInLibrary
    {
        [JsonProperty("numberOfOwnedPlaylists")]
        public long? NumberOfOwnedPlaylists { get; set; }

        [JsonProperty("playlists")]
        public List<OwnedPlaylist> Playlists { get; set; }
    }
}
