/*
 * Builds a paged track-listing body for one playlist: a top-level allowedTypes filter plus a
 * nested request carrying the id, paging window, version and a privacy flag.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Pandora.Models.Requests;

internal class GetPlaylistTracksRequest : Base.Request
{
    [JsonProperty("allowedTypes")] public string[] AllowedTypes { get; }

    [JsonProperty("request")] public GetPlaylistTracksInnerRequest Request { get; }

    public GetPlaylistTracksRequest(string pandoraId, int offset = 0, int limit = 100, long playlistVersion = 0) :
        base("/api/v7/playlists/getTracks")
    {
        // Every instance gets these two fixed type codes, and callers cannot change them.
        AllowedTypes = new[] { "TR", "AM" };
        Request = new GetPlaylistTracksInnerRequest
        {
            PandoraId = pandoraId,
            Offset = offset,
            Limit = limit,
            AnnotationLimit = limit,
            PlaylistVersion = playlistVersion,
            BypassPrivacyRules = true
        };
    }

    internal class GetPlaylistTracksInnerRequest
    {
        [JsonProperty("pandoraId")] public string PandoraId { get; init; }
        [JsonProperty("offset")] public int Offset { get; init; }
        [JsonProperty("limit")] public int Limit { get; init; }

        [JsonProperty("annotationLimit")] public int AnnotationLimit { get; init; }
        [JsonProperty("playlistVersion")] public long PlaylistVersion { get; init; }
        [JsonProperty("bypassPrivacyRules")] public bool BypassPrivacyRules { get; init; }
    }
}
