/*
 * Builds a catalog album search with the same shape as the track search body. It carries the
 * query, a locale, one result spec for up to 30 albums, spell correction, customer identity
 * including a session id, and content restrictions. The tier restriction appears twice, inside the
 * result spec and at the top level, and both are derived from the same subscription flag.
 */
using AmazonMusic.Models.RequestModels.Internal;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models.RequestModels
{
    public class TextsearchAlbum
    {
        public TextsearchAlbum(string q, UserInfo info)
        {
            MusicTerritory = info.MusicTerritory;
            // A non-empty customer language is used as is. Otherwise "US" maps to "en_US", "FR" to
            // "fr_FR", and any other or null territory to "en_US"; for example, "FR" with an empty
            // language yields "fr_FR".
            if (!string.IsNullOrEmpty(info.CustomerLanguage))
                Locale = info.CustomerLanguage;
            else
                switch (MusicTerritory)
                {
                    case "US": Locale = "en_US"; break;
                    case "FR": Locale = "fr_FR"; break;
                    default: Locale = "en_US"; break;
                }
            Query = q;
            ResultSpecs = new()
            {
                new()
                {
                    // This labels the single album result group and caps it at 30 hits, fewer than
                    // the 50 used by the track search.
                    Label = "catalog_albums",
                    MaxResults = 30,
                    DocumentSpecs = new()
                    {
                        new()
                        {
                            Fields = new List<string>
                            {
                                "__default",
                                "isMusicSubscription",
                                "primeStatus"
                            },
                            Type = "catalog_album"
                        }
                    },
                    ContentRestrictions = new()
                    {
                        AllowedParentalControls = new()
                        {
                            HasExplicitLanguage = true
                        },
                        Eligibility = new()
                        {
                            Tier = info.IsUnlimited? "UNLIMITED" : "PRIME"
                        }
                    }
                }
            };
            // Sends allowCorrection as true inside the spell-correction block.
            Features = new()
            {
                SpellCorrection = new()
                {
                    AllowCorrection = true
                }
            };
            // The identity block gathers device, session and customer ids from UserInfo. It is the
            // only place this body sends the session id.
            CustomerIdentity = new()
            {
                DeviceId = info.DeviceId,
                DeviceType = info.DeviceType,
                SessionId = info.SessionId,
                CustomerId = info.CustomerId
            };
            RequestContext = true;
            // This uses the same IsUnlimited test as the result spec, so both restrictions always
            // carry the same tier, either "UNLIMITED" or "PRIME".
            ContentRestrictions = new()
            {
                AllowedParentalControls = new()
                {
                    HasExplicitLanguage = true
                },
                Eligibility = new()
                {
                    Tier = info.IsUnlimited ? "UNLIMITED" : "PRIME"
                }
            };
        }

        [JsonProperty("customerIdentity")]
        public CustomerIdentity CustomerIdentity { get; set; }

        [JsonProperty("features")]
        public Features Features { get; set; }

        [JsonProperty("locale")]
        public string Locale { get; set; }

        [JsonProperty("musicTerritory")]
        public string MusicTerritory { get; set; }

        [JsonProperty("query")]
        public string Query { get; set; }

        [JsonProperty("requestContext")]
        public bool RequestContext { get; set; }

        [JsonProperty("contentRestrictions")]
        public ResultSpecContentRestrictions ContentRestrictions { get; set; }

        [JsonProperty("resultSpecs")]
        public List<ResultSpec> ResultSpecs { get; set; }
    }
}
