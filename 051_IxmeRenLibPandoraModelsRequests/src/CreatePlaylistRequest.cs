/*
 * Builds a playlist-creation body nested two levels deep, from request to details to name,
 * description and initial item ids. The constructor fills the whole tree at once, and the get-only
 * and init-only properties keep it fixed afterwards.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Pandora.Models.Requests;

internal class CreatePlaylistRequest : Base.Request
{
    [JsonProperty("request")] public CreatePlaylistInnerRequest Request { get; }

    public CreatePlaylistRequest(string name, string description, string[] itemIds) : base("/api/v7/playlists/create")
    {
        Request = new CreatePlaylistInnerRequest
        {
            Details = new CreatePlaylistInnerRequest.CreatePlaylistRequestDetails
            {
                Name = name, ItemPandoraIds = itemIds,
                Description = description
            }
        };
    }

    internal class CreatePlaylistInnerRequest
    {
        [JsonProperty("details")] public CreatePlaylistRequestDetails Details { get; init; }

        internal class CreatePlaylistRequestDetails
        {
            [JsonProperty("name")] public string Name { get; init; }
            [JsonProperty("itemPandoraIds")] public string[] ItemPandoraIds { get; init; }
            [JsonProperty("description")] public string Description { get; init; }
        }
    }
}
