/*
 * Each test serves a small HTML page in one site's markup through LocalPage, passes its address to
 * the matching WebUrlReaders method and checks the playlists, albums or tracks that come back. The
 * pages are built so that each one exercises a parsing rule: whitespace collapsing, row order,
 * splitting of artist, title and duration, and class attributes with stray spaces. A final test
 * checks that a reader's own error message reaches the caller unchanged.
 */
using IxmeRen.Tests.Clients;
using IxmeRen.ViewModels.Services.MusicServices.WebUrls;
using Xunit;

namespace IxmeRen.Tests.WebUrls;

/// <summary>
/// Pages in each site's own format, served on this machine, read through the readers that the web-URL
/// sections call.
/// </summary>
public class WebUrlReadersTests
{
    [Fact]
    public async Task Genie_PlaylistPage_GivesOnePlaylistNamedAsThePageWithTheHighlightedRowFirst()
    {
        // The highlighted row ("list hover") comes second in the markup, so the expected order
        // shows the reader moves it to the front rather than keeping document order.
        using var page = new LocalPage("""
            <html><body><h2 class="info__title"> Night  Drive </h2><table><tbody>
            <tr class="list"><td><a class="cover"><img src="//img/2.jpg"></a></td><td><a class="title ellipsis">Second</a><a class="artist ellipsis">Bob</a></td></tr>
            <tr class="list hover"><td><a class="cover"><img src="//img/1.jpg"></a></td><td><a class="title ellipsis"><span>19</span>First</a><a class="artist ellipsis">Alice</a><a class="albumtitle ellipsis">Roads</a></td></tr>
            </tbody></table></body></html>
            """);

        var content = await WebUrlReaders.Genie(page.Url + "playlist/1");

        var playlist = Assert.Single(content.Playlists);
        // The page heading " Night  Drive " has outer spaces trimmed and its inner double space
        // collapsed to one; the playlist keeps the address it was read from.
        Assert.Equal(("Night Drive", page.Url + "playlist/1"), (playlist.Title, playlist.Url));
        // The span holding 19 in the first title is dropped, so the title is "First";
        // scheme-relative "//img/1.jpg" gains "https:", and a row with no album link gets an empty
        // album.
        Assert.Equal([("Alice", "First", "Roads", "https://img/1.jpg"), ("Bob", "Second", "", "https://img/2.jpg")],
            playlist.AllTracks.Select(x => (x.Artist, x.Title, x.Album, x.ImageUrl)));
    }

    [Fact]
    public async Task Genie_PlaylistPageOfOneTrack_GivesItsHighlightedRow()
    {
        // A page whose only row is the highlighted one must give that row once, not twice.
        using var page = new LocalPage("""
            <html><body><h2 class="info__title">One</h2><table><tbody>
            <tr class="list hover"><td><a class="cover"><img src="//img/1.jpg"></a></td><td><a class="title ellipsis">First</a><a class="artist ellipsis">Alice</a></td></tr>
            </tbody></table></body></html>
            """);

        var playlist = Assert.Single((await WebUrlReaders.Genie(page.Url + "playlist/2")).Playlists);

        Assert.Equal(("Alice", "First"), Assert.Single(playlist.AllTracks.Select(x => (x.Artist, x.Title))));
    }

    [Fact]
    public async Task Juno_ProductPage_GivesAnAlbumWhoseTracksCarryItsArtist()
    {
        // The span "x" next to the heading and the "by" link next to the artist are decoys; only
        // the heading link and the artist span should be read.
        using var page = new LocalPage("""
            <html><body><div class="product-title"><span>x</span><h1><a>Big Room</a></h1></div><div itemprop="byArtist"><a>by</a><span>Carol</span></div>
            <img fetchpriority="high" src="http://127.0.0.1/cover.jpg">
            <table class="table_light"><tr><th>Track</th></tr><tr><td>1</td><td>GRAND UPLIGHTING (06:03)</td></tr><tr><td>2</td><td>Low "Tide" (04:10)</td></tr></table>
            </body></html>
            """);

        var content = await WebUrlReaders.Juno(page.Url + "products/big-room/1-01/");

        Assert.Empty(content.Playlists);
        var album = Assert.Single(content.Albums);
        Assert.Equal(("Big Room", "Carol"), (album.Title, album.Artist));
        // Each track cell is split into title and the duration in parentheses, e.g. "GRAND
        // UPLIGHTING (06:03)" gives "GRAND UPLIGHTING" and "06:03"; the quote marks around Tide
        // are removed, and every track takes the album's artist.
        Assert.Equal([("Carol", "GRAND UPLIGHTING", "06:03"), ("Carol", "Low Tide", "04:10")],
            album.AllTracks.Select(x => (x.Artist, x.Title, x.Duration)));
    }

    [Fact]
    public async Task Linkfire_LandingPage_GivesOneTrack()
    {
        // The tracking JSON gives the title from landingTitle and the artist from artistTags.
        using var page = new LocalPage("""
            <html><body><script id="linkfire-tracking-data">{"artistTags":["Dan","Eve"],"landingTitle":"Shore"}</script>
            <img data-test="music-service-item-image" alt="spotify" longdesc="http://127.0.0.1/s">
            <img class="cover__artwork-img" src="http://127.0.0.1/c.jpg"></body></html>
            """);

        var content = await WebUrlReaders.Linkfire(page.Url + "shore");

        Assert.True(content.Playlists.Count == 0 && content.Albums.Count == 0);
        var track = Assert.Single(content.Tracks);
        // The two artist tags are joined with a comma and a space.
        Assert.Equal(("Shore", "Dan, Eve"), (track.Title, track.Artist));
    }

    [Fact]
    public async Task Resso_PlaylistPage_FindsTheTrackCellsWhoseClassNamesThePartWritesWithSpaces()
    {
        // The title cell's class starts with a space and the cover cell's class ends with one, so
        // matching must work on class tokens rather than the exact attribute text.
        using var page = new LocalPage("""
            <html><body><div class="immersive-info-detail"><h1>Morning</h1></div><div class="immersive-poster"><img src="http://127.0.0.1/p.jpg"></div>
            <div class="three-column-content-unit three"><div class=" track-unit-info-title"><span>Sunrise</span></div>
            <a class="subtitle-item" href="/artist/1">Fay</a><a class="subtitle-item" href="/album/2">Dawn</a><div class="track-unit-cover "><img src="http://127.0.0.1/t.jpg"></div></div>
            </body></html>
            """);

        var content = await WebUrlReaders.Resso(page.Url + "playlist/7");

        var playlist = Assert.Single(content.Playlists);
        Assert.Equal("Morning", playlist.Title);
        // The artist and album come from the two subtitle links in page order, and the image comes
        // from the track's own cover rather than the playlist poster.
        Assert.Equal([("Fay", "Sunrise", "Dawn", "http://127.0.0.1/t.jpg")], playlist.AllTracks.Select(x => (x.Artist, x.Title, x.Album, x.ImageUrl)));
    }

    [Fact]
    public async Task VirtualDj_CloudListPage_GivesEverySongRow()
    {
        using var page = new LocalPage("""
            <html><body><article class="col col-2-3"><span class="cloudlist_name">Warm Up</span><span class="cloudlist_text">desc</span></article>
            <article class="col col-1-3"><span class="cloudlist_art"><img src="/art.jpg"></span></article>
            <div id="cloudlist_list"><article class="col col-2-1">
            <section><article>1</article><article><span>Gus</span><span>One</span></article></section>
            <section><article>2</article><article><span>Hal</span><span>Two</span></article></section>
            </article></div></body></html>
            """);

        var content = await WebUrlReaders.VirtualDj(page.Url + "cloudlists/1");

        var playlist = Assert.Single(content.Playlists);
        Assert.Equal("Warm Up", playlist.Title);
        // Each section inside the list gives one track: its first span is the artist and its
        // second the title, while the leading number is skipped.
        Assert.Equal([("Gus", "One"), ("Hal", "Two")], playlist.AllTracks.Select(x => (x.Artist, x.Title)));
    }

    [Fact]
    public async Task KuGou_PlaylistPageThatTheApiRefuses_IsReadAsAPlaylistPage()
    {
        // The titles cover the splitting cases: a bare hyphen, a spaced " - " with a hyphen after
        // it, no hyphen at all, and a row with no time span.
        using var page = new LocalPage("""
            <html><body><div class="pc_temp_title"> Rain </div><div class="pc_temp_songlist"><ul>
            <li class=" " title="Ivy-Drops"><span class="pc_temp_tips_r"><span class="pc_temp_time"> 03:10 </span></span></li>
            <li class=" " title="Ivy - Dew-Drop"><span class="pc_temp_tips_r"><span class="pc_temp_time">02:00</span></span></li>
            <li class=" " title="Solo"></li>
            <li class=" " title="Kai-Last"><span class="pc_temp_tips_r"><span class="pc_temp_time">01:00</span></span></li>
            </ul></div></body></html>
            """);

        var content = await WebUrlReaders.KuGou(page.Url + "yy/special/single/1.html");

        var playlist = Assert.Single(content.Playlists);
        Assert.Equal("Rain", playlist.Title);
        // A spaced " - " is split before a bare hyphen, so "Ivy - Dew-Drop" keeps "Dew-Drop"
        // whole; "Solo" gets an empty artist and, with no time span, an empty duration; " 03:10 "
        // is trimmed.
        Assert.Equal([("Ivy", "Drops", "03:10"), ("Ivy", "Dew-Drop", "02:00"), ("", "Solo", ""), ("Kai", "Last", "01:00")],
            playlist.AllTracks.Select(x => (x.Artist, x.Title, x.Duration)));
    }

    [Fact]
    public async Task ParsersOwnError_KeepsItsMessage()
    {
        // A page with no song entries makes BBCRadio fail.
        using var page = new LocalPage("<html><body><h1>Programme</h1></body></html>");

        var error = await Assert.ThrowsAnyAsync<Exception>(() => WebUrlReaders.BBCRadio(page.Url + "programmes/p1"));

        // The message thrown by the parser comes through as it is, not replaced by a general one.
        Assert.Equal("No parsing songs found", error.Message);
    }
}
