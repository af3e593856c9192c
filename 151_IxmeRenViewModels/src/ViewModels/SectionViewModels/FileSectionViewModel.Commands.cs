using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.Services.CommandBuilders;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings;
using IxmeRen.ViewModels.ViewModels.TabViewModels;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// The commands on a file section's playlists: where the format has a writer (CSV, M3U, M3U8, TXT, JSON) a
/// change writes the playlist's file again, and the file is read again. A new playlist is a new file beside the
/// section's files (else in the program's folder), listed once it holds tracks. Deleting a playlist takes its file
/// off the section's list (the file stays). A file that holds several playlists isn't changed.
/// </summary>
public partial class FileSectionViewModel
{
    private readonly Dictionary<string, string> _newPlaylists = new();

    private PlaylistFileFormat Format => PlaylistFileFormat.ByName(FileType.Name);

    private bool HasPlaylists => ImportedResourceCategories.Any(x => x.CategoryName == nameof(MediaItemKind.Playlists));

    public override bool CanCreatePlaylist => Format != null && HasPlaylists;

    public override bool CanEditPlaylist => CanCreatePlaylist;

    public override bool CanRemoveTracks => CanCreatePlaylist;

    public override bool CanEditTrack => CanCreatePlaylist;

    /// <summary>
    /// A playlist file without tracks can't be read.
    /// </summary>
    public override bool CanEmptyPlaylist => false;

    public override bool CanDeletePlaylist => HasPlaylists;

    /// <summary>
    /// A transfer to a file writes the source's tracks into it as they are (the section's search finds only what its
    /// files hold).
    /// </summary>
    public override bool WritesTracksAsTheyAre => true;

    public override Task<IxmeRenPlayList> CreatePlaylistAsync(string title, string description, CancellationToken token)
    {
        var folder = ImportedResourceCategories.SelectMany(x => x.ImportedResources).Select(x => Path.GetDirectoryName(x.Path))
            .LastOrDefault(Directory.Exists) ?? Path.Combine(Path.GetDirectoryName(Paths.Settings) ?? string.Empty, "Playlists");
        Directory.CreateDirectory(folder);
        var name = string.Concat(title.Select(x => Path.GetInvalidFileNameChars().Contains(x) ? '_' : x));
        var path = Path.Combine(folder, $"{name}.{Format.Extension}");
        for (var index = 2; File.Exists(path) || _newPlaylists.ContainsKey(path); index++)
        {
            path = Path.Combine(folder, $"{name} ({index}).{Format.Extension}");
        }

        _newPlaylists[path] = title;
        return Task.FromResult(new IxmeRenPlayList { Id = $"{path}|{title}", Title = title, Description = description ?? string.Empty });
    }

    public override async Task AddTracksToPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        var (path, title) = Locate(playlist);
        var current = _newPlaylists.ContainsKey(path) ? new List<IxmeRenTrack>() : await ReadTracksAsync(path);
        await WriteAsync(path, title, current.Concat(tracks).ToList());
    }

    public override Task<IEnumerable<IxmeRenPlayList>> GetPlaylistsAsync(CancellationToken token) =>
        Task.FromResult(Tabs.OfType<MediaItemsTabViewModel>().Where(x => x.Kind == MediaItemKind.Playlists)
            .SelectMany(x => x.MediaItems.OfType<IxmeRenPlayList>()).ToList().AsEnumerable());

    public override async Task EditPlaylistAsync(IxmeRenPlayList playlist, IxmeRenPlayList edited, CancellationToken token)
    {
        var (path, _) = Locate(playlist);
        await WriteAsync(path, edited.Title, await ReadTracksAsync(path));
    }

    public override async Task DeletePlaylistAsync(IxmeRenPlayList playlist, CancellationToken token)
    {
        var (path, _) = Locate(playlist);
        await ReadTracksAsync(path);
        foreach (var category in ImportedResourceCategories)
        {
            foreach (var resource in category.ImportedResources.Where(x => x.Path == path).ToList())
            {
                category.ImportedResources.Remove(resource);
            }
        }

        await SaveAndReloadAsync();
    }

    public override async Task RemoveTracksFromPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        var (path, title) = Locate(playlist);
        await ReadTracksAsync(path);
        await WriteAsync(path, title, playlist.AllTracks.Where(x => !tracks.Contains(x)).ToList());
    }

    public override async Task SetPlaylistTracksAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        var (path, title) = Locate(playlist);
        if (!_newPlaylists.ContainsKey(path))
        {
            await ReadTracksAsync(path);
        }

        await WriteAsync(path, title, tracks);
    }

    public override async Task EditTrackAsync(IxmeRenWithTracksBase item, IxmeRenTrack track, IxmeRenTrack edited,
        CancellationToken token)
    {
        var (path, title) = Locate(item as IxmeRenPlayList ?? throw new NotSupportedException($"{Name} changes tracks of its playlists."));
        await ReadTracksAsync(path);
        track.Title = edited.Title;
        track.Artist = edited.Artist;
        track.Album = edited.Album;
        await WriteAsync(path, title, item.AllTracks.ToList());
    }

    /// <summary>
    /// The file of one of the section's playlists (its id starts with the file's path), and its title.
    /// </summary>
    private (string Path, string Title) Locate(IxmeRenPlayList playlist)
    {
        var path = _newPlaylists.Keys.Concat(ImportedResourceCategories.SelectMany(x => x.ImportedResources).Select(x => x.Path))
            .Where(x => playlist.Id.StartsWith(x + "|", StringComparison.Ordinal)).OrderByDescending(x => x.Length).FirstOrDefault();
        return path == null
            ? throw new InvalidOperationException($"'{playlist.Title}' is not a playlist of {Name}.")
            : (path, playlist.Title);
    }

    /// <summary>
    /// The tracks of the file's playlist, as the format's reader reads them; a file of several playlists isn't
    /// changed.
    /// </summary>
    private async Task<List<IxmeRenTrack>> ReadTracksAsync(string path)
    {
        var resource = ImportedResourceCategories.SelectMany(x => x.ImportedResources).FirstOrDefault(x => x.Path == path)
                       ?? new ImportedFile { Path = path };
        var content = await ReadAsync(resource);
        return content.Playlists.Count > 1
            ? throw new NotSupportedException($"{Path.GetFileName(path)} holds several playlists; it can't be changed here.")
            : content.Playlists.SelectMany(x => x.AllTracks).ToList();
    }

    /// <summary>
    /// Writes the playlist's file with its title and tracks, lists it in the section's categories (the playlists'
    /// with the title as its name), and reads the section again. A playlist file without tracks can't be read: it
    /// isn't written.
    /// </summary>
    private async Task WriteAsync(string path, string title, IReadOnlyList<IxmeRenTrack> tracks)
    {
        if (tracks.Count == 0)
        {
            throw new InvalidOperationException(CommandsTexts.EmptyPlaylistWarning);
        }

        await Format.WriteAsync(path, title, tracks, keepLayout: true);
        _newPlaylists.Remove(path);
        foreach (var category in ImportedResourceCategories)
        {
            var resource = category.ImportedResources.FirstOrDefault(x => x.Path == path);
            if (resource == null)
            {
                category.ImportedResources.Add(resource = new ImportedFile { Path = path });
            }

            if (category.CategoryName == nameof(MediaItemKind.Playlists))
            {
                resource.Name = title;
            }
        }

        await SaveAndReloadAsync();
    }
}
