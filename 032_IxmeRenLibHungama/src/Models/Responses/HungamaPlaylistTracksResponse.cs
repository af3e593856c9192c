/*
 * Maps playlist track JSON shaped as data.body.rows, where each row wraps one track under its own
 * data field.
 */
using IxmeRen.Lib.Hungama.Models.Responses.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Hungama.Models.Responses
{
    public class HungamaPlaylistTracksBody
    {
        [JsonProperty("rows")]
        public List<HungamaResponse<HungamaTrack>> Rows { get; set; }
    }

    public class HungamaPlaylistTracksResponse : HungamaResponse<HungamaBodyResponse<HungamaPlaylistTracksBody>>
    {
    }
}
