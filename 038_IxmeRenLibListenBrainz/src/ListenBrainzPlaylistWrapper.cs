/*
 * Middle JSON layer; its own "playlist" key holds the actual playlist data.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.ListenBrainz;

public class ListenBrainzPlaylistWrapper
{
    [JsonProperty("playlist")] public ListenBrainzPlaylist Playlist { get; set; } = null!;
}
