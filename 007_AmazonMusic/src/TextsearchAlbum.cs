/*
 * Builds the JSON body of a catalog album search; it matches Textsearch field for field except for
 * the result spec, labelled catalog_albums with catalog_album documents and at most 30 results.
 * Identity and tier are fixed when the constructor runs, while locale and territory are read from
 * AmazonUser again each time the object is serialized.
 */
using System.Collections.Generic;
using AmazonMusic.Models;
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class TextsearchAlbum : AmazonUser
    {
        public TextsearchAlbum(string q)
        {
            this.Query = q;
            // The tier follows (IsUnlimited ?? false) ? UNLIMITED : PRIME, since ?? binds tighter
            // than ?:; a null IsUnlimited therefore counts as false and yields PRIME, and only
            // true yields UNLIMITED.
            this.ResultSpecs = new List<ResultSpec>
            {
                new ResultSpec
                {
                    Label = "catalog_albums",
                    MaxResults = 30,
                    DocumentSpecs = new List<DocumentSpec>
                    {
                        new DocumentSpec
                        {
                            Fields = new List<string> { "__default", "isMusicSubscription", "primeStatus" },
                            Type = "catalog_album"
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
            // CustomerIdentity takes DeviceId, DeviceType, SessionId and CustomerId as they are at
            // construction, so a request object built before a new session keeps the old
            // SessionId.
            this.CustomerIdentity = new CustomerIdentity
            {
                DeviceId = AmazonUser.DeviceId,
                DeviceType = AmazonUser.DeviceType,
                SessionId = AmazonUser.SessionId,
                CustomerId = AmazonUser.CustomerId
            };
            this.RequestContext = true;

            // A second, independent restrictions object for the top level; it is not shared with
            // the one inside the result spec, so a change to either must be repeated in the other.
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
