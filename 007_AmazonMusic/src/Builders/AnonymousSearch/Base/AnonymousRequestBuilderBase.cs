using IxmeRen.Lib.AmazonMusic.Models.RequestModels.Library;
using Newtonsoft.Json;

namespace AmazonMusic.Builders.AnonymousSearch.Base;

/// <summary>
/// Builds a catalogue search that needs no sign-in: the page-service method of the item type,
/// on the realm's host, with the keyword and the search page it stands for.
/// </summary>
public abstract class AnonymousRequestBuilderBase(string realm, string keyword)
{
    protected abstract string _method { get; }
    protected abstract string _searchCategory { get; }

    public string Keyword => keyword;

    /// <summary>
    /// E.g. realm "NA" and method "searchCatalogTracks" give
    /// "https://na.mesk.skill.music.a2z.com/api/searchCatalogTracks".
    /// </summary>
    public string Url => $"https://{(string.IsNullOrEmpty(realm) ? "na" : realm.ToLowerInvariant())}.mesk.skill.music.a2z.com/api/{_method}";

    /// <summary>
    /// The search page of the keyword and category, e.g. ".../search/a%20b/tracks".
    /// </summary>
    public string PageUrl => $"{AmazonUser.BaseUrl}search/{Uri.EscapeDataString(keyword)}/{_searchCategory}";

    public AnonymousSearchRequest Build() => new(keyword, new Headers(new UserInfo(), PageUrl));
}

/// <summary>
/// The body of a catalogue search: the keyword, as the page service's keyword element in a JSON
/// text, and anonymous headers.
/// </summary>
public class AnonymousSearchRequest(string keyword, Headers headers) : PageServiceRequest(headers)
{
    [JsonProperty("keyword")]
    public string Keyword { get; } = JsonConvert.SerializeObject(new
    {
        @interface = "Web.TemplatesInterface.v1_0.Touch.SearchTemplateInterface.SearchKeywordClientInformation",
        keyword
    });
}
