using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared.MediaItems;
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;
using IxmeRen.Lib.YoutubeMusic.Enum;
using IxmeRen.Lib.YoutubeMusic.Helper;
using IxmeRen.Lib.YoutubeMusic.Models;
using IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts;
using IxmeRen.Shared.Json;
using Xunit;

namespace IxmeRen.Tests.Clients;

public class YouTubeMusicParsingTests
{
    private static string Browse(string id, string pageType) =>
        $"{{'browseEndpoint':{{'browseId':'{id}','browseEndpointContextSupportedConfigs':{{'browseEndpointContextMusicConfig':{{'pageType':'{pageType}'}}}}}}}}";

    private static string Run(string text, string endpoint = null) =>
        endpoint is null ? $"{{'text':'{text}'}}" : $"{{'text':'{text}','navigationEndpoint':{endpoint}}}";

    private static string Column(params string[] runs) =>
        $"{{'musicResponsiveListItemFlexColumnRenderer':{{'text':{{'runs':[{string.Join(",", runs)}]}}}}}}";

    private static string Overlay(string playlistId) =>
        $"{{'musicItemThumbnailOverlayRenderer':{{'content':{{'musicPlayButtonRenderer':{{'playNavigationEndpoint':{{'watchPlaylistEndpoint':{{'playlistId':'{playlistId}'}}}}}}}}}}}}";

    private static string SongRow(string videoId, string title, string artist) =>
        $"{{'musicResponsiveListItemRenderer':{{'flexColumns':[{Column(Run(title, $"{{'watchEndpoint':{{'videoId':'{videoId}'}}}}"))},{Column(Run(artist, Browse("UC" + artist, "MUSIC_PAGE_TYPE_ARTIST")))}]}}}}";

    private static T Json<T>(string json) => JsonSerializer.Deserialize<T>(json.Replace('\'', '"'));

    [Fact]
    public void Search_rows_parse_into_a_track_an_album_and_a_playlist()
    {
        var song = Column(Run("Song A", "{'watchEndpoint':{'videoId':'vid1','watchEndpointMusicSupportedConfigs':{'watchEndpointMusicConfig':{'musicVideoType':'MUSIC_VIDEO_TYPE_OMV'}}}}"));
        var songDetails = Column(Run("Artist 1", Browse("UC1", "MUSIC_PAGE_TYPE_ARTIST")), Run(" & "),
            Run("Artist 2", Browse("UC2", "MUSIC_PAGE_TYPE_ARTIST")), Run(" • "),
            Run("Album A", Browse("MPREb_1", "MUSIC_PAGE_TYPE_ALBUM")), Run(" • "), Run("3:45"));
        var album = $"{{'musicResponsiveListItemRenderer':{{'navigationEndpoint':{Browse("MPREb_2", "MUSIC_PAGE_TYPE_ALBUM")},'overlay':{Overlay("OLAK5uy_2")},'flexColumns':[{Column(Run("Album B"))},{Column(Run("Single"), Run(" • "), Run("Artist 3", Browse("UC3", "MUSIC_PAGE_TYPE_ARTIST")), Run(" • "), Run("2021"))}]}}}}";
        var playlist = $"{{'musicResponsiveListItemRenderer':{{'navigationEndpoint':{Browse("VLPL123", "MUSIC_PAGE_TYPE_PLAYLIST")},'flexColumns':[{Column(Run("Mix"))},{Column(Run("Playlist"), Run(" • "), Run("Someone"), Run(" • "), Run("12 songs"))}]}}}}";
        var response = Json<SearchItemRootObject>(
            "{'contents':{'tabbedSearchResultsRenderer':{'tabs':[{'tabRenderer':{'selected':true,'content':{'sectionListRenderer':{'contents':[{'musicShelfRenderer':{'contents':[" +
            $"{{'musicResponsiveListItemRenderer':{{'flexColumns':[{song},{songDetails}],'badges':[{{'musicInlineBadgeRenderer':{{'icon':{{'iconType':'MUSIC_EXPLICIT_BADGE'}}}}}}]}}}},{album},{playlist}" +
            "]}}]}}}}]}}}");
        var rows = response.Contents.TabbedSearchResultsRenderer.Tabs[0].TabRenderer.Content.SectionListRenderer
            .Contents[0].MusicShelfRenderer.Contents.Select(c => c.MusicResponsiveListItemRenderer).ToList();

        var track = Assert.IsType<YoutubeTrack>(Utils.AnonymousParseSearchItems(rows[0], AnonymousSearchFilterType.Track));
        Assert.Equal(("vid1", "Song A", "Artist 1, Artist 2", "Album A", "3:45"),
            (track.Id, track.Title, track.Artist, track.Album, track.Duration));
        Assert.True(track.IsExplicit);
        Assert.Equal(TrackType.YoutubeMusicVideo, track.Type);

        var parsedAlbum = Assert.IsType<YoutubeAlbum>(Utils.AnonymousParseSearchItems(rows[1], AnonymousSearchFilterType.Album));
        Assert.Equal(("OLAK5uy_2", "MPREb_2", "Album B", "Single", "Artist 3", "UC3", "2021"),
            (parsedAlbum.Id, parsedAlbum.BrowseId, parsedAlbum.Title, parsedAlbum.Type, parsedAlbum.Artist,
                parsedAlbum.ArtistId, parsedAlbum.Year));

        var parsedPlaylist = Assert.IsType<YoutubePlaylist>(Utils.AnonymousParseSearchItems(rows[2], AnonymousSearchFilterType.Playlist));
        Assert.Equal(("PL123", "Mix", "Someone"), (parsedPlaylist.PlaylistId, parsedPlaylist.Title, parsedPlaylist.Artist));
    }

    [Fact]
    public void Library_change_reply_reads_its_popup_action()
    {
        var reply = Json<Temperatures>("{'responseContext':{'actions':[{'openPopupAction':{'popup':{'notificationActionRenderer':{'responseText':{'runs':[{'text':'Saved to library'}]}}},'popupType':'TOAST'}}]}}");

        Assert.NotNull(Assert.Single(reply.ResponseContext.Actions).OpenPopupAction);
    }

    [Fact]
    public void Library_albums_browse_page_parses_the_grid_and_gives_its_next_token()
    {
        var tile = "{'musicTwoRowItemRenderer':{'title':{'runs':[{'text':'Album C'}]}," +
                   $"'subtitle':{{'runs':[{Run("Album")},{Run(" • ")},{Run("Artist 4", Browse("UC4", "MUSIC_PAGE_TYPE_ARTIST"))},{Run(" • ")},{Run("1999")}]}}," +
                   $"'navigationEndpoint':{Browse("MPREb_3", "MUSIC_PAGE_TYPE_ALBUM")},'thumbnailOverlay':{Overlay("OLAK5uy_3")}," +
                   "'thumbnailRenderer':{'musicThumbnailRenderer':{'thumbnail':{'thumbnails':[{'url':'https://img/s.jpg'},{'url':'https://img/l.jpg'}]}}}}}";
        var page = Json<Temperatures>(
            "{'contents':{'singleColumnBrowseResultsRenderer':{'tabs':[{'tabRenderer':{'content':{'sectionListRenderer':{'contents':[" +
            $"{{'itemSectionRenderer':{{'contents':[{{'gridRenderer':{{'items':[{tile}],'continuations':[{{'nextContinuationData':{{'continuation':'NEXT'}}}}]}}}}]}}}}" +
            "]}}}}]}}}");
        var grid = page.Contents.SingleColumnBrowseResultsRenderer.Tabs[0].TabRenderer.Content.SectionListRenderer
            .Contents[0].ItemSectionRenderer.Contents[0].GridRenderer;

        var albumItem = Assert.Single(Utils.ParseAlbums(grid));

        Assert.Equal(("OLAK5uy_3", "MPREb_3", "Album C", "Artist 4", "UC4", "Album", "1999", "https://img/l.jpg"),
            (albumItem.Id, albumItem.BrowseId, albumItem.Title, albumItem.Artist, albumItem.ArtistId, albumItem.Type,
                albumItem.Year, albumItem.ImageLink));
        Assert.Equal("NEXT", grid.Continuations[0].NextContinuationData.Continuation);
    }

    [Fact]
    public async Task Playlist_pages_are_read_through_both_kinds_of_continuation()
    {
        var pages = new Queue<string>(new[]
        {
            "{'contents':{'singleColumnBrowseResultsRenderer':{'tabs':[{'tabRenderer':{'content':{'sectionListRenderer':{'contents':[" +
            $"{{'musicPlaylistShelfRenderer':{{'contents':[{SongRow("v1", "One", "A")}],'continuations':[{{'nextContinuationData':{{'continuation':'T1'}}}}]}}}}" +
            "]}}}}]}}}",
            $"{{'continuationContents':{{'musicPlaylistShelfContinuation':{{'contents':[{SongRow("v2", "Two", "B")},{{'continuationItemRenderer':{{'continuationEndpoint':{{'continuationCommand':{{'token':'ignored'}}}}}}}}],'continuations':[{{'nextContinuationData':{{'continuation':'T2'}}}}]}}}}}}",
            $"{{'onResponseReceivedActions':[{{'appendContinuationItemsAction':{{'continuationItems':[{SongRow("v3", "Three", "C")}]}}}}]}}"
        });
        var bodies = new List<object>();

        var tracks = await PlaylistTracksReader.ReadAsync(new BrowseContext("VLPL1", PageType.MUSIC_PAGE_TYPE_PLAYLIST),
            (_, body) =>
            {
                bodies.Add(body);
                return Task.FromResult(Json<Temperatures>(pages.Dequeue()));
            });

        Assert.Equal(new[] { "v1 One A", "v2 Two B", "v3 Three C" }, tracks.Select(t => $"{t.Id} {t.Title} {t.Artist}"));
        Assert.Equal(new[] { "T1", "T2" }, bodies.Skip(1).Cast<ContinuationContext>().Select(c => c.Continuation));
    }
}
