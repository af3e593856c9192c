/*
 * Reads the id of a created playlist, nested under Data; only id has an explicit name, and Data
 * relies on Newtonsoft's case-insensitive name matching.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.iHeartRadio.Model.Responce.Album
{
    public class CreatePlaylistResponse
    {
        public CreatePlaylistResponseData Data { get; set; }
    }

    public class CreatePlaylistResponseData
    {
        [JsonProperty("id")]
        public string Id { get; set; }
    }
}
