using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Lib.VirtualDjFile;
using Xunit;

namespace IxmeRen.Tests.Clients;

public class VirtualDjFileTests
{
    [Fact]
    public void ParsePlaylists_ReadsTheTagsAndPathOfEachM3UEntry()
    {
        var content = "#EXTVDJ:<title>One & Only</title><artist>A</artist><songlength>200</songlength>\r\nC:\\m\\1.mp3\r\n";

        var playlist = Assert.Single(new VirtualDjFileClient().ParsePlaylists("/x/Friday.m3u", content));

        Assert.Equal("Friday", playlist.Title);
        var track = Assert.Single(playlist.Tracks);
        Assert.Equal(("One & Only", "A", "C:\\m\\1.mp3"), (track.Title, track.Artist, track.Path));
    }

    [Fact]
    public void ParsePlaylists_RejectsAFileNotExportedFromVirtualDj()
    {
        Assert.Throws<WrongFormatException>(() => new VirtualDjFileClient().ParsePlaylists("/x/list.m3u", "#EXTM3U\nC:\\m\\1.mp3"));
    }
}
