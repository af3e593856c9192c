/*
 * Serves episode pages through LocalPages and checks what NTSRadio.Get reads from them: the h1 as
 * the title, and an artist and a title for each item of the tracks list. A page with no tracks
 * list is expected to fail.
 */
using Xunit;

namespace IxmeRen.Tests.Clients;

public class NTSRadioTests
{
    [Fact]
    public async Task Get_ReadsTitleAndTracksOfTheEpisodePage()
    {
        const string page = """
            <html><body><h1>Late Show</h1>
            <ul class="shows tracks">
              <li><span class="track__artist">Alice</span><span class="track__title">First</span></li>
              <li><a class="nts-app nts-link"><span>Bob</span></a><a class="nts-app nts-link"><span>Carol</span></a><span class="track__title">Second</span></li>
            </ul></body></html>
            """;
        using var server = new LocalPages(new() { ["/shows/late"] = page });

        var playlist = await new IxmeRen.Lib.NTSRadio.NTSRadio().Get(server.BaseUrl + "/shows/late");

        Assert.Equal("Late Show", playlist.Title);
        // The second item has no track__artist span. Its artist is expected to be the texts of its
        // two link spans run together, so Bob and Carol give BobCarol.
        Assert.Equal([("Alice", "First"), ("BobCarol", "Second")], playlist.AllTracks.Select(x => (x.Artist, x.Title)));
    }

    [Fact]
    public async Task Get_PageWithoutTrackList_Throws()
    {
        using var server = new LocalPages(new() { ["/shows/empty"] = "<html><body><h1>Empty</h1></body></html>" });

        // A page without the tracks list is expected to throw a plain Exception whose message is
        // Wrong URL. ThrowsAsync accepts only that exact exception type.
        var ex = await Assert.ThrowsAsync<Exception>(() => new IxmeRen.Lib.NTSRadio.NTSRadio().Get(server.BaseUrl + "/shows/empty"));
        Assert.Equal("Wrong URL", ex.Message);
    }
}
