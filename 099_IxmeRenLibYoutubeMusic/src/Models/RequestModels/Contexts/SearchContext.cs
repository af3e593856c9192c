using IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts;

/// <summary>
/// Body of a search; Params is the token that restricts the results to one kind (songs, albums,
/// uploads, ...).
/// </summary>
public class SearchContext : BaseContext
{
    [JsonProperty("query")]
    public string Query { get; }

    [JsonProperty("params", NullValueHandling = NullValueHandling.Ignore)]
    public string Params { get; }

    public SearchContext(string query, string searchParams) : base(MusicClientName, MusicClientVersion)
    {
        Query = query;
        Params = searchParams;
    }
}
