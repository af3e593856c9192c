using System.Text.RegularExpressions;
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared.MediaItems;
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared.MediaItems.Base;
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;
using IxmeRen.Lib.YoutubeMusic.Enum;
using IxmeRen.Lib.YoutubeMusic.Models;

namespace IxmeRen.Lib.YoutubeMusic.Helper;

/// <summary>
/// Turns the service's list rows and tiles into the library's items, and search filters into the
/// search tokens. A row's second column holds its details as runs split by " • ": the item type,
/// the artists (runs linking an artist page), the album (a run linking an album page), the year
/// and the duration.
/// </summary>
public static class Utils
{
    private const string Separator = " • ";
    private const string ExplicitBadge = "MUSIC_EXPLICIT_BADGE";
    private const string LibraryArtistPrefix = "MPLA";

    // Filter tokens of the search call: songs, videos, albums, artists, playlists, then the two
    // playlist kinds, then the uploads scope of a signed-in user.
    private const string SongsToken = "EgWKAQIIAWoMEA4QChADEAQQCRAF";
    private const string VideosToken = "EgWKAQIQAWoMEA4QChADEAQQCRAF";
    private const string AlbumsToken = "EgWKAQIYAWoMEA4QChADEAQQCRAF";
    private const string ArtistsToken = "EgWKAQIgAWoMEA4QChADEAQQCRAF";
    private const string PlaylistsToken = "EgWKAQIoAWoMEA4QChADEAQQCRAF";
    private const string FeaturedPlaylistsToken = "EgeKAQQoADgBagwQDhAKEAMQBBAJEAU%3D";
    private const string CommunityPlaylistsToken = "EgeKAQQoAEABagwQDhAKEAMQBBAJEAU%3D";
    private const string UploadsToken = "agIYAw%3D%3D";

    private static readonly Regex DurationRegex = new(@"^\d+(:\d{2})+$");
    private static readonly Regex YearRegex = new(@"^\d{4}$");

    private static readonly HashSet<string> TypeWords = new()
    {
        "Song", "Video", "Album", "Single", "EP", "Playlist", "Artist", "Episode", "Podcast", "Profile"
    };

    private record Part(string Text, string? BrowseId, string? PageType);

    public static string AnonymousFilterToStringToken(AnonymousSearchFilterType filter) => filter switch
    {
        AnonymousSearchFilterType.Playlist => PlaylistsToken,
        AnonymousSearchFilterType.FeaturedPlaylist => FeaturedPlaylistsToken,
        AnonymousSearchFilterType.CommunityPlaylist => CommunityPlaylistsToken,
        AnonymousSearchFilterType.Artist or AnonymousSearchFilterType.YArtist => ArtistsToken,
        AnonymousSearchFilterType.Album => AlbumsToken,
        AnonymousSearchFilterType.Video => VideosToken,
        _ => SongsToken
    };

    public static string AuthorizedFilterToStringToken(AuthorizedSearchFilterType filter) =>
        filter == AuthorizedSearchFilterType.UploadedTrack ? UploadsToken : SongsToken;

    public static YoutubeModelItem AnonymousParseSearchItems(MusicResponsiveListItemRenderer item,
        AnonymousSearchFilterType filter) => filter switch
    {
        AnonymousSearchFilterType.Playlist or AnonymousSearchFilterType.FeaturedPlaylist
            or AnonymousSearchFilterType.CommunityPlaylist => ParsePlaylist(item),
        AnonymousSearchFilterType.Artist or AnonymousSearchFilterType.YArtist => ParseArtist(item, true),
        AnonymousSearchFilterType.Album => ParseAlbum(item),
        AnonymousSearchFilterType.Video => ParseTrack(item, TrackType.YoutubeVideo),
        _ => ParseTrack(item, TrackType.YoutubeMusicTrack)
    };

    public static YoutubeModelItem AuthorizedParseSearchItems(MusicResponsiveListItemRenderer item,
        AuthorizedSearchFilterType filter) => ParseTrack(item, TrackType.YoutubeMusicTrack);

    /// <summary>
    /// One row of a track list (search, library, album or playlist). The type comes from the
    /// video's music config when the row carries it, else the given default.
    /// </summary>
    public static YoutubeTrack ParseTrack(MusicResponsiveListItemRenderer item, TrackType defaultType)
    {
        var titleRun = FlexRuns(item, 0).FirstOrDefault();
        var watchEndpoint = titleRun?.NavigationEndpoint?.WatchEndpoint;
        var details = Details(item);

        return new YoutubeTrack
        {
            Id = watchEndpoint?.VideoId ?? OverlayEndpoint(item.Overlay)?.WatchEndpoint?.VideoId,
            Title = titleRun?.Text,
            Artist = ArtistNames(details),
            Album = details.FirstOrDefault(p => p.PageType?.Contains("ALBUM") == true)?.Text,
            Duration = item.FixedColumns?.FirstOrDefault()?.MusicResponsiveListItemFixedColumnRenderer?.Text?.Runs
                           ?.FirstOrDefault()?.Text
                       ?? details.LastOrDefault(p => DurationRegex.IsMatch(p.Text))?.Text,
            ImageUrl = ImageUrl(item.Thumbnail),
            IsExplicit = item.Badges?.Any(b => b.MusicInlineBadgeRenderer?.Icon?.IconType == ExplicitBadge) == true,
            Type = ToTrackType(watchEndpoint?.WatchEndpointMusicSupportedConfigs?.WatchEndpointMusicConfig
                ?.MusicVideoType, defaultType),
            FeedbackToken = item.Menu?.MenuRenderer?.Items?
                .Select(i => i?.ToggleMenuServiceItemRenderer?.DefaultServiceEndpoint?.FeedbackEndpoint?.FeedbackToken)
                .FirstOrDefault(t => t != null),
            SetVideoId = item.PlaylistItemData?.PlaylistSetVideoId
        };
    }

    /// <summary>
    /// A carousel item as a track: list rows are read as rows, song tiles through their play
    /// button. Tiles of albums or playlists carry no video id.
    /// </summary>
    public static YoutubeTrack? ParseTrack(GridRendererItem item)
    {
        if (item?.MusicResponsiveListItemRenderer != null)
            return ParseTrack(item.MusicResponsiveListItemRenderer, TrackType.YoutubeMusicTrack);

        var tile = item?.MusicTwoRowItemRenderer;
        if (tile == null)
            return null;

        var details = SubtitleParts(tile);
        var watchEndpoint = OverlayEndpoint(tile.ThumbnailOverlay)?.WatchEndpoint;
        return new YoutubeTrack
        {
            Id = watchEndpoint?.VideoId,
            Title = tile.Title?.Runs?.FirstOrDefault()?.Text,
            Artist = ArtistNames(details),
            ImageUrl = ImageUrl(tile.ThumbnailRenderer),
            Type = ToTrackType(watchEndpoint?.WatchEndpointMusicSupportedConfigs?.WatchEndpointMusicConfig
                ?.MusicVideoType, TrackType.YoutubeMusicTrack)
        };
    }

    /// <summary>
    /// Library album tiles. Id is the album's playlist id from the play overlay; the subtitle holds
    /// type, artists and year.
    /// </summary>
    public static List<YoutubeAlbum> ParseAlbums(GridRenderer grid) =>
        (grid?.Items ?? new List<GridRendererItem>())
        .Select(i => i?.MusicTwoRowItemRenderer)
        .Where(r => r != null)
        .Select(r =>
        {
            var details = SubtitleParts(r);
            var browseId = r.NavigationEndpoint?.BrowseEndpoint?.BrowseId
                           ?? r.Title?.Runs?.FirstOrDefault()?.NavigationEndpoint?.BrowseEndpoint?.BrowseId;
            return new YoutubeAlbum
            {
                Id = OverlayEndpoint(r.ThumbnailOverlay)?.WatchPlaylistEndpoint?.PlaylistId ?? browseId,
                BrowseId = browseId,
                Title = r.Title?.Runs?.FirstOrDefault()?.Text,
                Artist = ArtistNames(details),
                ArtistId = details.FirstOrDefault(IsArtist)?.BrowseId,
                Type = TypeText(details),
                Year = details.FirstOrDefault(p => YearRegex.IsMatch(p.Text))?.Text,
                ImageLink = ImageUrl(r.ThumbnailRenderer)
            };
        })
        .ToList();

    /// <summary>
    /// Artist rows of the library pages. Library artists link their page as "MPLA" + channel id,
    /// so the prefix is cut; subscriptions (isYoutubeArtists) show the subscriber count, library
    /// artists a song count, which is not kept. Rows that link no page are dropped.
    /// </summary>
    public static List<YoutubeArtist> ParseArtists(IEnumerable<MusicResponsiveListItemRenderer> items,
        bool isYoutubeArtists) =>
        items.Where(i => i != null).Select(i => ParseArtist(i, isYoutubeArtists)).Where(a => a.Id != null).ToList();

    /// <summary>
    /// Channels of the account switcher. The e-mail is the header of the account's section (or of
    /// the item section), so the channels of one Google account share it.
    /// </summary>
    public static IEnumerable<YouTubeChannel> ParseChannels(SelectChannelModel model)
    {
        var sections = model?.Data?.Actions?
            .SelectMany(a => a?.GetMultiPageMenuAction?.Menu?.MultiPageMenuRenderer?.Sections ?? new List<Section>())
            .Select(s => s?.AccountSectionListRenderer)
            .Where(s => s != null) ?? Enumerable.Empty<AccountSectionListRenderer>();

        foreach (var section in sections)
        {
            var sectionEmail = EmailOf(section.Header);
            foreach (var content in section.Contents ?? new List<Content>())
            {
                var itemSection = content?.AccountItemSectionRenderer;
                var email = EmailOf(itemSection?.Header) ?? sectionEmail;
                var accounts = itemSection?.Contents?.Select(c => c?.AccountItem)
                               ?? new[] { content?.AccountItem };

                foreach (var account in accounts.Where(a => a != null))
                {
                    var tokens = account.ServiceEndpoint?.SelectActiveIdentityEndpoint?.SupportedTokens;
                    yield return new YouTubeChannel
                    {
                        Title = account.AccountName?.Value,
                        Email = email,
                        PageId = tokens?.FirstOrDefault(t => t?.PageIdToken != null)?.PageIdToken.PageId,
                        DatasyncIdToken = tokens?.FirstOrDefault(t => t?.DatasyncIdToken != null)
                            ?.DatasyncIdToken.DatasyncIdTokenValue
                    };
                }
            }
        }
    }

    private static string? EmailOf(Header? header) =>
        header?.GoogleAccountHeaderRenderer?.Email?.Value
        ?? header?.AccountItemSectionHeaderRenderer?.Title?.Runs?.FirstOrDefault()?.Text;

    private static YoutubeArtist ParseArtist(MusicResponsiveListItemRenderer item, bool withFans)
    {
        var id = item.NavigationEndpoint?.BrowseEndpoint?.BrowseId;
        if (id != null && id.StartsWith(LibraryArtistPrefix))
            id = id.Substring(LibraryArtistPrefix.Length);

        return new YoutubeArtist
        {
            Id = id,
            Title = FlexRuns(item, 0).FirstOrDefault()?.Text,
            Fans = withFans ? SubscriberCount(Details(item)) : null,
            ImageUrl = ImageUrl(item.Thumbnail)
        };
    }

    private static YoutubeAlbum ParseAlbum(MusicResponsiveListItemRenderer item)
    {
        var details = Details(item);
        var browseId = item.NavigationEndpoint?.BrowseEndpoint?.BrowseId;
        return new YoutubeAlbum
        {
            Id = OverlayEndpoint(item.Overlay)?.WatchPlaylistEndpoint?.PlaylistId ?? browseId,
            BrowseId = browseId,
            Title = FlexRuns(item, 0).FirstOrDefault()?.Text,
            Artist = ArtistNames(details),
            ArtistId = details.FirstOrDefault(IsArtist)?.BrowseId,
            Type = TypeText(details),
            Year = details.FirstOrDefault(p => YearRegex.IsMatch(p.Text))?.Text,
            ImageLink = ImageUrl(item.Thumbnail)
        };
    }

    /// <summary>
    /// Playlist rows link their page as "VL" + playlist id; the id is kept without the prefix.
    /// The author is the first detail that is neither the type word nor a count.
    /// </summary>
    private static YoutubePlaylist ParsePlaylist(MusicResponsiveListItemRenderer item)
    {
        var browseId = item.NavigationEndpoint?.BrowseEndpoint?.BrowseId;
        var details = Details(item);
        var type = TypeText(details);
        return new YoutubePlaylist
        {
            PlaylistId = browseId is null ? null : new IdHelper(browseId).ItemId,
            Title = FlexRuns(item, 0).FirstOrDefault()?.Text,
            Artist = details.FirstOrDefault(p => p.Text != type && !char.IsDigit(p.Text.FirstOrDefault()))?.Text,
            ThumbnailUrl = ImageUrl(item.Thumbnail)
        };
    }

    private static List<PurpleRun> FlexRuns(MusicResponsiveListItemRenderer item, int column) =>
        item.FlexColumns?.ElementAtOrDefault(column)?.MusicResponsiveListItemFlexColumnRenderer?.Text?.Runs
        ?? new List<PurpleRun>();

    /// <summary>
    /// The runs of every column after the title column (library rows keep the album in a third
    /// column), without the separators.
    /// </summary>
    private static List<Part> Details(MusicResponsiveListItemRenderer item) =>
        Parts((item.FlexColumns ?? new List<FlexColumn>()).Skip(1)
            .SelectMany(c => c?.MusicResponsiveListItemFlexColumnRenderer?.Text?.Runs ?? new List<PurpleRun>())
            .Select(r => new Part(r.Text, r.NavigationEndpoint?.BrowseEndpoint?.BrowseId,
                PageTypeOf(r.NavigationEndpoint?.BrowseEndpoint))));

    private static List<Part> SubtitleParts(MusicTwoRowItemRenderer tile) =>
        Parts(tile.Subtitle?.Runs?.Select(s =>
            new Part(s.Text, s.NavigationEndpoint?.BrowseEndpoint?.BrowseId, PageTypeOf(s.NavigationEndpoint?.BrowseEndpoint))));

    private static List<Part> Parts(IEnumerable<Part>? parts) =>
        (parts ?? Enumerable.Empty<Part>())
        .Where(p => !string.IsNullOrWhiteSpace(p.Text) && p.Text != Separator && p.Text.Trim() != "•"
                    && p.Text.Trim() != "&" && p.Text.Trim() != ",")
        .ToList();

    private static string? PageTypeOf(BrowseEndpoint? endpoint) =>
        endpoint?.BrowseEndpointContextSupportedConfigs?.BrowseEndpointContextMusicConfig?.PageType;

    private static bool IsArtist(Part part) =>
        part.PageType is not null && (part.PageType.Contains("ARTIST") || part.PageType.Contains("USER_CHANNEL"));

    /// <summary>
    /// Artists are the runs that link an artist or channel page; a row with none (uploads, plain
    /// videos) gives its first detail that is not the type word, a year, a duration or a count.
    /// </summary>
    private static string? ArtistNames(List<Part> details)
    {
        var artists = details.Where(IsArtist).Select(p => p.Text).ToList();
        if (artists.Any())
            return string.Join(", ", artists);

        var type = TypeText(details);
        return details.FirstOrDefault(p => p.Text != type && p.PageType is null
                                           && !DurationRegex.IsMatch(p.Text) && !YearRegex.IsMatch(p.Text)
                                           && !char.IsDigit(p.Text.FirstOrDefault()))?.Text;
    }

    /// <summary>
    /// The leading type word ("Song", "Album", "Single", "EP", "Playlist", ...) that rows of a
    /// mixed list start their details with.
    /// </summary>
    private static string? TypeText(List<Part> details)
    {
        var first = details.FirstOrDefault();
        return first is { BrowseId: null } && TypeWords.Contains(first.Text) ? first.Text : null;
    }

    private static string? SubscriberCount(List<Part> details)
    {
        var text = details.LastOrDefault(p => char.IsDigit(p.Text.FirstOrDefault()))?.Text;
        var space = text?.IndexOf(' ') ?? -1;
        return space > 0 ? text!.Substring(0, space) : text;
    }

    private static PlayNavigationEndpoint? OverlayEndpoint(Overlay? overlay) =>
        overlay?.MusicItemThumbnailOverlayRenderer?.Content?.MusicPlayButtonRenderer?.PlayNavigationEndpoint;

    /// <summary>
    /// The last thumbnail is the largest.
    /// </summary>
    private static string? ImageUrl(MusicResponsiveListItemRendererThumbnail? thumbnail) =>
        thumbnail?.MusicThumbnailRenderer?.Thumbnail?.Thumbnails?.LastOrDefault()?.Url?.ToString();

    private static TrackType ToTrackType(string? musicVideoType, TrackType defaultType) => musicVideoType switch
    {
        "MUSIC_VIDEO_TYPE_ATV" => TrackType.YoutubeMusicTrack,
        "MUSIC_VIDEO_TYPE_OMV" => TrackType.YoutubeMusicVideo,
        "MUSIC_VIDEO_TYPE_UGC" => TrackType.YoutubeVideo,
        _ => defaultType
    };
}
