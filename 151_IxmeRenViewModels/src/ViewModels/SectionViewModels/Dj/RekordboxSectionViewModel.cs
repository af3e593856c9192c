/*
 * Edits a Rekordbox XML library in two passes that share the file on disk. WritePlaylistAsync
 * makes sure a playlist node with the title exists. AddTracksAsync first lets the parser add the
 * tracks to the collection, then loads the XML again to list those tracks' ids under the playlist.
 * Both XML passes go through PlaylistsRoot, which creates the PLAYLISTS section and its ROOT node
 * when they are missing, and end in Save, which recomputes the count attributes before writing.
 * AddTracksAsync reads the file, so it relies on one being there already.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using IxmeRen.Abstractions.FileTypes;
using IxmeRen.Lib.Rekordbox;
using IxmeRen.Lib.Rekordbox.Models;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using IxmeRen.ViewModels.Helper.Files;
using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Dj;

/// <summary>
/// Rekordbox's library XML (107): a new file holds the playlist; a file that exists gets the tracks in its
/// collection (a file it holds already keeps its entry) and the playlist among its playlists. The setting
/// TransferPlaylistsToExistingRekordboxCollection asks for an existing collection to open.
/// </summary>
public class RekordboxSectionViewModel : DjSectionViewModel
{
    private readonly RekordboxParser _parser = new();

    public RekordboxSectionViewModel()
        : base("Rekordbox XML", new IxmeRenFileType("Rekordbox XML", "xml"))
    {
    }

    /// <summary>
    /// With the setting on, the user opens an existing collection file; otherwise the base class
    /// picks the file.
    /// </summary>
    protected override async Task<string> PickFileAsync(string title) =>
        await SectionSettings.IsOnAsync(SettingsOptionType.TransferPlaylistsToExistingRekordboxCollection)
            ? await FilesProvider.SelectOpenFilePath(title: Name, fileTypes: new[] { FileType })
            : await base.PickFileAsync(title);

    protected override Task WritePlaylistAsync(string path, string title, bool replace)
    {
        if (!File.Exists(path))
        {
            // A file that doesn't exist yet is written by the parser with the title and no tracks,
            // so the XML steps below aren't needed.
            _parser.CreateDocumentWithTracks(title, new List<RekordboxTrack>(), path);
            return Task.CompletedTask;
        }

        var document = XDocument.Load(path);
        var root = PlaylistsRoot(document);
        if (replace)
        {
            // Replacing drops every top-level playlist with this title, so the check below then
            // adds one empty node in their place.
            PlaylistNodes(root, title).Remove();
        }

        if (!PlaylistNodes(root, title).Any())
        {
            // Type 1 marks a playlist; Entries starts at 0 and Save recounts it anyway.
            root.Add(new XElement("NODE", new XAttribute("Name", title), new XAttribute("Type", "1"),
                new XAttribute("KeyType", "0"), new XAttribute("Entries", "0")));
        }

        Save(document, root, path);
        return Task.CompletedTask;
    }

    protected override Task AddTracksAsync(string path, string title, IReadOnlyList<(IxmeRenTrack Track, string Path)> tracks)
    {
        // New tracks are numbered after the collection's highest TrackID.
        var nextId = _parser.GetCollection(path).TracksCollection
            .Select(x => long.TryParse(x.Id, out var id) ? id : 0).DefaultIfEmpty().Max() + 1;
        // Ids that aren't numbers count as 0, and an empty collection gives 0 through
        // DefaultIfEmpty, so the first id is 1. With ids 5, 12 and abc, nextId is 13, and three
        // tracks get 13, 14 and 15. An empty duration is stored as 0 seconds.
        var collectionTracks = tracks.Select((x, i) => new RekordboxTrack((nextId + i).ToString(), x.Track.Title, x.Path)
        {
            Artist = x.Track.Artist,
            Album = x.Track.Album,
            Duration = string.IsNullOrEmpty(x.Track.Duration) ? 0 : TimeConverter.GetSFromDuration(x.Track.Duration)
        }).ToList();
        // The parser reads and writes the same path; the ids it returns are the ones the playlist
        // entries must point at.
        var ids = _parser.AddTracksToCollection(path, collectionTracks, path).CollectionTracksIds;

        // The file is loaded only after the parser has saved it, so the collection additions are
        // kept when this document is saved over it.
        var document = XDocument.Load(path);
        var root = PlaylistsRoot(document);
        var playlist = PlaylistNodes(root, title).FirstOrDefault();
        if (playlist == null)
        {
            playlist = new XElement("NODE", new XAttribute("Name", title), new XAttribute("Type", "1"),
                new XAttribute("KeyType", "0"));
            root.Add(playlist);
        }

        // One TRACK element per id is appended after the playlist's existing entries.
        playlist.Add(ids.Select(x => new XElement("TRACK", new XAttribute("Key", x))));
        Save(document, root, path);
        return Task.CompletedTask;
    }

    protected override Task<IEnumerable<string>> ReadPlaylistsAsync(string path) =>
        Task.FromResult(_parser.GetCollection(path).Playlists.Select(x => x.Title));

    /// <summary>
    /// The playlists' root node (the first node under PLAYLISTS, where 107 reads and adds playlists).
    /// </summary>
    private static XElement PlaylistsRoot(XDocument document)
    {
        // Root! assumes the file has a root element; a library without PLAYLISTS gets an empty
        // one.
        var playlists = document.Root!.Element("PLAYLISTS");
        if (playlists == null)
        {
            playlists = new XElement("PLAYLISTS");
            document.Root.Add(playlists);
        }

        var root = playlists.Element("NODE");
        if (root == null)
        {
            root = new XElement("NODE", new XAttribute("Type", "0"), new XAttribute("Name", "ROOT"));
            playlists.Add(root);
        }

        return root;
    }

    /// <summary>
    /// Only direct children of the root with Type 1 match, so folders and playlists inside folders
    /// are left alone. ToList takes a snapshot, which lets callers remove the matches.
    /// </summary>
    private static IEnumerable<XElement> PlaylistNodes(XElement root, string title) =>
        root.Elements("NODE").Where(x => (string)x.Attribute("Type") == "1" && (string)x.Attribute("Name") == title)
            .ToList();

    /// <summary>
    /// Saves the file with its counts brought up to date: the collection's entries, the root's playlists and each
    /// playlist's tracks.
    /// </summary>
    private static void Save(XDocument document, XElement root, string path)
    {
        var collection = document.Root!.Element("COLLECTION");
        collection?.SetAttributeValue("Entries", collection.Elements("TRACK").Count());
        // Count counts every child node of the root, folders included.
        root.SetAttributeValue("Count", root.Elements("NODE").Count());
        foreach (var playlist in root.Elements("NODE").Where(x => (string)x.Attribute("Type") == "1"))
        {
            playlist.SetAttributeValue("Entries", playlist.Elements("TRACK").Count());
        }

        document.Save(path);
    }
}
