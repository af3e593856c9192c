/*
 * One page of the user's playlists; paging continues while Next is non-empty, and Count is
 * nullable when absent.
 */
using System.Collections.Generic;
using IxmeRen.Lib.BeatSource.Model;
using Newtonsoft.Json;

namespace IxmeRen.Lib.BeatSource.ApiModel.Response
{
    public sealed class GetPlayListsResponse
    {
        [JsonProperty("next")]
        public string Next { get; set; }

        [JsonProperty("count")]
        public int? Count { get; set; }

        [JsonProperty("page")]
        public string Page { get; set; }

        [JsonProperty("results")]
        public List<Playlist> Playlists { get; set; }
    }
}
