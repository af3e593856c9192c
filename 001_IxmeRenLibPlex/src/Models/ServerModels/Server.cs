/*
 * Maps one server entry from JSON, including its access token, address, port, scheme, machine
 * identifier and ownership flags.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.ServerModels
{
    public sealed class Server
    {
        /// <summary>
        /// Every key here starts with @, so the JSON must use exactly those names for the values to
        /// bind.
        /// </summary>
        [JsonProperty("@accessToken")]       public string? AccessToken { get; set; }

        [JsonProperty("@name")]              public string? Name { get; set; }

        [JsonProperty("@address")]           public string? Address { get; set; }

        /// <summary>
        /// The port, the timestamps and the owned and synced flags are all kept as strings, so
        /// callers must parse them before using them as numbers or booleans.
        /// </summary>
        [JsonProperty("@port")]              public string? Port { get; set; }

        [JsonProperty("@version")]           public string? Version { get; set; }

        [JsonProperty("@scheme")]            public string? Scheme { get; set; }

        [JsonProperty("@host")]              public string? Host { get; set; }

        [JsonProperty("@localAddresses")]    public string? LocalAddresses { get; set; }

        [JsonProperty("@machineIdentifier")] public string? MachineIdentifier { get; set; }

        [JsonProperty("@createdAt")]         public string? CreatedAt { get; set; }

        [JsonProperty("@updatedAt")]         public string? UpdatedAt { get; set; }

        [JsonProperty("@owned")]             public string? Owned { get; set; }

        [JsonProperty("@synced")]            public string? Synced { get; set; }
    }
}
