/*
 * Builds a sorted, paged collection query filtered by one type prefix; all its fields sit in a
 * nested "request" object.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Pandora.Models.Requests;

internal class GetSortedByTypesRequest : Base.Request
{
    [JsonProperty("request")] public GetSortedByTypesInnerRequest Request { get; }

    /// <summary>
    /// sortOrder defaults to "ALPHA", and itemType is wrapped as a one-element typePrefixes array,
    /// so "X" becomes ["X"].
    /// </summary>
    public GetSortedByTypesRequest(string itemType, string sortOrder = "ALPHA", int offset = 0,
        int limit = 100) : base("/api/v6/collections/getSortedByTypes")
    {
        Request = new GetSortedByTypesInnerRequest
        {
            Offset = offset,
            Limit = limit,
            AnnotationLimit = limit,
            SortOrder = sortOrder,
            TypePrefixes = new[] { itemType }
        };
    }

    internal class GetSortedByTypesInnerRequest
    {
        [JsonProperty("offset")] public int Offset { get; init; }
        [JsonProperty("limit")] public int Limit { get; init; }
        [JsonProperty("annotationLimit")] public int AnnotationLimit { get; init; }
        [JsonProperty("sortOrder")] public string SortOrder { get; init; }

        [JsonProperty("typePrefixes")] public string[] TypePrefixes { get; init; }
    }
}
