/*
 * Reply to playlist creation, mapped from its "playlist", "message" and "status" fields.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Anghami.Models.Response;

public class CreatedPlaylistResponse
{
    [JsonProperty("playlist")]
    public Playlist Playlist { get; set; }


    [JsonProperty("message")]
    public string Message { get; set; }


    [JsonProperty("status")]
    public string Status { get; set; }

}
