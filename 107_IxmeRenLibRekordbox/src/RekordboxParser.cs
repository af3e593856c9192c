/*
 * Reads and edits DJ_PLAYLISTS XML files. GetCollection parses tracks, their position marks and
 * first-level playlists into a RekordboxCollection. Marker edits go through EditHotCues, with an
 * optional step that first clears a track's marks. Track additions go through AddToDocument, which
 * uses GetCollection to avoid duplicating tracks already present, and document creation is handed
 * to the creators. Each edit loads the file, changes the DOM in memory and saves it to savePath,
 * or back to path for AddPlaylistsToCollection.
 */
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.Rekordbox.DocumentCreators;
using IxmeRen.Lib.Rekordbox.DocumentCreators.Base;
using IxmeRen.Lib.Rekordbox.Helpers;
using IxmeRen.Lib.Rekordbox.Models;
using IxmeRen.Lib.Rekordbox.Models.CollectionChangeResult;
using System.Xml;
using XmlNodeExtension = IxmeRen.Abstractions.Extensions.XmlNodeExtension;

namespace IxmeRen.Lib.Rekordbox;

public class RekordboxParser
{
    public RekordboxCollection GetCollection(string path)
    {
        var trackCollection = new List<RekordboxTrack>();
        var playlistsCollection = new List<RekordboxPlaylist>();

        var doc = new XmlDocument();
        doc.Load(path);

        if (doc.DocumentElement is null)
        {
            return RekordboxCollection.EmptyCollection;
        }

        // Element names are matched with Contains, so any top-level name containing COLLECTION or
        // PLAYLISTS is read, and every match is processed, not only the first.
        foreach (XmlNode ChildNode in doc.DocumentElement)
        {
            if (ChildNode.Name.Contains("COLLECTION"))
            {
                foreach (XmlNode TrackChildNode in ChildNode.ChildNodes)
                {
                    if (TrackChildNode.Name.Contains("TRACK"))
                    {
                        var track = new RekordboxTrack(
                            TrackChildNode.GetAttributeValueOrDefault("TrackID"),
                            TrackChildNode.GetAttributeValueOrDefault("Name"),
                            TrackChildNode.GetAttributeValueOrDefault("Location"));

                        if (TrackChildNode.Attributes is not null)
                        {
                            track.Artist = TrackChildNode.GetAttributeValueOrDefault("Artist");
                            track.Album = TrackChildNode.GetAttributeValueOrDefault("Album");
                            track.Bpm = TrackChildNode.GetAttributeValueOrDefault("AverageBpm");
                        }

                        LoadPositionMarks(TrackChildNode.ChildNodes, track);

                        trackCollection.Add(track);
                    }
                }
            }

            if (ChildNode.Name.Contains("PLAYLISTS"))
            {
                // Only nodes directly under the first child of PLAYLISTS, which CreateDocument
                // writes as ROOT, are read; deeper nodes are not visited.
                var playlists = ChildNode.ChildNodes[0]?.ChildNodes;

                if (playlists is not null)
                {
                    foreach (XmlNode PlaylistsChildNode in playlists)
                    {
                        if (PlaylistsChildNode.Name.Contains("NODE"))
                        {
                            var tracksIds = new List<string>();

                            foreach (XmlNode TrackChildNode in PlaylistsChildNode.ChildNodes)
                            {
                                tracksIds.Add(TrackChildNode.GetAttributeValueOrDefault("Key"));
                            }

                            var playlistName = PlaylistsChildNode.GetAttributeValueOrDefault("Name");

                            // The id is a per-process hash of file path and name, so two playlists
                            // with the same name in one file get the same id.
                            var playList = new RekordboxPlaylist(HashCode.Combine(path, playlistName).ToString(), playlistName, tracksIds);
                            playlistsCollection.Add(playList);
                        }
                    }
                }
            }
        }

        return new RekordboxCollection(playlistsCollection, trackCollection);
    }

    /// <summary>
    /// Existing marks stay; new marks without Num are numbered after the last existing one.
    /// </summary>
    public void AddTrackMarkers(string path, Dictionary<RekordboxTrack, List<RekordboxHotCue>> dataToTransfer, string savePath)
    {
        EditHotCues(path, dataToTransfer, savePath, _ => { });
    }

    /// <summary>
    /// Each matched track's POSITION_MARK children are removed first, so new marks without Num are
    /// numbered from 0.
    /// </summary>
    public void ReplaceTrackMarkers(string path, Dictionary<RekordboxTrack, List<RekordboxHotCue>> dataToTransfer, string savePath)
    {
        EditHotCues(path, dataToTransfer, savePath, DeletePositionMarks);
    }

    public void CreateDocumentWithTracks(string playlistTitle, List<RekordboxTrack> tracks, string savePath)
    {
        var documentCreator = new DocumentWithTracksCreator();
        documentCreator.CreateDocument(playlistTitle, tracks, savePath);
    }

    public void CreateDocumentWithTracksAndTrackMarkers(
        string playlistTitle,
        Dictionary<RekordboxTrack, List<RekordboxHotCue>> tracksWithMarkers,
        string savePath)
    {
        // Track order follows the dictionary's enumeration order.
        var trackList = tracksWithMarkers.Select(x => x.Key).ToList();

        var documentCreator = new DocumentWithTracksAndTrackMarkersCreator(tracksWithMarkers);
        documentCreator.CreateDocument(playlistTitle, trackList, savePath);
    }

    public void AddToDocumentTracksWithTrackMarkers(string libraryPath, Dictionary<RekordboxTrack, List<RekordboxHotCue>> tracksWithMarkers, string savePath)
    {
        var tracks = tracksWithMarkers.Select(x => x.Key).ToList();

        var documentCreator = new DocumentWithTracksAndTrackMarkersCreator(tracksWithMarkers);
        AddToDocument(libraryPath, tracks, savePath, documentCreator);
    }

    public CollectionChangeResult AddTracksToCollection(
        string libraryPath,
        List<RekordboxTrack> tracks,
        string savePath)
    {
        var documentCreator = new DocumentWithTracksCreator();
        return AddToDocument(libraryPath, tracks, savePath, documentCreator);
    }

    /// <summary>
    /// Appends the playlist under the first child of each PLAYLISTS element and saves back to path,
    /// not to a separate file.
    /// </summary>
    public void AddPlaylistsToCollection(string path, RekordboxPlaylist playlist)
    {
        var doc = new XmlDocument();

        doc.Load(path);

        if (doc.DocumentElement is null)
        {
            return;
        }

        foreach (XmlNode ChildNode in doc.DocumentElement)
        {
            if (ChildNode.Name.Contains("PLAYLISTS"))
            {
                var playlistElement = RekordboxHelper.CreatePlaylistElement(doc, playlist);
                ChildNode.FirstChild?.AppendChild(playlistElement);
            }
        }

        doc.Save(path);
    }

    /// <summary>
    /// Loads the file twice: once as the DOM being edited, and once through GetCollection for the
    /// existing tracks FillTracks matches against. Only the first COLLECTION is filled. If there is
    /// none, the file is still saved and the result keeps an empty list and path.
    /// </summary>
    private CollectionChangeResult AddToDocument(string libraryPath,
        List<RekordboxTrack> tracks,
        string savePath,
        DocumentCreatorBase documentCreator)
    {
        var changeResult = CollectionChangeResult.InitialChangeResult;

        var doc = new XmlDocument();
        doc.Load(libraryPath);

        if (doc.DocumentElement is null)
        {
            return changeResult;
        }

        var collections = GetCollection(libraryPath);

        foreach (XmlElement ChildNode in doc.DocumentElement)
        {
            if (ChildNode.Name.Contains("COLLECTION"))
            {
                var changedCollections = documentCreator.FillTracks(tracks, doc, ChildNode, collections.TracksCollection);
                // The recorded path is savePath, where the edited document is written.
                changeResult.Initialize(changedCollections.CollectionTracksIds, savePath);

                break;
            }
        }

        doc.Save(savePath);

        return changeResult;
    }

    /// <summary>
    /// For each entry, only the first TRACK whose TrackID equals the key's Id is edited, and
    /// entries with no match are skipped. action runs before the new marks are appended. Only the
    /// first COLLECTION is searched.
    /// </summary>
    private void EditHotCues(string path, Dictionary<RekordboxTrack, List<RekordboxHotCue>> dataToTransfer, string savePath, Action<XmlNode> action)
    {
        var doc = new XmlDocument();
        doc.Load(path);

        if (doc.DocumentElement is null)
        {
            return;
        }

        foreach (XmlNode ChildNode in doc.DocumentElement)
        {
            if (ChildNode.Name.Contains("COLLECTION"))
            {
                foreach (var data in dataToTransfer)
                {
                    foreach (XmlNode TrackNode in ChildNode.ChildNodes)
                    {
                        if (TrackNode.Name.Contains("TRACK"))
                        {
                            if (TrackNode.GetAttributeValueOrDefault("TrackID") != data.Key.Id)
                                continue;

                            action(TrackNode);
                            RekordboxHelper.AppendPositionMarks(TrackNode, data.Value, doc);

                            break;
                        }
                    }
                }

                break;
            }
        }

        doc.Save(savePath);
    }

    /// <summary>
    /// Matches POSITION_MARK exactly, unlike the Contains checks elsewhere, and adds to any cues
    /// the track already has.
    /// </summary>
    private void LoadPositionMarks(XmlNodeList trackChildNodes, RekordboxTrack track)
    {
        var positionMarks = new List<RekordboxHotCue>();

        foreach (XmlNode TrackSubChildNode in trackChildNodes)
        {
            if (TrackSubChildNode.Name == "POSITION_MARK")
            {
                var name = TrackSubChildNode.GetAttributeValueOrDefault("Name");
                var type = TrackSubChildNode.GetAttributeValueOrDefault("Type");
                var start = TrackSubChildNode.GetAttributeValueOrDefault("Start");
                var num = TrackSubChildNode.GetAttributeValueOrDefault("Num");
                var red = TrackSubChildNode.GetAttributeValueOrDefault("Red");
                var green = TrackSubChildNode.GetAttributeValueOrDefault("Green");
                var blue = TrackSubChildNode.GetAttributeValueOrDefault("Blue");

                var hotCue = new RekordboxHotCue(name, type, start, num, red, green, blue);

                positionMarks.Add(hotCue);
            }
        }

        track.HotCues.AddRange(positionMarks);
    }

    private void DeletePositionMarks(XmlNode track)
    {
        // Walks backwards because RemoveChild shifts the live ChildNodes list; a forward loop
        // would skip the node after each removed one.
        for (var i = track.ChildNodes.Count - 1; i >= 0; i--)
        {
            XmlNode childNode = track.ChildNodes[i];

            if (childNode is not null && childNode.Name == "POSITION_MARK")
            {
                track.RemoveChild(childNode);
            }
        }
    }
}
