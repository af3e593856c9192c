/*
 * Builds the JSON body for a search request. Only Params is serialized, under the "params" key.
 * The other properties are ignored by the serializer and feed ToQueryString, so the body is one
 * URL-encoded string. The constructor limits results to the show, game and movie types and to 20
 * hits, and asks only for the url and type fields that Hit reads.
 */
using Newtonsoft.Json;
using System.Text;
using System.Web;

namespace IxmeRen.Lib.TuneFind.Models.ResponseModels;

public class SearchRequestParameters
{
    public SearchRequestParameters(string query)
    {
        Query = query;
        FacetFilters = "[[\"type: show\",\"type: game\",\"type: movie\"]]";
        HitsPerPage = "20";
        AttributesToRetrieve = "[\"url\",\"type\"]";
    }
    [JsonProperty("params")]
    public string Params => ToQueryString();

    [JsonIgnore]
    public string Query { get; set; }

    [JsonIgnore]
    public string FacetFilters { get; set; }

    [JsonIgnore]
    public string HitsPerPage { get; set; }

    [JsonIgnore]
    public string AttributesToRetrieve { get; set; }

    /// <summary>
    /// Each value is URL-encoded on its own, with spaces becoming '+'. For example, the Query "the
    /// office" yields "query=the+office&amp;facetFilters=...", and the brackets and quotes in the
    /// filters are percent-encoded.
    /// </summary>
    public string ToQueryString()
    {
        var queryParameters = new StringBuilder();

        queryParameters.Append("query=");
        queryParameters.Append(HttpUtility.UrlEncode(Query));

        queryParameters.Append("&facetFilters=");
        queryParameters.Append(HttpUtility.UrlEncode(FacetFilters));

        queryParameters.Append("&hitsPerPage=");
        queryParameters.Append(HttpUtility.UrlEncode(HitsPerPage));

        queryParameters.Append("&attributesToRetrieve=");
        queryParameters.Append(HttpUtility.UrlEncode(AttributesToRetrieve));

        return queryParameters.ToString();
    }
}
