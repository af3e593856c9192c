/*
 * Wraps a server list together with the container's name, identifiers and size, all stored as
 * strings under keys that start with @.
 */
using IxmeRen.Lib.Plex.Helper;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.ServerModels
{
    public sealed class ServerContainer
    {
        /// <summary>
        /// Declared non-null with null!, but they stay null when the JSON lacks the key.
        /// </summary>
        [JsonProperty("@friendlyName")]          public string       FriendlyName { get; set; } = null!;

        [JsonProperty("@identifier")]            public string       Identifier { get; set; } = null!;

        [JsonProperty("@machineIdentifier")]     public string       MachineIdentifier { get; set; } = null!;

        [JsonProperty("@size")]                  public string       Size { get; set; } = null!;

        [JsonProperty("Server")]
        [JsonConverter(typeof(CustomArrayConverter<Server>))]
        public List<Server> Server { get; set; } = [];
    }
}
