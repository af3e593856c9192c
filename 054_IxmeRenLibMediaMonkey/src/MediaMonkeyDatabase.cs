/*
 * Reads and edits a SQLite database file at a given path. Every method opens its own async
 * connection and closes it before returning, so no connection is shared between calls. Ordinary
 * playlists are read through the PlaylistSongs join. Auto playlists are built in memory: all songs
 * are loaded, then AutoPlaylistFilterer and AutoPlaylistSorter run in that order.
 * PrepareSongsTable rebuilds Songs with the "COLLATE IUNICODE" clause removed, and CreateBackup
 * copies the file beforehand.
 */
using System.IO;
using System.Reflection;
using IxmeRen.Lib.MediaMonkey.Entities;
using IxmeRen.Lib.MediaMonkey.Entities.Base;
using IxmeRen.Lib.MediaMonkey.AutoPlaylistGenerator;
using IxmeRen.Shared.Json;
using SQLite;

namespace IxmeRen.Lib.MediaMonkey;

public class MediaMonkeyDatabase
{
    public MediaMonkeyDatabase(string pathToDatabase)
    {
        LocalDatabasePath = pathToDatabase;
        // The backup sits next to the database file, e.g. "library.db" is copied to
        // "library.db.ixmeren_backup".
        LocalDatabaseBackupPath = pathToDatabase + ".ixmeren_backup";
    }

    public string LocalDatabasePath { get; private set; }

    public string LocalDatabaseBackupPath { get; private set; }

    // Method for adding a song to a playlist
    public async Task AddSongToPlaylist(int songId, int playlistId)
    {
        var connection = new SQLiteAsyncConnection(LocalDatabasePath);
             
        // Every song added this way gets SongOrder 0. The argument order matches IDPlaylist then
        // IDSong.
        await connection.ExecuteAsync("INSERT INTO PlaylistSongs (IDPlaylist, IDSong, SongOrder) VALUES (?, ?, 0)", playlistId, songId);

        await connection.CloseAsync();
    }

    // Method for creating a new playlist
    public Task<MediaMonkeyPlaylist> CreatePlaylist(MediaMonkeyPlaylist playlist)
    {
        return InsertWithGetId(playlist, "IDPlaylist");
    }

    // Method for creating a new song
    public Task<MediaMonkeySongWithoutID> CreateSong(MediaMonkeySongWithoutID song)
    {
        return InsertWithGetId(song, "ID");
    }

    public async Task<T> InsertWithGetId<T>(T obj, string idColumnName) where T : Identity
    {
        var connection = new SQLiteAsyncConnection(LocalDatabasePath);

        await connection.InsertAsync(obj);
        
        // The id read back is the largest value in that column of the table named by T's Table
        // attribute; T must carry that attribute. After CreatePlaylist this reads the top
        // IDPlaylist.
        obj.Id = await connection.ExecuteScalarAsync<int>($"SELECT {idColumnName} FROM {obj.GetType().GetCustomAttribute<TableAttribute>().Name} ORDER BY {idColumnName} DESC LIMIT 1");
        
        await connection.CloseAsync();

        return obj;
    }

    // Method for getting or creating a playlist by its name
    public async Task<MediaMonkeyPlaylist> GetPlaylistByNameWithCreateIfNotExists(string name)
    {
        var connection = new SQLiteAsyncConnection(LocalDatabasePath);

        // All playlists are loaded and the name is matched in memory with exact, case-sensitive
        // comparison.
        var playlists = await connection.QueryAsync<MediaMonkeyPlaylist>("SELECT * FROM Playlists", name);

        await connection.CloseAsync();

        // If playlist with this name does not exist - create it
        if (playlists.All(p => p.PlaylistName != name))
        {
            return await CreatePlaylist(new MediaMonkeyPlaylist
            {
                PlaylistName = name,
            });
        }
        
        // If several playlists share the name, the first one returned by the query wins.
        return playlists.First(p => p.PlaylistName == name);
    }

    // Method for creating a backup of database
    public void CreateBackup()
    {
        // Passing true overwrites any earlier backup at the same path.
        File.Copy(LocalDatabasePath, LocalDatabaseBackupPath, true);
    }

    public async Task PrepareSongsTable()
    {
        var connection = new SQLiteAsyncConnection(LocalDatabasePath);

        var songs = await connection.QueryAsync<MediaMonkeySong>("SELECT * FROM Songs;");

        // An empty table skips the rebuild and keeps the collation; it also keeps songs.Last()
        // below from throwing.
        if (songs.Count == 0)
        {
            return;
        }

        var x = await connection.QueryScalarsAsync<string>("SELECT sql FROM sqlite_master WHERE type='table' AND name='Songs';");
        var sqlQuery = x.First().Replace("COLLATE IUNICODE", "");
        // Index and trigger SQL must be read before the drop, because SQLite removes them together
        // with the table.
        var dependentSql = await connection.QueryScalarsAsync<string>("SELECT sql FROM sqlite_master WHERE tbl_name='Songs' AND type IN ('index','trigger') AND sql IS NOT NULL;");

        await connection.DropTableAsync<MediaMonkeySong>();

        await connection.ExecuteAsync(sqlQuery);
        
        await connection.InsertAllAsync(songs);

        // The sequence becomes the last loaded row's ID plus 1, so a last ID of 500 stores 501.
        await connection.ExecuteAsync("UPDATE SQLITE_SEQUENCE SET seq = ? WHERE name = 'Songs'", songs.Last().ID + 1);

        foreach (var dependent in dependentSql)
        {
            // Dependents are recreated after the rows are back, so the reinsertion fires none of
            // these triggers.
            await connection.ExecuteAsync(dependent.Replace("COLLATE IUNICODE", ""));
        }

        await connection.CloseAsync();
    }

    public async Task<List<MediaMonkeyPlaylist>> GetPlaylists()
    {
        var connection = new SQLiteAsyncConnection(LocalDatabasePath);

        var result = await connection.QueryAsync<MediaMonkeyPlaylist>("SELECT * FROM Playlists;");

        await connection.CloseAsync();

        return result;
    }

    public async Task<List<MediaMonkeySong>> GetPlaylistTracks(string playlistId)
    {
        List<MediaMonkeySong> allSongs = new List<MediaMonkeySong>();

        var connection = new SQLiteAsyncConnection(LocalDatabasePath);
        
        var query = @"
    SELECT *
    FROM Playlists
    WHERE IDPlaylist = ?";

        var playlists = await connection.QueryAsync<MediaMonkeyPlaylist>(query, playlistId);

        var playlist = playlists.FirstOrDefault();
        
        // An unknown id gives a null playlist, which falls through to the join and yields an empty
        // list.
        if (playlist?.IsAutoPlaylist == 1)
        {
            return await GetAutoPlaylistTracks(playlists.First());
        }
        
        // SELECT * over the join returns columns of both tables, and they are mapped onto
        // MediaMonkeySong by name.
        query = @"
    SELECT *
    FROM Songs
    INNER JOIN PlaylistSongs ON Songs.ID = PlaylistSongs.IDSong
    WHERE PlaylistSongs.IDPlaylist = ?";

        allSongs.AddRange(await connection.QueryAsync<MediaMonkeySong>(query, playlistId));

        await connection.CloseAsync();

        return allSongs;
    }

    public async Task<List<MediaMonkeySong>> GetAllTracks()
    {
        var connection = new SQLiteAsyncConnection(LocalDatabasePath);
        
        var tracks = await connection.QueryAsync<MediaMonkeySong>("SELECT * FROM Songs;");
        
        await connection.CloseAsync();

        return tracks;
    }

    private async Task<List<MediaMonkeySong>> GetAutoPlaylistTracks(MediaMonkeyPlaylist playlist)
    {
        // An auto playlist without JSON yields no tracks instead of every song.
        if (string.IsNullOrEmpty(playlist.QueryDataJSON))
        {
            return new List<MediaMonkeySong>();
        }

        var allTracks = await GetAllTracks();
        var query = JsonSerializer.Deserialize<Entities.AutoPlaylistSelection.AutoPlaylistSelectionQuery>(playlist.QueryDataJSON);
        // Filtering runs before sorting so only kept songs are ordered.
        var playlistTracks = AutoPlaylistFilterer.FilterByQueryDataJson(query, allTracks);
        
        playlistTracks = AutoPlaylistSorter.Sort(query, playlistTracks);

        return playlistTracks.ToList();
    }
}
