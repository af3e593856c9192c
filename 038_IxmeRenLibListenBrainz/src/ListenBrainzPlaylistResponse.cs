/*
 * Outermost JSON layer; its "playlist" key holds the wrapper layer.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.ListenBrainz;

public class ListenBrainzPlaylistResponse
{
    [JsonProperty("playlist")]
    public ListenBrainzPlaylistWrapper PlaylistWrapper { get; set; } = null!;
}
