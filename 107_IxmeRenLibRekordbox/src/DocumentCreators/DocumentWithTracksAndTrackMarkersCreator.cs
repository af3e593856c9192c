/*
 * Track creator that adds each track's hot cues, taken from the dictionary given at construction,
 * as POSITION_MARK children of its TRACK element.
 */
using IxmeRen.Lib.Rekordbox.DocumentCreators.Base;
using IxmeRen.Lib.Rekordbox.Helpers;
using IxmeRen.Lib.Rekordbox.Models;
using System.Xml;

namespace IxmeRen.Lib.Rekordbox.DocumentCreators;

public class DocumentWithTracksAndTrackMarkersCreator : DocumentCreatorBase
{
    private readonly Dictionary<RekordboxTrack, List<RekordboxHotCue>> _tracksWithMarkers;

    public DocumentWithTracksAndTrackMarkersCreator(
        Dictionary<RekordboxTrack, List<RekordboxHotCue>> tracksWithMarkers)
    {
        _tracksWithMarkers = tracksWithMarkers;
    }

    protected override void FillAdditionalTrackInfo(RekordboxTrack track, XmlElement trackElement, XmlDocument document)
    {
        // Lookup is by reference, since RekordboxTrack has no equality override; a track missing
        // from the dictionary throws KeyNotFoundException.
        RekordboxHelper.AppendPositionMarks(trackElement, _tracksWithMarkers[track], document);
    }
}
