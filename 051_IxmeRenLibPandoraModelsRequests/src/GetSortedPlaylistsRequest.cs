/*
 * Builds a paged playlist listing with a fixed sort order, the same allowedTypes pair as the
 * playlist-tracks request, and recentModifiedPlaylists always false.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Pandora.Models.Requests;

internal class GetSortedPlaylistsRequest : Base.Request
{
    [JsonProperty("allowedTypes")] public string[] AllowedTypes { get; }

    [JsonProperty("recentModifiedPlaylists")]
    public bool RecentModifiedPlaylists { get; }

    [JsonProperty("request")] public GetSortedPlaylistsInnerRequest Request { get; }

    /// <summary>
    /// Only offset and limit vary: sortOrder is hard-coded to "MOST_RECENT_MODIFIED" and
    /// annotationLimit copies limit, so the default call covers offset 0 with limit 100.
    /// </summary>
    public GetSortedPlaylistsRequest(int offset = 0, int limit = 100) : base(
        "/api/v6/collections/getSortedPlaylists")
    {
        AllowedTypes = new[] { "TR", "AM" };
        RecentModifiedPlaylists = false;
        Request = new GetSortedPlaylistsInnerRequest
        {
            Offset = offset,
            Limit = limit,
            AnnotationLimit = limit,
            SortOrder = "MOST_RECENT_MODIFIED"
        };
    }

    internal class GetSortedPlaylistsInnerRequest
    {
        [JsonProperty("offset")] public int Offset { get; init; }
        [JsonProperty("limit")] public int Limit { get; init; }
        [JsonProperty("annotationLimit")] public int AnnotationLimit { get; init; }
        [JsonProperty("sortOrder")] public string SortOrder { get; init; }
    }
}
