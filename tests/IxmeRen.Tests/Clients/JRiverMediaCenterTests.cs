/*
 * Tests JRiverMediaCenterParser.GetPlaylist, which takes file content and a file path. The
 * playlist title comes from the file name, and the tracks come from MPL Item elements made of
 * named Field children. Item builds those elements and adds the Artist, Album and Genre fields
 * only when an artist is given.
 */
using Xunit;
using IxmeRen.Lib.JRiverMediaCenter;
using IxmeRen.Lib.JRiverMediaCenter.Exceptions;

namespace IxmeRen.Tests.Clients;

public class JRiverMediaCenterTests
{
    private static string Item(string type, string name, string artist = null) =>
        $"""<Item><Field Name="Media Type">{type}</Field><Field Name="Name">{name}</Field>""" +
        (artist is null ? "" : $"""<Field Name="Artist">{artist}</Field><Field Name="Album">Al</Field><Field Name="Genre">Rock</Field>""") +
        $"""<Field Name="Filename">C:\m\{name}.mp3</Field><Field Name="Duration">205.4</Field></Item>""";

    [Fact]
    public void GetPlaylist_MplFile_ReadsAudioItemsWithTheirFields()
    {
        // The Video item is expected to be left out. Bare has no Artist field, so its Artist stays
        // null.
        var content = $"<MPL Version=\"2.0\">{Item("Audio", "Song", "Band")}{Item("Video", "Clip")}{Item("Audio", "Bare")}</MPL>";

        var playlist = new JRiverMediaCenterParser().GetPlaylist(content, "/lists/Rock.mpl");

        Assert.Equal("Rock", playlist.Title);
        Assert.Equal(["Song", "Bare"], playlist.Tracks.Select(x => x.Title));
        var track = playlist.Tracks[0];
        // The Duration field of 205.4 seconds is expected as 03:25: 205 seconds is 3 minutes and
        // 25 seconds, and the fraction is dropped.
        Assert.Equal(("Band", "Al", "Rock", @"C:\m\Song.mp3", "03:25"),
            (track.Artist, track.Album, track.Genre, track.Path, track.Duration));
        Assert.Null(playlist.Tracks[1].Artist);
    }

    [Fact]
    public void GetPlaylist_XmlLibraryIsTitledLibrary_OtherExtensionsThrow()
    {
        // A lowercase .xml file is titled Library. The same name ending in '.XML' throws and
        // reports the extension as written, so the extension check is case-sensitive.
        Assert.Equal("Library", new JRiverMediaCenterParser().GetPlaylist("<MPL/>", "/x/export.xml").Title);

        var ex = Assert.Throws<JRiverMediaCenterParserNotFoundException>(
            () => new JRiverMediaCenterParser().GetPlaylist("<MPL/>", "/x/list.XML"));
        Assert.Equal(".XML", ex.Extension);
    }
}
