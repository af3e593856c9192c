/*
 * Root shape of an export that lists followed tracks under "tracks".
 */
using IxmeRen.Lib.Json.TrackModels;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.Json.Models
{
    public class SpotifyFollowLibraryModel
    {
        /// <summary>
        /// Json.NET rejects input that has no "tracks" key.
        /// </summary>
        [JsonProperty("tracks", Required = Required.Always)]
        public List<MySpotifyFollowTrackModel> Tracks { get; set; }
    }
}
