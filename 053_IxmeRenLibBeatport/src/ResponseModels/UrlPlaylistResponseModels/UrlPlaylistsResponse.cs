/*
 * Root object of the page JSON; its props key leads down to the playlist data.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels.UrlPlaylistResponseModels;

public class UrlPlaylistsResponse
{
    [JsonProperty("props")]
    public Props Props { get; set; }
}
