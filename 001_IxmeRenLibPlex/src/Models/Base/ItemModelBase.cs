using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.Base
{
    /// <summary>
    /// What every library item carries: its keys and title, and the identifier of the server it
    /// was read from, which the client stamps on it.
    /// </summary>
    public abstract class ItemModelBase
    {
        [JsonProperty("key")]              public string? Key { get; set; }

        [JsonProperty("ratingKey")]        public string? RatingKey { get; set; }

        [JsonProperty("title")]            public string? Title { get; set; }

        [JsonProperty("thumb")]            public string? Thumb { get; set; }

        [JsonProperty("clientIdentifier")] public string? ClientIdentifier { get; set; }
    }
}
