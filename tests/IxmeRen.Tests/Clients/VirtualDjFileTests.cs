/*
 * Checks VirtualDjFileClient.ParsePlaylists on content passed in directly together with a path,
 * whose file name becomes the playlist title. The tests cover tagged M3U content and a text list
 * with a header row. An M3U without VirtualDJ tag lines must be rejected.
 */
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Lib.VirtualDjFile;
using Xunit;

namespace IxmeRen.Tests.Clients;

public class VirtualDjFileTests
{
    [Fact]
    public void ParsePlaylists_ReadsTheTagsAndPathOfEachM3UEntry()
    {
        // Each #EXTVDJ line holds tag-style fields for one track, and the next line is that
        // track's file path. The bare "&" in the title must come through unchanged.
        var content = "#EXTVDJ:<title>One & Only</title><artist>A</artist><songlength>200</songlength>\r\nC:\\m\\1.mp3\r\n";

        var playlist = Assert.Single(new VirtualDjFileClient().ParsePlaylists("/x/Friday.m3u", content));

        // The title is the file name without its folder or extension: "/x/Friday.m3u" gives
        // "Friday".
        Assert.Equal("Friday", playlist.Title);
        var track = Assert.Single(playlist.Tracks);
        Assert.Equal(("One & Only", "A", "C:\\m\\1.mp3"), (track.Title, track.Artist, track.Path));
    }

    [Fact]
    public void ParsePlaylists_SkipsAnM3UHeaderAndReadsATxtLineWhoseNamesHoldHyphens()
    {
        // The leading #EXTM3U line is skipped rather than read as a track.
        var m3u = Assert.Single(new VirtualDjFileClient().ParsePlaylists("/x/A.m3u", "#EXTM3U\r\n#EXTVDJ:<title>T</title><artist>A</artist>\r\nC:\\m\\1.mp3"));
        // The first line names the columns. In the data line, "Jay-Z" must stay whole even though
        // it contains a hyphen, and the duration comes from the fourth column. The line "broken"
        // yields no track.
        var txt = Assert.Single(new VirtualDjFileClient().ParsePlaylists("/x/l.txt", "Title - Artist - Album - Time\nSong - Jay-Z - LP - 3:00\nbroken"));

        var track = Assert.Single(m3u.Tracks);
        Assert.Equal(("T", "A", "C:\\m\\1.mp3"), (track.Title, track.Artist, track.Path));
        track = Assert.Single(txt.Tracks);
        Assert.Equal(("Song", "Jay-Z", "3:00"), (track.Title, track.Artist, track.Duration));
    }

    [Fact]
    public void ParsePlaylists_RejectsAFileNotExportedFromVirtualDj()
    {
        // The content has only "#EXTM3U" and a path, with no #EXTVDJ line, so WrongFormatException
        // is expected.
        Assert.Throws<WrongFormatException>(() => new VirtualDjFileClient().ParsePlaylists("/x/list.m3u", "#EXTM3U\nC:\\m\\1.mp3"));
    }
}
