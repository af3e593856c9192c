/*
 * Classes that map nested page JSON down to playlist data: Props holds PageProps, which holds
 * DehydratedState and its list of queries. Each query's state data is read as a paged list of
 * TrackResult items, so every query entry must fit that one shape. UrlPlaylistPagedResponse adds
 * the playlist id, name and image to the paging fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels.UrlPlaylistResponseModels
{
    public class DehydratedState
    {
        [JsonProperty("queries")]
        public List<QueryElement> Queries { get; set; }
    }

    public class PageProps
    {
        [JsonProperty("dehydratedState")]
        public DehydratedState DehydratedState { get; set; }
    }

    public class Props
    {
        [JsonProperty("pageProps")]
        public PageProps PageProps { get; set; }
    }

    public class QueryElement
    {
        [JsonProperty("state")]
        public State State { get; set; }
    }

    public class State
    {
        [JsonProperty("data")]
        public UrlPlaylistPagedResponse<TrackResult> Data { get; set; }
    }

    public class UrlPlaylistPagedResponse<T> : PagedResponse<T>
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        
        [JsonProperty("name")]
        public string Name { get; set; }
        
        [JsonProperty("image")]
        public ImageResponse Image { get; set; }
    }
}
