/*
 * Builds a track query limited to one result. It sends the given filters, a fixed list of sixteen
 * attribute names to return and the marketplace id, but no customer or device fields.
 */
using AmazonMusic.Models.RequestModels.Internal;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models.RequestModels
{
    using FilterList = AmazonMusic.Models.RequestModels.Internal.FilterList;

    public class GetTracks
    {

        public GetTracks(IEnumerable<FilterList> asin, UserInfo info)
        {
            // With a limit of 1, only the first match is requested. Filters that fit several
            // tracks still yield at most one.
            MaxResults = 1;
            FilterList = asin;
            AttributeList = new[] { "albumName", "albumAsin", "sortAlbumName", "artistName", "sortArtistName", "sortAlbumArtistName", "objectId", "asin", "purchased", "instantImport", "uploaded", "discNum", "trackNum", "primeStatus", "assetType", "status" };
            MarketplaceId = info.MarketplaceId;
        }

        [JsonProperty("attributeList")]
        public IEnumerable<string> AttributeList { get; set; }

        [JsonProperty("maxResults")]
        public long? MaxResults { get; set; }

        [JsonProperty("filterList")]
        public IEnumerable<FilterList> FilterList { get; set; }

        [JsonProperty("marketplaceId")]
        public string MarketplaceId { get; set; }
    }
}
