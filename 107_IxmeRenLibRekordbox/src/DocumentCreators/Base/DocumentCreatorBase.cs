/*
 * Builds a DJ_PLAYLISTS XML document from a list of tracks, or adds TRACK elements to an existing
 * COLLECTION element. CreateDocument writes a PRODUCT header, a COLLECTION filled by FillTracks,
 * and a PLAYLISTS tree with one ROOT folder holding one playlist, then saves to savePath.
 * FillTracks skips tracks whose file does not exist. For each remaining track it either reuses a
 * matching entry from tracksCollection or builds a new TRACK through CreateTrackElement and the
 * subclass hook FillAdditionalTrackInfo. Collection and playlist entries share one key rule: the
 * track Id, or its Path when Id is empty.
 */
using System.IO;
using IxmeRen.Lib.Rekordbox.Helpers;
using IxmeRen.Lib.Rekordbox.Models;
using IxmeRen.Lib.Rekordbox.Models.CollectionChangeResult;
using System.Globalization;
using System.Xml;

namespace IxmeRen.Lib.Rekordbox.DocumentCreators.Base;

public abstract class DocumentCreatorBase
{
    public void CreateDocument(string playlistTitle, List<RekordboxTrack> tracks, string savePath)
    {
        var doc = new XmlDocument();

        XmlElement envelopeElement = doc.CreateElement("DJ_PLAYLISTS");
        envelopeElement.SetAttribute("Version", "1.0.0");
        doc.AppendChild(envelopeElement);

        XmlElement productElement = doc.CreateElement("PRODUCT");
        productElement.SetAttribute("Name", "IxmeRen");
        productElement.SetAttribute("Version", "6.7.7");
        productElement.SetAttribute("Company", "AlphaTheta");
        envelopeElement.AppendChild(productElement);

        XmlElement collectionElement = doc.CreateElement("COLLECTION");
        // Entries counts only tracks whose path exists, the same set FillTracks writes; a track
        // listed twice is counted twice.
        collectionElement.SetAttribute("Entries", tracks.Count(x => System.IO.Path.Exists(x.Path)).ToString());
        envelopeElement.AppendChild(collectionElement);

        // With an empty tracksCollection nothing is matched, so every track with an existing file
        // gets its own TRACK element; the returned result is not used here.
        FillTracks(tracks, doc, collectionElement, new List<RekordboxTrack>());

        XmlElement playlistsElement = doc.CreateElement("PLAYLISTS");
        envelopeElement.AppendChild(playlistsElement);

        XmlElement playlistsNodeElement = doc.CreateElement("NODE");
        playlistsNodeElement.SetAttribute("Type", "0");
        playlistsNodeElement.SetAttribute("Name", "ROOT");
        playlistsNodeElement.SetAttribute("Count", "1");
        playlistsElement.AppendChild(playlistsNodeElement);

        // HashCode.Combine is seeded per process, so this playlist id differs between runs for the
        // same title and path. Keys use the same Id-or-Path fallback as TrackID, so each playlist
        // entry points at a collection entry.
        XmlElement playlistElement = RekordboxHelper.CreatePlaylistElement(doc, new RekordboxPlaylist(
            HashCode.Combine(playlistTitle, savePath).ToString(),
            playlistTitle,
            tracks.Where(x => System.IO.Path.Exists(x.Path))
                .Select(x => string.IsNullOrEmpty(x.Id) ? x.Path : x.Id).ToList()));
        playlistsNodeElement.AppendChild(playlistElement);

        doc.Save(savePath);
    }

    public CollectionChangeResult FillTracks(
        List<RekordboxTrack> tracks, XmlDocument document, XmlElement collectionElement, List<RekordboxTrack> tracksCollection)
    {
        var changedCollections = new List<string>();

        foreach (var track in tracks)
        {
            if (System.IO.Path.Exists(track.Path))
            {
                var trackPath = RekordboxHelper.ConfigureTrackPath(track.Path);
                var contains = tracksCollection.FirstOrDefault(x => x.Path == trackPath);

                if (contains is not null)
                {
                    changedCollections.Add(contains.Id);
                    continue;
                }

                XmlElement trackElement = CreateTrackElement(document, track);

                FillAdditionalTrackInfo(track, trackElement, document);

                collectionElement.AppendChild(trackElement);

                changedCollections.Add(string.IsNullOrEmpty(track.Id) ? track.Path : track.Id);
            }
        }

        return new CollectionChangeResult(changedCollections, string.Empty);
    }

    protected abstract void FillAdditionalTrackInfo(
        RekordboxTrack track, XmlElement trackElement, XmlDocument document);

    /// <summary>
    /// Called only after the file was found to exist, because FileInfo.Length reads it; Size is in
    /// bytes and DateAdded is today's local date.
    /// </summary>
    private XmlElement CreateTrackElement(XmlDocument doc, RekordboxTrack track)
    {
        var trackElement = doc.CreateElement("TRACK");
        var fileInfo = new FileInfo(track.Path);
        var size = fileInfo.Length;

        var trackId = string.IsNullOrEmpty(track.Id) ? track.Path : track.Id;

        trackElement.SetAttribute("TrackID", trackId);
        trackElement.SetAttribute("Name", track.Title);
        trackElement.SetAttribute("Artist", track.Artist);
        trackElement.SetAttribute("Composer", track.Artist);
        trackElement.SetAttribute("Kind", "MP3 FILE");
        trackElement.SetAttribute("Size", size.ToString());
        trackElement.SetAttribute("TotalTime", track.Duration.ToString(CultureInfo.InvariantCulture));
        trackElement.SetAttribute("AverageBpm", track.Bpm);
        trackElement.SetAttribute("DateAdded", DateTime.Now.ToString("yyyy-MM-dd"));
        trackElement.SetAttribute("BitRate", track.BitRate);
        trackElement.SetAttribute("SampleRate", track.SampleRate);
        trackElement.SetAttribute("Location", RekordboxHelper.ConfigureTrackPath(track.Path));

        return trackElement;
    }
}
