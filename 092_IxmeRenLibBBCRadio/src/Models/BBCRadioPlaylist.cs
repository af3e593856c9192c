/*
 * Holds the scraped programme metadata and its tracks, and any field may be null.
 */
namespace IxmeRen.Lib.BBCRadio.Models;

public sealed class BBCRadioPlaylist
{
    // Playlist metadata
    public string? LinkId { get; set; }
    public string? Title { get; set; }
    public string? Name { get; set; }
    public string? Description { get; set; }
    public string? ImageLink { get; set; }

    /// <summary>
    /// Holds the tracks in the order the snippet endpoint returns them.
    /// </summary>
    public IEnumerable<BBCRadioTrack>? Songs { get; set; }
}
