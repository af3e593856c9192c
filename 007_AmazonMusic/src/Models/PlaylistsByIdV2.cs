/*
 * Holds one page of playlists fetched by id, with errors, a NextPageToken string and two bools
 * about the last playlist.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models
{
    public class PlaylistsByIdV2
    {
        [JsonProperty("errors")]
        public Errors Errors { get; set; }

        /// <summary>
        /// Both bools read false when their keys are missing, which cannot be told apart from an
        /// explicit false.
        /// </summary>
        [JsonProperty("isLastPlaylistSplit")]
        public bool IsLastPlaylistSplit { get; set; }

        [JsonProperty("nextPageToken")]
        public string NextPageToken { get; set; }

        [JsonProperty("playlists")]
        public List<Playlist> Playlists { get; set; }

        [JsonProperty("resyncLastPlaylistOnPreviousPage")]
        public bool ResyncLastPlaylistOnPreviousPage { get; set; }
    }
}
