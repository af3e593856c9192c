/*
 * Builds a catalog track search from the query, a locale, one result spec for up to 50 tracks,
 * spell correction, the customer identity with session id, and content restrictions. The
 * restriction tier follows the user's subscription. The same parental and tier restriction is set
 * both on the result spec and at the top level, so changing one without the other makes them
 * disagree.
 */
using AmazonMusic.Models.RequestModels.Internal;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models.RequestModels
{
    public class Textsearch
    {
        public Textsearch(string q, UserInfo info)
        {
            MusicTerritory = info.MusicTerritory;
            // A non-empty customer language takes precedence; otherwise the territory picks the
            // locale. For example, an empty language with territory "FR" gives "fr_FR", while "DE"
            // or a null territory falls to the default "en_US".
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
                    // The label names this single result group, and the limit caps it at 50 hits.
                    Label = "catalog_tracks",
                    MaxResults = 50,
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
                            Type = "catalog_track"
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
                            Tier = info.IsUnlimited? "UNLIMITED": "PRIME"
                        }
                    }
                }
            };
            Features = new()
            {
                SpellCorrection = new()
                {
                    AllowCorrection = true
                }
            };
            // The session id is sent only in this identity block. The request bodies without this
            // block copy customer and device values but no session.
            CustomerIdentity = new()
            {
                DeviceId = info.DeviceId,
                DeviceType = info.DeviceType,
                SessionId = info.SessionId,
                CustomerId = info.CustomerId
            };
            RequestContext = true;
            // This mirrors the restriction inside the result spec using the same IsUnlimited test.
            // An unlimited user gets "UNLIMITED" in both places; any other user gets "PRIME".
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
