/*
 * Maps the account returned for a user: the auth token that PlexApi checks to decide
 * authorization, contact details, flags, profile preferences, entitlements, trials, services and
 * subscriptions.
 */
using IxmeRen.Lib.Plex.Helper;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.UserModels
{
    public class User
    {
        /// <summary>
        /// PlexApi.IsAuthorized is true only when this is non-empty, so a response without
        /// authToken counts as not authorized.
        /// </summary>
        [JsonProperty("authToken")]            public string?               AuthToken { get; set; }

        [JsonProperty("country")]              public string?               Country { get; set; }

        [JsonProperty("email")]                public string?               Email { get; set; }

        [JsonProperty("emailOnlyAuth")]        public bool                  EmailOnlyAuth { get; set; }

        [JsonProperty("entitlements")]         public List<string>?         Entitlements { get; set; }

        [JsonProperty("hasPassword")]          public bool                  HasPassword { get; set; }

        /// <summary>
        /// Nullable, so it stays null when the id key is missing.
        /// </summary>
        [JsonProperty("id")]                   public int?                  Id { get; set; }

        [JsonProperty("mailingListStatus")]    public string?               MailingListStatus { get; set; }

        [JsonProperty("profile")]              public Profile?              Profile { get; set; }

        [JsonProperty("protected")]            public bool                  Protected { get; set; }

        [JsonProperty("scrobbleTypes")]        public string?               ScrobbleTypes { get; set; }

        [JsonProperty("subscriptionDescription")]
        public string? SubscriptionDescription { get; set; }

        [JsonProperty("thumb")]                public string?               Thumb { get; set; }

        [JsonProperty("title")]                public string?               Title { get; set; }

        /// <summary>
        /// Declared non-null with null!, but it stays null when trials is absent, so read it with a
        /// null check.
        /// </summary>
        [JsonProperty("trials")]               public List<string>          Trials { get; set; } = null!;

        [JsonProperty("username")]             public string?               Username { get; set; }

        [JsonProperty("uuid")]                 public string?               Uuid { get; set; }

        /// <summary>
        /// Services and Subscriptions both parse through CustomArrayConverter; Services is
        /// nullable, while Subscriptions uses null! and is likewise null when its key is missing.
        /// </summary>
        [JsonProperty("services")]
        [JsonConverter(typeof(CustomArrayConverter<Service>))]
        public List<Service>? Services { get; set; }

        [JsonProperty("subscriptions")]
        [JsonConverter(typeof(CustomArrayConverter<Subscription>))]
        public List<Subscription> Subscriptions { get; set; } = null!;
    }
}
