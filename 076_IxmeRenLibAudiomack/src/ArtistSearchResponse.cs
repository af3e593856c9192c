/*
 * Search result page whose results array is read as artist records.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.Audiomack
{
    public class ArtistSearchResponse : SearchBaseResponse
    {
        [JsonProperty("results")]
        public List<ArtistInfo>? Artists { get; set; }
    }
}
