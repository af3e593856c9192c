/*
 * Builds a throwaway SQLite database with a tracks table and a playlists2 table, runs
 * DJucedParser.ParsePlaylists on its path, and checks how the rows come back grouped into
 * playlists and matched to tracks.
 */
using IxmeRen.Lib.DJuced;
using SQLite;
using Xunit;

namespace IxmeRen.Tests.Clients;

public class DJucedTests
{
    [Fact]
    public void ParsePlaylists_GroupsEntriesByPlaylistAndMatchesTracksByPath()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        using (var db = new SQLiteConnection(path))
        {
            db.Execute("CREATE TABLE playlists2 (Name TEXT, Data TEXT)");
            db.Execute("CREATE TABLE tracks (Id TEXT, Title TEXT, Artist TEXT, Album TEXT, Length REAL, Genre TEXT, Year TEXT, AbsolutePath TEXT)");
            db.Execute("INSERT INTO tracks (Id, Title, Artist, AbsolutePath) VALUES ('1', 'One', 'A', '/m/1.mp3'), ('2', 'Two', 'B', '/m/2.mp3')");
            // Each playlists2 row pairs one playlist name with one track path. No track has the
            // path '/m/missing.mp3', so Set is expected to keep only Two, which shows that
            // unmatched paths are dropped.
            db.Execute("INSERT INTO playlists2 VALUES ('Set', '/m/2.mp3'), ('Set', '/m/missing.mp3'), ('Other', '/m/1.mp3')");
        }

        try
        {
            var playlists = DJucedParser.ParsePlaylists(path);

            // Playlists are expected in the order their names first appear in the rows, so Set
            // comes before Other.
            Assert.Equal(new[] { "Set", "Other" }, playlists.Select(p => p.Title));
            Assert.Equal("Two", Assert.Single(playlists[0].Tracks).Title);
            Assert.Equal("A", Assert.Single(playlists[1].Tracks).Artist);
        }
        finally
        {
            // The using block has already closed the test's own connection. ResetPool also clears
            // the library's pooled async connections before the file is deleted.
            SQLiteAsyncConnection.ResetPool();
            File.Delete(path);
        }
    }
}
