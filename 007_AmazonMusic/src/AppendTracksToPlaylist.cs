/*
 * Holds the request body that appends tracks to a playlist, and the shape of the reply. The
 * request sends customer and device identity read from AmazonUser, the operation name, the target
 * playlist id and the Track3 list given to the constructor. The reply returns art, sharing errors
 * and a version string.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace AmazonMusic
{
    public class AppendTracksToPlaylist : AmazonUser
    {
        public AppendTracksToPlaylist(string operation, Guid playlistId, List<Track3> tracks)
        {
            // The operation name comes from the caller and is not fixed here, unlike
            // CreatePlaylist.
            Operation = operation;
            // Json.NET writes a Guid as a hyphenated string.
            PlaylistId = playlistId;
            Tracks = tracks;
        }
        /// actual data

        [JsonProperty("customerId")]
        public new static string CustomerId2 => CustomerId;
        [JsonProperty("deviceId")]
        public new static string DeviceId2 => DeviceId;
        [JsonProperty("deviceType")]
        public new static string DeviceType2 => DeviceType;

        [JsonProperty("Operation")]
        public string Operation { get; set; }

        [JsonProperty("playlistId")]
        public Guid PlaylistId { get; set; }

        [JsonProperty("tracks")]
        public List<Track3> Tracks { get; set; }

        /// unknowns data
        [JsonProperty("version")]
        public string Version = "";
    }

    //-------------------
    //http://jsongen.byutiful.com/
    //deserialize
    //------------------- 

    public class AppendTracksToPlaylistResponse
    {
        [JsonProperty("bannerArt")]
        public Models.Art BannerArt { get; set; }

        [JsonProperty("fourSquareArt")]
        public Models.Art FourSquareArt { get; set; }

        [JsonProperty("socialSharingErrors")]
        public List<object> SocialSharingErrors { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }
    }
}
