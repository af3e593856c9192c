/*
 * Holds one network endpoint read from JSON: its protocol, address, port and full URI, plus flags
 * for local, relayed and IPv6 routes.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.ResourceModels
{
    public sealed class Connection
    {
        [JsonProperty("protocol")]  public string? Protocol { get; set; }

        [JsonProperty("address")]   public string? Address { get; set; }

        [JsonProperty("port")]      public long    Port { get; set; }

        [JsonProperty("uri")]       public string? Uri { get; set; }

        [JsonProperty("local")]     public bool    Local { get; set; }

        [JsonProperty("relay")]     public bool    Relay { get; set; }

        [JsonProperty("IPv6")]      public bool    IPv6 { get; set; }

        /// <summary>
        /// The serializer ignores this flag, so it is false after deserialization until code sets
        /// it.
        /// </summary>
        [JsonIgnore] public bool IsAlive { get; set; }
    }
}
