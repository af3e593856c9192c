/*
 * Tests RekordboxParser against a small Rekordbox XML library written into a temp folder. They
 * cover reading tracks, position marks and playlists, adding hot cues and saving them to a second
 * file, building a new document from tracks, and calling the add method twice on one file. Tests
 * that need the library call WriteLibrary to write a fresh copy, and Dispose deletes the whole
 * folder.
 */
using Xunit;
using System.Xml.Linq;
using IxmeRen.Lib.Rekordbox;
using IxmeRen.Lib.Rekordbox.Models;

namespace IxmeRen.Tests.Clients;

public class RekordboxTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own temp folder.
    /// </summary>
    private readonly string _dir = Directory.CreateTempSubdirectory("rekordbox").FullName;

    public void Dispose() => Directory.Delete(_dir, true);

    /// <summary>
    /// The first track has one position mark numbered 2. The second has only a name and location,
    /// so its Artist reads back as null. The playlist lists Key 2 before Key 1, which shows that
    /// playlist order is read apart from collection order.
    /// </summary>
    private const string Library = """
        <DJ_PLAYLISTS Version="1.0.0">
          <COLLECTION Entries="2">
            <TRACK TrackID="1" Name="First" Artist="A1" Album="B1" AverageBpm="128.00" Location="file://localhost/m/1.mp3">
              <POSITION_MARK Name="Drop" Type="0" Start="12.5" Num="2" Red="1" Green="2" Blue="3"/>
            </TRACK>
            <TRACK TrackID="2" Name="Second" Location="file://localhost/m/2.mp3"/>
          </COLLECTION>
          <PLAYLISTS>
            <NODE Type="0" Name="ROOT" Count="1">
              <NODE Name="Set" Type="1" KeyType="0" Entries="2"><TRACK Key="2"/><TRACK Key="1"/></NODE>
            </NODE>
          </PLAYLISTS>
        </DJ_PLAYLISTS>
        """;

    private string WriteLibrary()
    {
        // The file name is fixed, so a second call in the same test overwrites the file.
        var path = Path.Combine(_dir, "rekordbox.xml");
        File.WriteAllText(path, Library);
        return path;
    }

    [Fact]
    public void GetCollection_ReadsTracksMarksAndPlaylists()
    {
        var collection = new RekordboxParser().GetCollection(WriteLibrary());

        Assert.Equal(["First", "Second"], collection.TracksCollection.Select(x => x.Title));
        var first = collection.TracksCollection[0];
        // Values stay as the XML strings, so "128.00" keeps its trailing zeros.
        Assert.Equal(("1", "A1", "B1", "128.00", "file://localhost/m/1.mp3"), (first.Id, first.Artist, first.Album, first.Bpm, first.Path));
        var mark = Assert.Single(first.HotCues);
        Assert.Equal(("Drop", "12.5", "2"), (mark.Name, mark.Start, mark.Num));
        Assert.Null(collection.TracksCollection[1].Artist);

        var playlist = Assert.Single(collection.Playlists);
        Assert.Equal("Set", playlist.Title);
        Assert.Equal(["2", "1"], playlist.TrackIds);
    }

    [Fact]
    public void AddTrackMarkers_NumbersAndRoundsTheNewMarks()
    {
        var path = WriteLibrary();
        var savePath = Path.Combine(_dir, "saved.xml");
        // This track has an empty location, yet its marks still land on the library's second TRACK
        // element, whose TrackID is 2.
        var track = new RekordboxTrack("2", "Second", "");

        // The track had no marks, so the new ones are numbered from 0. A start of "0" is written
        // as "0.001", and 61.23456 is rounded to three decimals, giving 61.235.
        new RekordboxParser().AddTrackMarkers(path, new Dictionary<RekordboxTrack, List<RekordboxHotCue>>
        {
            [track] = [new RekordboxHotCue("Intro", "", "0", ""), new RekordboxHotCue("Out", "0", "61.23456", "")]
        }, savePath);

        var tracks = XDocument.Load(savePath).Descendants("TRACK").ToList();
        // The first track keeps its single mark and gets nothing new.
        Assert.Single(tracks[0].Elements("POSITION_MARK"));
        var marks = tracks[1].Elements("POSITION_MARK").ToList();
        Assert.Equal(["Intro", "Out"], marks.Select(x => (string)x.Attribute("Name")));
        Assert.Equal(["0", "1"], marks.Select(x => (string)x.Attribute("Num")));
        Assert.Equal(["0.001", "61.235"], marks.Select(x => (string)x.Attribute("Start")));
    }

    [Fact]
    public void AddTrackMarkers_NumbersTheNewMarksAfterTheTracksOwn()
    {
        var path = WriteLibrary();
        var savePath = Path.Combine(_dir, "saved.xml");

        // Track 1 already holds a mark with Num 2, so the added mark is numbered 3.
        new RekordboxParser().AddTrackMarkers(path, new Dictionary<RekordboxTrack, List<RekordboxHotCue>>
        {
            [new RekordboxTrack("1", "First", "")] = [new RekordboxHotCue("Next", "", "5", "")]
        }, savePath);

        // Collection TRACK elements come before the playlist's TRACK entries, so First() is track
        // 1.
        var marks = XDocument.Load(savePath).Descendants("TRACK").First().Elements("POSITION_MARK");
        Assert.Equal(["2", "3"], marks.Select(x => (string)x.Attribute("Num")));
    }

    [Fact]
    public void CreateDocumentWithTracks_WritesExistingFilesAndThePlaylist()
    {
        // The space and the accented letter check percent-encoding of the Location: "my músic"
        // becomes "my%20m%C3%BAsic", where ú is written as its UTF-8 bytes C3 BA.
        var file = Path.Combine(Directory.CreateDirectory(Path.Combine(_dir, "my músic")).FullName, "a b.mp3");
        File.WriteAllText(file, "12345");
        var savePath = Path.Combine(_dir, "new.xml");
        // The second track points at a file that is never created, so only the first track reaches
        // the collection and the playlist.
        var tracks = new List<RekordboxTrack>
        {
            new("7", "Song", file) { Artist = "Art" },
            new("8", "Gone", Path.Combine(_dir, "gone.mp3"))
        };

        new RekordboxParser().CreateDocumentWithTracks("Mine", tracks, savePath);

        var read = new RekordboxParser().GetCollection(savePath);
        var track = Assert.Single(read.TracksCollection);
        Assert.Equal(("7", "Song", "Art"), (track.Id, track.Title, track.Artist));
        Assert.EndsWith("/my%20m%C3%BAsic/a%20b.mp3", track.Path);
        Assert.Equal("Mine", Assert.Single(read.Playlists).Title);
        var document = XDocument.Load(savePath);
        // Entries counts the tracks written, which is 1 here, not the 2 that were passed in.
        Assert.Equal("1", (string)document.Descendants("COLLECTION").Single().Attribute("Entries"));
        // The last NODE is the new playlist "Mine", and it references only key 7.
        Assert.Equal(["7"], document.Descendants("NODE").Last().Elements("TRACK").Select(x => (string)x.Attribute("Key")));
    }

    [Fact]
    public void AddTracksToCollection_GivesEachCallItsOwnResult()
    {
        var library = WriteLibrary();
        var one = Path.Combine(_dir, "one.mp3");
        var two = Path.Combine(_dir, "two.mp3");
        File.WriteAllText(one, "1");
        File.WriteAllText(two, "2");
        var parser = new RekordboxParser();

        // Both calls read from and save to the same library through one parser. Each result lists
        // only the ids added by its own call, so results do not pile up across calls.
        var first = parser.AddTracksToCollection(library, [new("7", "One", one)], library);
        var second = parser.AddTracksToCollection(library, [new("8", "Two", two)], library);

        Assert.Equal(["7"], first.CollectionTracksIds);
        Assert.Equal(["8"], second.CollectionTracksIds);
    }
}
