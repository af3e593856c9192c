using IxmeRen.Lib.Plex.Helper;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.ResourceModels
{
    /// <summary>
    /// A device registered on the account; servers provide "server" and are reached through
    /// their connections with their own access token.
    /// </summary>
    public sealed class Resources
    {
        [JsonProperty("name")]             public string? Name { get; set; }

        [JsonProperty("product")]          public string? Product { get; set; }

        [JsonProperty("clientIdentifier")] public string? ClientIdentifier { get; set; }

        [JsonProperty("provides")]         public string? Provides { get; set; }

        [JsonProperty("owned")]            public bool Owned { get; set; }

        [JsonProperty("accessToken")]      public string? AccessToken { get; set; }

        [JsonProperty("presence")]         public bool Presence { get; set; }

        [JsonProperty("connections")]
        [JsonConverter(typeof(CustomArrayConverter<Connection>))]
        public List<Connection>? Connections { get; set; }
    }
}
