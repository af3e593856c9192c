/*
 * Checks the Traktor NML export. DefaultLibraryCreator.CreateLibrary writes a file whose
 * COLLECTION and PLAYLISTS sections are read back with LINQ to XML. LibraryCreatorWithMetadata
 * attaches hot cues from its track-to-cues map. AddTracksToCollection extends a library that
 * already holds entries. Every track comes from NewTrack, whose file sits in a temporary folder
 * owned by the test instance; xUnit makes a new instance for each test and disposes it afterwards,
 * so each test starts with an empty folder and leaves nothing behind.
 */
using Xunit;
using System.Xml.Linq;
using IxmeRen.Lib.Traktor.LibraryCreators;
using IxmeRen.Lib.Traktor.Models;

namespace IxmeRen.Tests.Clients;

public class TraktorTests : IDisposable
{
    /// <summary>
    /// One folder per instance, created when the field initializes; every track path and the saved
    /// .nml file live under it.
    /// </summary>
    private readonly string _dir = Directory.CreateTempSubdirectory("traktor").FullName;

    /// <summary>
    /// The delete is recursive because track files and the output file are still inside the folder.
    /// </summary>
    public void Dispose() => Directory.Delete(_dir, true);

    /// <summary>
    /// With exists set to false, only the path is built and no file is written, which is how a
    /// track whose file is absent is set up.
    /// </summary>
    private Track NewTrack(string file, bool exists = true)
    {
        var path = Path.Combine(_dir, file);
        if (exists)
            File.WriteAllText(path, "x");
        return new Track { Title = "T " + file, Artist = "A", Album = "Al", Duration = "3:25", Path = path };
    }

    [Fact]
    public async Task CreateLibrary_WritesExistingTracksToCollectionAndPlaylist()
    {
        var track = NewTrack("one.mp3");
        var missing = NewTrack("missing.mp3", exists: false);
        var savePath = Path.Combine(_dir, "out.nml");

        // Both tracks are passed, each with an empty cue list, but the assertions below expect
        // only the track whose file exists in the collection and in the playlist.
        await new DefaultLibraryCreator().CreateLibrary("My list",
            new Dictionary<Track, List<NmlEntryHotCue>> { [track] = [], [missing] = [] }, savePath);

        var nml = XDocument.Load(savePath).Root!;
        Assert.Equal("NML", nml.Name.LocalName);
        var entry = Assert.Single(nml.Element("COLLECTION")!.Elements("ENTRY"));
        Assert.Equal("T one.mp3", (string)entry.Attribute("TITLE"));
        Assert.Equal("A", (string)entry.Attribute("ARTIST"));
        Assert.Equal("Al", (string)entry.Element("ALBUM")!.Attribute("TITLE"));
        // Duration "3:25" is written as whole seconds: 3 × 60 + 25 = 205.
        Assert.Equal("205", (string)entry.Element("INFO")!.Attribute("PLAYTIME"));
        var location = entry.Element("LOCATION")!;
        // The path is split over three LOCATION attributes; joined in this order they must give
        // back the original path.
        Assert.Equal(track.Path, (string)location.Attribute("VOLUME") + (string)location.Attribute("DIR") + (string)location.Attribute("FILE"));

        var node = nml.Element("PLAYLISTS")!.Element("NODE")!;
        Assert.Equal("$ROOT", (string)node.Attribute("NAME"));
        var playlistNode = node.Element("SUBNODES")!.Element("NODE")!;
        Assert.Equal("My list", (string)playlistNode.Attribute("NAME"));
        // A playlist entry points at its collection entry by key, and here the key is the track's
        // full path.
        var key = Assert.Single(playlistNode.Element("PLAYLIST")!.Elements("ENTRY")).Element("PRIMARYKEY")!;
        Assert.Equal(track.Path, (string)key.Attribute("KEY"));
        Assert.Equal("TRACK", (string)key.Attribute("TYPE"));
    }

    [Fact]
    public void LibraryCreatorWithMetadata_WritesTheTracksHotCues()
    {
        var track = NewTrack("cue.mp3");
        var cues = new List<NmlEntryHotCue> { new() { Start = "1500.0", HotCue = "0" } };
        // The creator receives the cue map up front and looks up each track's cues when it builds
        // the collection entry.
        var creator = new LibraryCreatorWithMetadata(new Dictionary<Track, List<NmlEntryHotCue>> { [track] = cues });

        var library = creator.CreateLibraryWithPlaylist([track], "Cues");

        var cue = Assert.Single(Assert.Single(library.Collection.Entries).HotCues);
        Assert.Equal("1500.0", cue.Start);
    }

    [Fact]
    public void AddTracksToCollection_SkipsTracksAlreadyThere()
    {
        var track = NewTrack("dup.mp3");
        var creator = new DefaultLibraryCreator();
        var library = creator.CreateLibraryWithPlaylist([track], "L");

        // dup.mp3 is already in the collection from the playlist step, so only new.mp3 is
        // appended, after it.
        creator.AddTracksToCollection(library, [track, NewTrack("new.mp3")]);

        Assert.Equal(["T dup.mp3", "T new.mp3"], library.Collection.Entries.Select(x => x.Title));
    }
}
