/*
 * Writes a playlist XML file to the temp folder and checks that JellyfinParser reads its
 * LocalTitle as the name and each PlaylistItem Path as one item. The finally block deletes the
 * file even when an assert fails.
 */
using System.Text;
using IxmeRen.Lib.Jellyfin.Parsers;
using Xunit;

namespace IxmeRen.Tests.Clients;

public class JellyfinTests
{
    [Fact]
    public async Task Parse_ReadsThePlaylistAndItsItemPaths()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        await File.WriteAllTextAsync(path, """
            <?xml version="1.0" encoding="utf-8"?>
            <Item>
              <Added>01/02/2024 10:00:00</Added>
              <LocalTitle>Road trip</LocalTitle>
              <PlaylistItems>
                <PlaylistItem><Path>/music/Artist/One.mp3</Path></PlaylistItem>
                <PlaylistItem><Path>/music/Artist/Two.flac</Path></PlaylistItem>
              </PlaylistItems>
            </Item>
            """);

        try
        {
            var playlist = Assert.Single(await JellyfinParser.GetInstance().Parse(path, Encoding.UTF8));

            Assert.Equal("Road trip", playlist.Name);
            // Item names are the file names without their extensions, so /music/Artist/Two.flac
            // gives Two, while Location keeps the full path.
            Assert.Equal(new[] { "One", "Two" }, playlist.Items.Select(t => t.Name));
            Assert.Equal("/music/Artist/Two.flac", playlist.Items[1].Location);
        }
        finally
        {
            File.Delete(path);
        }
    }
}
