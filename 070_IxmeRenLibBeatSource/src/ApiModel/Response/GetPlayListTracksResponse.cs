/*
 * One page of a playlist's tracks; a non-empty Next tells the caller to request another page, and
 * each result wraps one track.
 */
using System.Collections.Generic;
using IxmeRen.Lib.BeatSource.ApiModel.Response;
using Newtonsoft.Json;

namespace IxmeRen.Lib.BeatSource.ApiModel.Response
{
    public sealed class GetPlayListTracksResponse
    {
        /// <summary>
        /// Empty or missing when this is the last page.
        /// </summary>
        [JsonProperty("next")]
        public string Next { get; set; }

        [JsonProperty("count")]
        public int Count { get; set; }

        [JsonProperty("page")]
        public string Page { get; set; }

        [JsonProperty("per_page")]
        public int PerPage { get; set; }

        [JsonProperty("results")]
        public List<TrackItem> TrackItems { get; set; }
    }
}
