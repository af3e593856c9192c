/*
 * Builds an append-to-playlist body that nests the playlist id, its version and the ids to append
 * under "request". Both constructors produce the same shape, and the single-id one wraps its id in
 * a one-element array.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Pandora.Models.Requests;

internal class AddTrackRequest : Base.Request
{
    [JsonProperty("request")] public AddTrackInnerRequest Request { get; }

    public AddTrackRequest(DetailedPlaylist playlist, string[] trackIds) : base("/api/v7/playlists/appendItems")
    {
        Request = new AddTrackInnerRequest
        {
            PandoraId = playlist.Id,
            PlaylistVersion = playlist.PlaylistVersion,
            ItemPandoraIds = trackIds
        };
    }

    /// <summary>
    /// Convenience overload: an id "t1" becomes ItemPandoraIds ["t1"], the same body as passing
    /// new[] { "t1" } to the array overload.
    /// </summary>
    public AddTrackRequest(DetailedPlaylist playlist, string trackId) : base("/api/v7/playlists/appendItems")
    {
        Request = new AddTrackInnerRequest
        {
            PandoraId = playlist.Id,
            PlaylistVersion = playlist.PlaylistVersion,
            ItemPandoraIds = new[] { trackId }
        };
    }

    internal class AddTrackInnerRequest
    {
        [JsonProperty("pandoraId")] public string PandoraId { get; init; }
        [JsonProperty("playlistVersion")] public long PlaylistVersion { get; init; }
        [JsonProperty("itemPandoraIds")] public string[] ItemPandoraIds { get; init; }
    }
}
