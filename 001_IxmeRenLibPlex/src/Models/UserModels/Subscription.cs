/*
 * Describes one subscription of a user from JSON, with its id, mode, state, transfer flag and
 * type.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.UserModels
{
    public sealed class Subscription
    {
        /// <summary>
        /// These string fields use null!, so each is null whenever its key is missing, despite the
        /// non-null type.
        /// </summary>
        [JsonProperty("braintreeId")] public string  BraintreeId { get; set; } = null!;

        [JsonProperty("id")]        public int?    Id { get; set; }

        [JsonProperty("mode")]      public string  Mode { get; set; } = null!;

        [JsonProperty("state")]     public string  State { get; set; } = null!;

        [JsonProperty("transfer")]  public bool?   Transfer { get; set; }

        [JsonProperty("type")]      public string  Type { get; set; } = null!;
    }
}
