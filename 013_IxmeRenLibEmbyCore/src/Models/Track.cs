/*
 * A single audio item as returned by the server, including artist, album, path and per-user data.
 */
using IxmeRen.Lib.Emby.Core.Models.ResponseModels;

namespace IxmeRen.Lib.Emby.Core.Models;

public class Track : Item
{
    /// <summary>
    /// The entry id within a playlist. DeleteTracksFromPlaylist sends it, not the track Id.
    /// </summary>
    public string? PlaylistItemId { get; set; }
    public string Path { get; set; }
    public bool IsFolder { get; set; }
    public UserData UserData { get; set; }
    public DateTime? PremiereDate { get; set; }
    public List<string>? Artists { get; set; }
    /// <summary>
    /// ArtistEndpoint groups tracks by the ids in this list.
    /// </summary>
    public List<ArtistItem>? ArtistItems { get; set; }
    public string AlbumId { get; set; }
    public string AlbumPrimaryImageTag { get; set; }
    public int? ProductionYear { get; set; }
    public string AlbumArtist { get; set; }
    public List<ArtistItem> AlbumArtists { get; set; }
    public string MediaType { get; set; }
    public string Album { get; set; }
}
