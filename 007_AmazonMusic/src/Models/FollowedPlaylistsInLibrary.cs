/*
 * Holds one page of followed playlists as a list of FollowedPlaylist items, a nullable total count
 * and a NextPageToken string, all bound to their JSON keys.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models
{
    public class FollowedPlaylistsInLibrary
    {
        [JsonProperty("nextPageToken")]
        public string NextPageToken { get; set; }

        [JsonProperty("numberOfFollowedPlaylists")]
        public long? NumberOfFollowedPlaylists { get; set; }

        [JsonProperty("playlists")]
        public List<FollowedPlaylist> Playlists { get; set; }
    }
}
