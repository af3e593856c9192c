/*
 * Request body for a track query. It asks for at most one result matching the given filters and
 * names the sixteen attributes to return.
 */
using System.Collections.Generic;
using AmazonMusic.Models;
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class GetTracks : AmazonUser
    {
        public GetTracks(List<FilterList> asin)
        {
            // One result per call, so a caller needing several tracks must send several requests
            // or raise MaxResults after construction.
            this.MaxResults = 1;
            FilterList = asin;
            AttributeList = new List<string>
            {
                "albumName",
                "albumAsin",
                "sortAlbumName",
                "artistName",
                "sortArtistName",
                "sortAlbumArtistName",
                "objectId",
                "asin",
                "purchased",
                "instantImport",
                "uploaded",
                "discNum",
                "trackNum",
                "primeStatus",
                "assetType",
                "status"
            };
        }
        [JsonProperty("attributeList")]
        public List<string> AttributeList { get; set; }

        [JsonProperty("maxResults")]
        public long? MaxResults { get; set; }

        [JsonProperty("filterList")]
        public List<FilterList> FilterList { get; set; }

        /// <summary>
        /// The only AmazonUser value that this class republishes under its own JSON name.
        /// </summary>
        [JsonProperty("marketplaceId")]
        public new static string NewMarketplaceId => MarketplaceId;
    }
}
