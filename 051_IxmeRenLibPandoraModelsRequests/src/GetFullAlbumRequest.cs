/*
 * Wraps a single album id as the top-level "pandoraId" field of a catalog details lookup.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Pandora.Models.Requests;

internal class GetFullAlbumRequest : Base.Request
{
    [JsonProperty("pandoraId")] public string PandoraId { get; }

    public GetFullAlbumRequest(string albumId) : base("/api/v4/catalog/getDetails")
    {
        PandoraId = albumId;
    }
}
