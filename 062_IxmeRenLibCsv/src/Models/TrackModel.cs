/*
 * Track record filled by the parsers. The setters for title, album, duration, artist, genre and
 * year replace every comma with a space and turn null into an empty string, so those fields never
 * hold null or a comma. For example, "Smith, J" is stored as "Smith  J" with two spaces.
 */
using IxmeRen.Abstractions.Models;

namespace IxmeRen.Lib.Csv.Models;
public class TrackModel
{
    public string Title
    {
        get => title;
        set => title = value?.Replace(",", " ") ?? string.Empty;
    }

    public string Album
    {
        get => album;
        set => album = value?.Replace(",", " ") ?? string.Empty;
    }

    public string Duration
    {
        get => duration;
        set => duration = value?.Replace(",", " ") ?? string.Empty;
    }

    public string Artist
    {
        get => artist;
        set => artist = value?.Replace(",", " ") ?? string.Empty;
    }

    public bool IsExplicit { get; set; }

    public string Genre
    {
        get => genre;
        set => genre = value?.Replace(",", " ") ?? string.Empty;
    }

    public string Year
    {
        get => year;
        set => year = value?.Replace(",", " ") ?? string.Empty;
    }

    /// <summary>
    /// PlaylistTitle, Bpm, Isrc and Url have plain setters, so they can be null and can keep
    /// commas.
    /// </summary>
    public string PlaylistTitle { get; set; }

    public string Bpm { get; set; }

    private string title = string.Empty;

    private string album = string.Empty;

    private string duration = string.Empty;

    private string artist = string.Empty;

    private string genre = string.Empty;

    private string year = string.Empty;

    public string Isrc { get; set; }
    public string Url { get; set; }

    /// <summary>
    /// ParserBase assigns the row position here after ParseRow returns.
    /// </summary>
    public int Index { get; set; }

    public SourceServiceTrackInfo SourceServiceTrack { get; set; }
}
