using Newtonsoft.Json;

namespace IxmeRen.Lib.LetrasMusBr.Models.RequestModels;

/// <summary>
/// Model that stores data of playlists and songs to create
/// </summary>
internal abstract class PlaylistRequestBodyBase
{
    /// <inheritdoc cref="AddItemsRequestBody"/>
    [JsonConstructor]
    public PlaylistRequestBodyBase(string name, List<int> songList)
    {
        // Both creating and filling a playlist send the same fields.
        Name = name;
        // Visibility is always set to public; callers cannot choose it.
        Visibility = "public";
        // An empty list creates a playlist with no songs, and a filled list sets the songs on an
        // existing one.
        SongList = songList;
    }
    /// <summary>
    /// Playlist name
    /// </summary>
    [JsonProperty("Name")]
    public string Name { get; set; }

    /// <summary>
    /// Playlist visibility
    /// </summary>
    [JsonProperty("Visibility")]
    public string Visibility { get; set; }

    /// <summary>
    /// Playlist songs
    /// </summary>
    [JsonProperty("SongList")]
    public List<int> SongList { get; set; }
}
