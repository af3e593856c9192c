/*
 * Collects the CSS class names and HTML attribute names that mark packshots, pagination, release
 * containers and track rows in scraped 7digital pages, plus one child index for track rows.
 */
namespace IxmeRen.Lib._7Digital.Constants;

public static class ParserConstants
{
    public const string MusicElementsClassName = "packshot-collection";
    public const string SingleMusicElementClassName = "packshot";
    public const string PaginationInfoClassName = "pagination-links";
    /// <summary>
    /// Despite the name, this is an attribute read from a packshot's first child, not a class.
    /// </summary>
    public const string ReleaseIdClassName = "data-releaseid";
    public const string DisabledPaginationClassName = "btn-disabled";

    public const string ReleaseTracksContentClassName = "release-track-list";
    public const string TrackInfoContentClassName = "release-track";

    public const string ReleaseInfoContentClassName = "main-container";
    /// <summary>
    /// Searched for as a substring of the main container's inner HTML.
    /// </summary>
    public const string UnavailableReleaseId = "yourmusic-release-unavailable";

    public const string ReleaseArtistClassName = "release-info-artist";

    public const string TrackIdClassName = "data-trackid";

    public const int TrackNodeInfoIndex = 2;
}
