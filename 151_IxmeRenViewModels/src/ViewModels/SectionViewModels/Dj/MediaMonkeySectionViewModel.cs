/*
 * Makes a MediaMonkey database file a transfer destination: the user opens an existing database,
 * and playlists and tracks are written into it. The first write to each path backs the database up
 * and prepares its songs table before the playlist is found or created by name. Tracks go in by
 * matching their local file paths against the database's songs, adding new songs only when
 * ImportNotFoundItemsToMediaMonkeyDb is on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Abstractions.FileTypes;
using IxmeRen.Lib.MediaMonkey;
using IxmeRen.Lib.MediaMonkey.Entities;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.ViewModels.Helper.Files;
using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Dj;

/// <summary>
/// MediaMonkey's database (054): the user opens the library's database file, which is backed up before it is
/// written; a playlist of the same name is added to. A track is the database's song of the same file, or a new song
/// when the setting ImportNotFoundItemsToMediaMonkeyDb is on.
/// </summary>
public class MediaMonkeySectionViewModel : DjSectionViewModel
{
    /// <summary>
    /// Paths already backed up and prepared by this instance; HashSet.Add returns true only the
    /// first time, so each path is backed up once.
    /// </summary>
    private readonly HashSet<string> _backedUp = new(StringComparer.Ordinal);

    public MediaMonkeySectionViewModel()
        : base("MediaMonkey database", new IxmeRenFileType("MediaMonkey database", "DB", "db"))
    {
    }

    /// <summary>
    /// An open dialog rather than a save dialog, because the database must already exist.
    /// </summary>
    protected override Task<string> PickFileAsync(string title) =>
        FilesProvider.SelectOpenFilePath(title: Name, fileTypes: new[] { FileType });

    protected override async Task WritePlaylistAsync(string path, string title, bool replace)
    {
        // This format can't create a database, so a missing file throws.
        if (!File.Exists(path))
        {
            throw new FileNotFoundException($"The MediaMonkey database {path} doesn't exist.", path);
        }

        var database = new MediaMonkeyDatabase(path);
        if (_backedUp.Add(path))
        {
            database.CreateBackup();
            await database.PrepareSongsTable();
        }

        await database.GetPlaylistByNameWithCreateIfNotExists(title);
    }

    protected override async Task AddTracksAsync(string path, string title, IReadOnlyList<(IxmeRenTrack Track, string Path)> tracks)
    {
        var database = new MediaMonkeyDatabase(path);
        var playlist = await database.GetPlaylistByNameWithCreateIfNotExists(title);
        // When Id is 0, the id comes from parsing IdPlaylist; a non-numeric IdPlaylist makes
        // int.Parse throw.
        var playlistId = playlist.Id != 0 ? playlist.Id : int.Parse(playlist.IdPlaylist);
        var songs = await database.GetAllTracks();
        var importNew = await SectionSettings.IsOnAsync(SettingsOptionType.ImportNotFoundItemsToMediaMonkeyDb);
        foreach (var (track, file) in tracks)
        {
            // Compares full paths, ignoring case, and takes the first matching song.
            var songId = songs.FirstOrDefault(x => string.Equals(x.SongPath, file, StringComparison.OrdinalIgnoreCase))?.ID;
            // With the setting off, a track with no matching song is skipped silently.
            if (songId == null && importNew)
            {
                songId = (await database.CreateSong(new MediaMonkeySongWithoutID
                {
                    SongTitle = track.Title, Artist = track.Artist, Album = track.Album, SongPath = file
                })).Id;
            }

            if (songId != null)
            {
                await database.AddSongToPlaylist(songId.Value, playlistId);
            }
        }
    }

    protected override async Task<IEnumerable<string>> ReadPlaylistsAsync(string path) =>
        (await new MediaMonkeyDatabase(path).GetPlaylists()).Select(x => x.PlaylistName);
}
