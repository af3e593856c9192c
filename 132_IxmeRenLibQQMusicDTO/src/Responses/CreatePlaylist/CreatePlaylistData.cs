/*
 * Holds the result object for the created playlist from the create-playlist sub-response.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.QQMusic.DTO.Responses.CreatePlaylist;

public class CreatePlaylistData
{
    [JsonProperty("result")]
    public CreatePlaylistResult Result { get; set; }
}
