/*
 * Checks that TxtParser splits each line of a text playlist into the fields named by TxtFormat, in
 * that order: artist first, then title.
 */
using System.Text;
using IxmeRen.Lib.Txt;
using Xunit;

namespace IxmeRen.Tests.Clients;

public class TxtTests
{
    [Fact]
    public async Task GetPlaylist_SplitsEachLineInTheOrderOfTheFormat()
    {
        // The file gets a unique name under the shared temp folder, and the finally block deletes
        // it whether or not the assertions pass.
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        await File.WriteAllTextAsync(path, "Daft Punk - One More Time\n\nSolo\n");

        try
        {
            var result = await new TxtParser { TxtFormat = "Artist - Title" }.GetPlaylist(path, Encoding.UTF8);

            var tracks = result.Result.Tracks;
            // The blank line gives no track. "Solo" has no separator, so it fills only the
            // format's first field, Artist, and leaves Title empty. It is not counted in
            // FailedToParse.
            Assert.Equal(new[] { "Daft Punk", "Solo" }, tracks.Select(t => t.Artist));
            Assert.Equal(new[] { "One More Time", "" }, tracks.Select(t => t.Title));
            Assert.Empty(result.FailedToParse);
        }
        finally
        {
            File.Delete(path);
        }
    }
}
