/*
 * Same body shape as the add-album request, with the id under "request" as "pandoraId", but it is
 * sent to the collection remove endpoint.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Pandora.Models.Requests;

internal class RemoveItemRequest : Base.Request
{
    [JsonProperty("request")] public RemoveItemInnerRequest Request { get; }

    public RemoveItemRequest(string id) : base("/api/v6/collections/removeItem")
    {
        Request = new RemoveItemInnerRequest { PandoraId = id };
    }

    internal class RemoveItemInnerRequest
    {
        [JsonProperty("pandoraId")] public string PandoraId { get; init; }
    }
}
