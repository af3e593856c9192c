/*
 * Serves a playlist page with LocalPage and checks what Client.GetDataAsync reads from it: the
 * name from scroll-container with its spaces trimmed, and, for each playlist-track div, its id,
 * timestamp, track time and track name.
 */
using IxmeRen.Lib.Serato;
using Xunit;

namespace IxmeRen.Tests.Clients;

public class SeratoTests
{
    [Fact]
    public async Task GetDataAsync_ReadsThePlaylistPageAtTheUrl()
    {
        using var page = new LocalPage("""
            <html><body>
            <div class="scroll-container"><div> Friday set </div></div>
            <div class="playlist-track" id="t1">
              <div class="playlist-timestamp">21:00</div>
              <div class="playlist-tracktime">03:10</div>
              <div class="playlist-trackname">Artist - Song</div>
            </div>
            </body></html>
            """);

        // LocalPage answers every path with the same body, so the path added to the URL only
        // shapes the request the client sends.
        var playlist = await Client.GetDataAsync(page.Url + "playlists/dj/friday");

        Assert.Equal("Friday set", playlist.Name);
        var track = Assert.Single(playlist.Tracks);
        Assert.Equal(("t1", "21:00", "03:10", "Artist - Song"), (track.Id, track.Timestamp, track.Tracktime, track.TrackName));
    }
}
