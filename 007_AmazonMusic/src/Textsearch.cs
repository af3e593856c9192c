/*
 * Builds the JSON body of a catalog track search for a query string. The constructor fills in one
 * result spec (label catalog_tracks, at most 50 results), turns spell correction on, and sets
 * customer identity and content restrictions from AmazonUser as it stands at that moment. Only
 * Locale2 and MusicTerritory2 re-read AmazonUser on each serialization, so a later change to
 * AmazonUser reaches locale and territory but not the identity or tier.
 */
using System.Collections.Generic;
using AmazonMusic.Models;
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class Textsearch : AmazonUser
    {
        public Textsearch(string q)
        {
            this.Query = q;
            // The tier is chosen as (IsUnlimited ?? false) ? UNLIMITED : PRIME, because ?? binds
            // tighter than ?:; for example, a null IsUnlimited gives false and so PRIME, while
            // true gives UNLIMITED.
            this.ResultSpecs = new List<ResultSpec>
            {
                new ResultSpec
                {
                    Label = "catalog_tracks",
                    MaxResults = 50,
                    DocumentSpecs = new List<DocumentSpec>
                    {
                        new DocumentSpec
                        {
                            Fields = new List<string> { "__default", "isMusicSubscription", "primeStatus" },
                            Type = "catalog_track"
                        }
                    },
                    ContentRestrictions = new ResultSpecContentRestrictions
                    {
                        AllowedParentalControls = new AllowedParentalControls
                        {
                            HasExplicitLanguage = true
                        },
                        Eligibility = new Eligibility
                        {
                            Tier = AmazonUser.IsUnlimited ?? false ? "UNLIMITED" : "PRIME"
                        }
                    }
                }
            };
            this.Features = new Features
            {
                SpellCorrection = new SpellCorrection
                {
                    AllowCorrection = true
                }
            };
            this.CustomerIdentity = new CustomerIdentity
            {
                DeviceId = AmazonUser.DeviceId,
                DeviceType = AmazonUser.DeviceType,
                SessionId = AmazonUser.SessionId,
                CustomerId = AmazonUser.CustomerId
            };
            this.RequestContext = true;

            // The same restrictions are built again as a separate object for the top level, so
            // editing one copy leaves the other unchanged and both must be kept in step by hand.
            ContentRestrictions = new ResultSpecContentRestrictions
            {
                AllowedParentalControls = new AllowedParentalControls
                {
                    HasExplicitLanguage = true
                },
                Eligibility = new Eligibility
                {
                    Tier = AmazonUser.IsUnlimited ?? false ? "UNLIMITED" : "PRIME"
                }
            };
        }

        [JsonProperty("customerIdentity")]
        public CustomerIdentity CustomerIdentity { get; set; }

        [JsonProperty("features")]
        public Features Features { get; set; }

        [JsonProperty("locale")]
        public string Locale2 => AmazonUser.CustomerLanguage;

        [JsonProperty("musicTerritory")]
        public string MusicTerritory2 => AmazonUser.MusicTerritory;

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
