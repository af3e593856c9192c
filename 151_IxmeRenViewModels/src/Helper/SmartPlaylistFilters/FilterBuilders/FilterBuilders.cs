using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.Helper.SmartPlaylistFilters.FilterBuilders;

/// <summary>
/// The track's artists (its artist text split at ",", ";", "&amp;", "feat." and "ft."). As the smart playlist's
/// help says: "is" takes the tracks of the artist alone, "not" the others; "contains" the tracks that the artist
/// is one of the artists of, "not contains" those the artist isn't.
/// </summary>
public class ArtistFilterBuilder : FilterBuilderBase
{
    private static readonly Regex Separators = new(@"\s*(?:,|;|&|\bfeat\.?\s|\bft\.?\s)\s*", RegexOptions.IgnoreCase);

    public override string FilterName => "Artist";

    public override IEnumerable<string> ValuesOf(IxmeRenTrack track, SmartPlaylistLibrary library) =>
        Separators.Split(track.Artist ?? string.Empty).Where(x => !string.IsNullOrWhiteSpace(x));

    public override bool Matches(IxmeRenTrack track, SmartPlaylistLibrary library)
    {
        var artists = ValuesOf(track, library).Select(x => x.Trim()).ToList();
        var value = Value?.Trim();
        var isAlone = artists.Count == 1 && Same(artists[0], value);
        var isOne = artists.Any(x => Same(x, value));
        return LogicMode switch
        {
            LogicFilterMode.Is => isAlone,
            LogicFilterMode.IsNot => !isAlone,
            LogicFilterMode.Contains => isOne,
            LogicFilterMode.NotContains => !isOne,
            _ => base.Matches(track, library)
        };
    }
}

/// <summary>
/// The titles of the playlists that hold the track.
/// </summary>
public class PlaylistFilterBuilder : FilterBuilderBase
{
    public override string FilterName => "Playlist";

    public override IEnumerable<string> ValuesOf(IxmeRenTrack track, SmartPlaylistLibrary library) => library.PlaylistsOf(track);
}

/// <summary>
/// The track's title.
/// </summary>
public class TrackFilterBuilder : FilterBuilderBase
{
    public override string FilterName => "Track";

    public override IEnumerable<string> ValuesOf(IxmeRenTrack track, SmartPlaylistLibrary library) => new[] { track.Title };
}

/// <summary>
/// The track's genres (its genre text split at "," and ";").
/// </summary>
public class GenreFilterBuilder : FilterBuilderBase
{
    public override string FilterName => "Genre";

    public override IEnumerable<string> ValuesOf(IxmeRenTrack track, SmartPlaylistLibrary library) =>
        (track.Genre ?? string.Empty).Split(',', ';').Select(x => x.Trim()).Where(x => x.Length > 0);
}
