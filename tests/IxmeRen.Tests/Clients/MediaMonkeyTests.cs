/*
 * Tests MediaMonkeyDatabase against a SQLite file built in the test: sqlite-net creates the tables
 * from the entity classes and raw SQL fills them. The setup connection is closed before the
 * database reads the file, and the finally block resets the async connection pool before deleting
 * it, so no pooled connection holds the file open.
 */
using IxmeRen.Lib.MediaMonkey;
using IxmeRen.Lib.MediaMonkey.Entities;
using SQLite;
using Xunit;

namespace IxmeRen.Tests.Clients;

public class MediaMonkeyTests
{
    [Fact]
    public async Task GetPlaylistTracks_ReturnsTheSongsOfAPlainPlaylist()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".DB");
        using (var db = new SQLiteConnection(path))
        {
            db.CreateTable<MediaMonkeySong>();
            db.CreateTable<MediaMonkeyPlaylist>();
            db.CreateTable<MediaMonkeyPlaylistsSong>();
            db.Execute("INSERT INTO Songs (ID, SongTitle, Artist) VALUES (1, 'One', 'A'), (2, 'Two', 'B')");
            // Playlist ids are stored and passed as text, so GetPlaylistTracks is called with "7";
            // only song 2 is linked, so only "Two" comes back.
            db.Execute("INSERT INTO Playlists (IDPlaylist, PlaylistName, IsAutoPlaylist) VALUES ('7', 'Mix', 0)");
            db.Execute("INSERT INTO PlaylistSongs (IDPlaylist, IDSong) VALUES ('7', '2')");
        }

        try
        {
            var database = new MediaMonkeyDatabase(path);

            Assert.Equal("Mix", Assert.Single(await database.GetPlaylists()).PlaylistName);
            var song = Assert.Single(await database.GetPlaylistTracks("7"));
            Assert.Equal(("Two", "B"), (song.SongTitle, song.Artist));
        }
        finally
        {
            SQLiteAsyncConnection.ResetPool();
            File.Delete(path);
        }
    }

    [Fact]
    public async Task GetPlaylistTracks_OfAnAutoPlaylistOfDaysAgoAndGenres_ReturnsTheSongsAddedWithinThemOfThoseGenres()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".DB");
        using (var db = new SQLiteConnection(path))
        {
            db.CreateTable<MediaMonkeySong>();
            db.CreateTable<MediaMonkeyPlaylist>();
            // DateAdded holds OLE Automation dates: "New" was added a day ago, "Old" 400 days ago
            // and "Jazz" today but under another genre.
            db.Execute("INSERT INTO Songs (ID, SongTitle, Artist, DateAdded, Genre) VALUES (1, 'New', 'A', ?, 'Rock - Pop'), (2, 'Old', 'B', ?, 'Rock - Pop'), (3, 'Jazz', 'C', ?, 'Jazz')",
                DateTime.Today.AddDays(-1).ToOADate(), DateTime.Today.AddDays(-400).ToOADate(), DateTime.Today.ToOADate());
            // With matchAllCriteria both conditions must hold, and only "New" is both within 30
            // days and of genre "Rock - Pop". No PlaylistSongs table is created here, so the songs
            // come from the query alone.
            db.Execute("INSERT INTO Playlists (IDPlaylist, PlaylistName, IsAutoPlaylist, QueryDataJSON) VALUES ('8', 'Recent', 1, ?)",
                """{"conditions":{"data":[{"field":"DateAdded","operator":"< (days ago)","value":"30"},{"field":"genre","operator":"=","value":"Rock - Pop"}]},"matchAllCriteria":true}""");
        }

        try
        {
            Assert.Equal("New", Assert.Single(await new MediaMonkeyDatabase(path).GetPlaylistTracks("8")).SongTitle);
        }
        finally
        {
            SQLiteAsyncConnection.ResetPool();
            File.Delete(path);
        }
    }
}
