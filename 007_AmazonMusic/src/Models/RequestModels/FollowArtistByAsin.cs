/*
 * Builds the JSON body that records a customer following an artist. The follow is expressed as one
 * graph edge of type "FOLLOWS" from a CUSTOMER source to an ARTIST target, sent alongside device,
 * territory and customer values from UserInfo.
 */
using AmazonMusic.Models.RequestModels.Internal;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace AmazonMusic.Models.RequestModels
{
    public class FollowArtistByAsin
    {
        public FollowArtistByAsin(IEnumerable<string> asinList, UserInfo info)
        {
            DeviceId = info.DeviceId;
            DeviceType = info.DeviceType;
            MusicTerritory = info.MusicTerritory;
            CustomerId = info.CustomerId;
            // Only the first ASIN becomes an edge: for ["A1","A2"] the target id is "A1", and an
            // empty list leaves the target id null. CustomerId is assigned above this line because
            // the edge source reads it.
            Edges = new[] {
                new Edge {
                    Source = new Source {Id = CustomerId, Type = "CUSTOMER"},
                    Type = "FOLLOWS",
                    Target = new Source {Id = asinList.FirstOrDefault(), Type = "ARTIST"}
                }
            };
        }

        [JsonProperty("deviceId")]
        public string DeviceId { get; set; }

        [JsonProperty("deviceType")]
        public string DeviceType { get; set; }

        [JsonProperty("musicTerritory")]
        public string MusicTerritory { get; set; }

        [JsonProperty("customerId")]
        public string CustomerId { get; set; }

        [JsonProperty("edges")]
        public IEnumerable<Edge> Edges { get; set; }
    }
}
