/*
 * Maps one service entry of a user: endpoint, identifier, secret, status and token, all optional
 * strings.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.UserModels
{
    public sealed class Service
    {
        [JsonProperty("endpoint")]   public string? Endpoint { get; set; }

        [JsonProperty("identifier")] public string? Identifier { get; set; }

        [JsonProperty("secret")]     public string? Secret { get; set; }

        [JsonProperty("status")]     public string? Status { get; set; }

        [JsonProperty("token")]      public string? Token { get; set; }
    }
}
