/*
 * Carries one flag; Textsearch and TextsearchAlbum always set it to true.
 */
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class SpellCorrection
    {
        [JsonProperty("allowCorrection")]
        public bool AllowCorrection { get; set; }
    }
}
