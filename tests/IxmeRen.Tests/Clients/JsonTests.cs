/*
 * Writes a JSON file whose history array sits inside an export object, and checks that
 * JsonParser.ParseJson, given only a SpotifyPlayHistoryParser, finds the array and returns a
 * single playlist of its entries.
 */
using System.Text;
using IxmeRen.Lib.Json;
using IxmeRen.Lib.Json.Models;
using IxmeRen.Lib.Json.Parsers;
using Xunit;

namespace IxmeRen.Tests.Clients;

public class JsonTests
{
    [Fact]
    public async Task ParseJson_FindsPlayHistoryNestedInTheFile()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        await File.WriteAllTextAsync(path,
            """{"export":{"history":[{"trackName":"One","artistName":"A","albumName":"X"},{"trackName":"Two","artistName":"B"}]}}""");

        try
        {
            var playlists = await JsonParser.ParseJson(path, Encoding.UTF8,
                new List<IJsonParser<DefaultPlayListModel>> { new SpotifyPlayHistoryParser() });

            var tracks = Assert.Single(playlists).Tracks;
            Assert.Equal(new[] { "One", "Two" }, tracks.Select(t => t.Title));
            Assert.Equal(new[] { "A", "B" }, tracks.Select(t => t.Artist));
            // Only the first entry has an albumName. The second entry's Album is not checked.
            Assert.Equal("X", tracks[0].Album);
        }
        finally
        {
            File.Delete(path);
        }
    }
}
