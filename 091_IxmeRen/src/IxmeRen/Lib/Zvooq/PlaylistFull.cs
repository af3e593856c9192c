/*
 * Models a playlist as the client reads it. PlaylistFull gathers per-track records, artist records
 * keyed by their JSON key, release records and the playlist's own summary. GetPlaylistById fills
 * TrackInfo and ArtistInfo, while PlaylistInfo records come from GetPlaylists and CreatePlaylist.
 */
namespace IxmeRen.Lib.Zvooq;

/// <summary>
/// Filled from a playlist's image object in CreatePlaylist, with the palette_bottom key mapped to
/// paletteBottom.
/// </summary>
public class Image
{
    public string src { get; set; }
    public string palette { get; set; }
    public string paletteBottom { get; set; }
}
public class PlaylistFull
{
    public TrackInfo[] TrackInfo { get; set; }
    /// <summary>
    /// Starts empty rather than null, so callers can enumerate it even when no artists were read.
    /// </summary>
    public Dictionary<string, ArtistInfo> ArtistInfo { get; set; } = new Dictionary<string, Zvooq.ArtistInfo>();
    public ReleaseInfo[] ReleaseInfo { get; set; }
    public PlaylistInfo PlaylistInfo { get; set; }
}

public class TrackInfo
{
    /// <summary>
    /// Holds the integer values of a track's artistNames array, not the artist names as text.
    /// </summary>
    public int[] ArtistName { get; set; }
    public int ReleaseId { get; set; }
    public string Name { get; set; }
    public string Artist { get; set; }
    public int Duration { get; set; }
    public int Position { get; set; }
    public int Price { get; set; }
    public int Id { get; set; }
    public int Availability { get; set; }
}

public class ArtistInfo
{
    public ImageInfo Image { get; set; }
    public int Id { get; set; }
    public bool HasPage { get; set; }
    public string Name { get; set; }
}

public class ReleaseInfo
{
    public int[] GenreId { get; set; }
    public ImageInfo Image { get; set; }
    public int[] ArtistName { get; set; }
    public int Date { get; set; }
    public int Id { get; set; }
    public string AlbumName { get; set; }
    public string Artist { get; set; }
    public int Availability { get; set; }
    public int[] TrackIds { get; set; }
    public int[] LabelIds { get; set; }
    public string Type { get; set; }
    public int Price { get; set; }
}

public class PlaylistInfo
{
    public string Description { get; set; }
    public string[] Contributors { get; set; }
    public Image Image { get; set; }
    public bool IsPublic { get; set; }
    public int UserId { get; set; }
    public DateTime Date { get; set; }
    public int Duration { get; set; }
    public bool IsDeleted { get; set; }
    public string Name { get; set; }
    public bool IsFavorite { get; set; }
    public string[] Invited { get; set; }
    public int TrackCount { get; set; }
    public int[] TrackIds { get; set; }
    public int SubscribersCount { get; set; }
    public int PlaylistId { get; set; }
}

/// <summary>
/// Width and Height come from the w and h keys, and stay zero when an artist has no image object.
/// </summary>
public class ImageInfo
{
    public string Src { get; set; }
    public string Pallete { get; set; }
    public string PaletteBottom { get; set; }
    public int Width { get; set; }
    public int Height { get; set; }
}
