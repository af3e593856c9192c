/*
 * Runs the BBC Sounds page parser against a canned page handed to LocalPage, whose Url the parser
 * fetches. It checks that the title, cover image and tracks are read from the right elements.
 */
using IxmeRen.Lib.BBCSoundsUrl;
using Xunit;

namespace IxmeRen.Tests.Clients;

public class BBCSoundsTests
{
    [Fact]
    public async Task GetPlaylist_ReadsTitleCoverAndTracksOfThePage()
    {
        using var page = new LocalPage("""
            <html><body>
            <span class="gel-pica-bold">Not the title</span>
            <a class="gel-pica-bold" href="/x">  Late   Night  </a>
            <div class="sc-c-herospace__image"><img class="sc-c-herospace__image" src="http://127.0.0.1/cover.jpg"></div>
            <script>window.__PRELOADED_STATE__ = {"tracklist":{"tracks":[{"id":"t1","titles":{"primary":"Artist One","secondary":"Song One"}},{"id":"t2","titles":{"primary":"Artist Two","secondary":"Song Two"}}]}};</script>
            </body></html>
            """);

        var playlist = await BBCSoundsParser.GetPlaylist(page.Url + "sounds/play/x");

        // The title comes from the link, not from the span with the same class, and its extra
        // spacing is collapsed. The tracks come from the preloaded-state JSON, with primary read
        // as the artist and secondary as the title.
        Assert.Equal("Late Night", playlist.Title);
        Assert.Equal("http://127.0.0.1/cover.jpg", playlist.Image);
        Assert.Equal(new[] { "Song One", "Song Two" }, playlist.Tracks.Select(t => t.Title));
        Assert.Equal(new[] { "Artist One", "Artist Two" }, playlist.Tracks.Select(t => t.Artist));
    }
}
