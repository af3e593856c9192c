namespace IxmeRen.Lib.Bandcamp.RequestBuilder;

/// <summary>
/// Константы для более понятного создания запросных параметров
/// </summary>
public class Сonstants
{
    /// <summary>
    /// Endpoint path for collecting a track.
    /// </summary>
    public const string bodyForTracks = "collect_item_cb";
    /// <summary>
    /// Shared by following artists and collecting albums.
    /// </summary>
    public const string bodyForArtistsAndAlbums = "fan_follow_band_cb";
}
