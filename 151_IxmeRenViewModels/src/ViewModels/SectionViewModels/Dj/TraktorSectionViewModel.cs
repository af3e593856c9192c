/*
 * Works on an NmlLibrary deserialized from the whole file and saved back through
 * NmlHelper.SaveFile. Load fills missing collection and playlist lists with empty ones, and
 * PlaylistsRoot builds the $ROOT folder when it is missing, so the other methods can change arrays
 * without null checks. WritePlaylistAsync makes sure one playlist with the title exists directly
 * under the root. AddTracksAsync adds the tracks to the collection through DefaultLibraryCreator
 * and then fills that playlist with them. SaveAsync sets the root's node count before each save.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using IxmeRen.Abstractions.FileTypes;
using IxmeRen.Lib.Traktor.Constants;
using IxmeRen.Lib.Traktor.Helpers;
using IxmeRen.Lib.Traktor.LibraryCreators;
using IxmeRen.Lib.Traktor.Models;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using IxmeRen.ViewModels.Helper.Files;
using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Dj;

/// <summary>
/// Traktor's NML (140): a new file holds the playlist; a file that exists (Traktor's collection.nml) gets the tracks
/// in its collection (a file it holds already keeps its entry) and the playlist among its playlists. The setting
/// TransferMusicToExistingTraktorTrackCollection asks for an existing collection to open.
/// </summary>
public class TraktorSectionViewModel : DjSectionViewModel
{
    /// <summary>
    /// One serializer for the type is built once and shared by all instances, since Load is static.
    /// </summary>
    private static readonly XmlSerializer Serializer = new(typeof(NmlLibrary));
    private readonly DefaultLibraryCreator _creator = new();

    public TraktorSectionViewModel()
        : base("Traktor NML", new IxmeRenFileType("Traktor NML", "nml"))
    {
    }

    /// <summary>
    /// With the setting on, the user opens an existing NML file; otherwise the base class picks the
    /// file.
    /// </summary>
    protected override async Task<string> PickFileAsync(string title) =>
        await SectionSettings.IsOnAsync(SettingsOptionType.TransferMusicToExistingTraktorTrackCollection)
            ? await FilesProvider.SelectOpenFilePath(title: Name, fileTypes: new[] { FileType })
            : await base.PickFileAsync(title);

    protected override Task WritePlaylistAsync(string path, string title, bool replace)
    {
        if (!File.Exists(path))
        {
            // A missing file is written as a new library holding the empty playlist.
            return SaveAsync(path, _creator.CreateLibraryWithPlaylist(Enumerable.Empty<Track>(), title));
        }

        var library = Load(path);
        var root = PlaylistsRoot(library);
        if (replace)
        {
            // Replacing removes each playlist of this title directly under the root; the check
            // below then adds a fresh empty one.
            root.SubNodes.Nodes = root.SubNodes.Nodes.Where(x => !IsPlaylist(x, title)).ToArray();
        }

        if (!root.SubNodes.Nodes.Any(x => IsPlaylist(x, title)))
        {
            // The array is rebuilt with the new node at its end.
            root.SubNodes.Nodes = [.. root.SubNodes.Nodes, NmlHelper.GetNmlPlaylistsNode(title)];
        }

        return SaveAsync(path, library);
    }

    protected override Task AddTracksAsync(string path, string title, IReadOnlyList<(IxmeRenTrack Track, string Path)> tracks)
    {
        var library = Load(path);
        var files = tracks.Select(x => new Track
        {
            Title = x.Track.Title,
            Artist = x.Track.Artist,
            Album = x.Track.Album,
            Duration = TimeConverter.AddZeroToBeginOrEmpty(x.Track.Duration),
            Path = x.Path
        }).ToList();
        // The creator changes the loaded library in memory; nothing is written until SaveAsync.
        _creator.AddTracksToCollection(library, files);

        var root = PlaylistsRoot(library);
        var playlist = root.SubNodes.Nodes.FirstOrDefault(x => IsPlaylist(x, title));
        if (playlist == null)
        {
            playlist = NmlHelper.GetNmlPlaylistsNode(title);
            root.SubNodes.Nodes = [.. root.SubNodes.Nodes, playlist];
        }

        // The same Track list that went into the collection fills the playlist.
        NmlHelper.FillNmlPlaylist(playlist.Playlist, files);
        return SaveAsync(path, library);
    }

    /// <summary>
    /// Only playlist-type nodes directly under the root are listed; folders and what they hold are
    /// not.
    /// </summary>
    protected override Task<IEnumerable<string>> ReadPlaylistsAsync(string path) =>
        Task.FromResult(PlaylistsRoot(Load(path)).SubNodes.Nodes
            .Where(x => x.Type == NmlConstants.NmlTypePlaylist).Select(x => x.Name));

    /// <summary>
    /// Reads the file; the lists that it holds no entries of are read as empty ones.
    /// </summary>
    private static NmlLibrary Load(string path)
    {
        using var stream = File.OpenRead(path);
        // The stream is disposed when Load returns; deserialization has read the whole library by
        // then.
        var library = (NmlLibrary)Serializer.Deserialize(stream);
        library.Collection ??= new NmlCollection();
        library.Collection.Entries ??= [];
        FillEmptyLists(PlaylistsRoot(library));
        return library;
    }

    /// <summary>
    /// Walks the node tree depth first: a playlist node gets an empty entry array, a folder gets an
    /// empty node array, and each child node is visited in turn.
    /// </summary>
    private static void FillEmptyLists(NmlPlaylistsNode node)
    {
        if (node.Playlist != null)
        {
            node.Playlist.Entries ??= [];
        }

        if (node.SubNodes != null)
        {
            node.SubNodes.Nodes ??= [];
            foreach (var subNode in node.SubNodes.Nodes)
            {
                FillEmptyLists(subNode);
            }
        }
    }

    /// <summary>
    /// The library's root folder ($ROOT), whose nodes are its playlists.
    /// </summary>
    private static NmlPlaylistsNode PlaylistsRoot(NmlLibrary library)
    {
        library.Playlists ??= new NmlPlaylistSection();
        // Each level missing from the file is created, down to an empty node array, so callers can
        // use root.SubNodes.Nodes straight away.
        library.Playlists.Node ??= new NmlPlaylistsNode { Type = NmlConstants.NmlTypeFolder, Name = "$ROOT" };
        library.Playlists.Node.SubNodes ??= new NmlPlaylistsNodeSubNodes();
        library.Playlists.Node.SubNodes.Nodes ??= [];
        return library.Playlists.Node;
    }

    private static bool IsPlaylist(NmlPlaylistsNode node, string title) =>
        node.Type == NmlConstants.NmlTypePlaylist && node.Name == title;

    private static Task SaveAsync(string path, NmlLibrary library)
    {
        var root = PlaylistsRoot(library);
        // Count is stored as text and counts every node under the root, folders included; three
        // nodes give "3".
        root.SubNodes.Count = root.SubNodes.Nodes.Length.ToString();
        return NmlHelper.SaveFile(path, library);
    }
}
