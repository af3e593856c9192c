/*
 * Builds the body for adding one item to the collection: the id is wrapped in a nested object
 * serialized under "request" as "pandoraId".
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Pandora.Models.Requests;

internal class AddAlbumRequest : Base.Request
{
    [JsonProperty("request")] public AddAlbumInnerRequest Request { get; }

    public AddAlbumRequest(string id) : base("/api/v6/collections/addItem")
    {
        Request = new AddAlbumInnerRequest { PandoraId = id };
    }

    internal class AddAlbumInnerRequest
    {
        [JsonProperty("pandoraId")] public string PandoraId { get; init; }
    }
}
