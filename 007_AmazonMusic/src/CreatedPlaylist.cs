/*
 * Receives the reply to playlist creation: the new playlist's GUID, its art, a version string and
 * a loosely typed list of sharing errors.
 */
using System;
using System.Collections.Generic;
using AmazonMusic.Models;
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class CreatedPlaylist
    {
        [JsonProperty("bannerArt")]
        public Art BannerArt { get; set; }

        [JsonProperty("fourSquareArt")]
        public Art FourSquareArt { get; set; }

        [JsonProperty("playlistId")]
        public Guid PlaylistId { get; set; }

        [JsonProperty("socialSharingErrors")]
        public List<object> SocialSharingErrors { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }
    }
}
