/*
 * Posts to the given URL with Flurl, reads the reply body as text and deserializes it with
 * Newtonsoft.Json, unwrapping two nested playlist layers.
 */
using Flurl.Http;
using Newtonsoft.Json;

namespace IxmeRen.Lib.ListenBrainz;

public static class ListenBrainzParser
{
    public static async Task<ListenBrainzPlaylist> Parse(string path)
    {
        var response = await path.PostAsync();
        var content = await response.ResponseMessage.Content.ReadAsStringAsync();

        var wrapper = JsonConvert.DeserializeObject<ListenBrainzPlaylistResponse>(content);

        // If the body is the JSON literal null, wrapper is null and this line throws.
        return wrapper!.PlaylistWrapper.Playlist;
    }
}
