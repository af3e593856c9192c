/*
 * Provides the shared parsing flow, and subclasses supply only XPaths or override single steps.
 * IsParserSupported must run first, because it stores the document and settings that ParseTracks
 * reads. ParseTracks selects the main node list, builds one track per usable node and records
 * which track each node produced. It then fills warp markers and paths. Those lists are matched to
 * tracks by node position through GetTrackIndex, so the i-th path or marker node belongs to the
 * i-th main node.
 */
using System.Text.RegularExpressions;
using System.Xml;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.Ableton.Models;

namespace IxmeRen.Lib.Ableton.TrackParsers.Base;

public abstract class TrackParserBase
{
    public const string MainSequencerXPath = "//LiveSet/Tracks/AudioTrack/DeviceChain/MainSequencer";
    protected const string TracksXPath = "//LiveSet/Tracks/AudioTrack";
    /// <summary>
    /// It starts with "/" so that it can be appended to a clip XPath.
    /// </summary>
    protected const string PathXPath = @"/SampleRef/FileRef/Path";
    protected XmlDocument Document { get; private set; } = null!;
    /// <summary>
    /// For each main node, this holds the index of the track built from it, or -1 if the node was
    /// skipped. When it is null, node indexes map to track indexes unchanged.
    /// </summary>
    private List<int>? _trackIndexByNode;
    protected AbletonSettings AdditionalSettings { get; private set; } = null!;

    protected abstract string ParserTrackNameXPath { get; }
    protected abstract string ParserTrackPathXPath { get; }
    protected abstract string ParserTrackWarpMarkersXPath { get; }
    protected abstract string MainTrackParserXPath { get; }

    public virtual bool IsParserSupported(XmlDocument doc, AbletonSettings? additionalSettings)
    {
        // The document is stored even when the check fails, which lets a later ParseTracks use it.
        InitializeProperties(doc, additionalSettings);

        var nodeList = Document.SelectNodes(ParserTrackNameXPath);

        return nodeList is not null && nodeList.Count != 0;
    }

    public List<AbletonTrack> ParseTracks()
    {
        var nodes = Document.SelectNodes(MainTrackParserXPath);

        // The mapping is cleared so that one from an earlier run is never reused. An override that
        // does not set it gets the identity mapping.
        _trackIndexByNode = null;
        var tracks = GetTracksFromNodeList(nodes);
        FillTracksAdditionalData(tracks);

        return tracks;
    }

    protected virtual List<AbletonTrack> GetTracksFromNodeList(XmlNodeList trackNodes)
    {
        var tracks = new List<AbletonTrack>();
        var trackIndexByNode = new List<int>();

        foreach (XmlElement node in trackNodes)
        {
            var trackId = node.GetValueAttributeValue();

            // A name such as "3-Audio" is skipped and recorded as -1. A name such as "01 - Intro"
            // becomes the title "Intro".
            if (trackId is not null && !IsEmptyAudio(trackId))
            {
                // The index is recorded before Add, so it equals the new track's position.
                trackIndexByNode.Add(tracks.Count);
                tracks.Add(new AbletonTrack
                {
                    Title = TrackNumberRegex.Replace(trackId, string.Empty)
                });
            }
            else
                trackIndexByNode.Add(-1);
        }

        _trackIndexByNode = trackIndexByNode;
        return tracks;
    }

    protected virtual void FillTracksAdditionalData(List<AbletonTrack> tracks)
    {
        FillTracksWithWarpMarkers(tracks);
        FillTracksWithPaths(tracks);
    }

    protected virtual void FillTracksWithPaths(List<AbletonTrack> tracks)
    {
        var paths = Document.SelectNodes(ParserTrackPathXPath);

        if (paths is null || paths.Count == 0)
            return;

        FillTracksWithPaths(paths, tracks);
    }

    protected void FillTracksWithWarpMarkers(List<AbletonTrack> tracks)
    {
        var warpMarkers = Document.SelectNodes(ParserTrackWarpMarkersXPath);

        if (warpMarkers is null)
            return;

        // The i-th WarpMarkers node goes to the track built from the i-th track node; nodes of
        // skipped tracks and extra nodes are ignored.
        for (var i = 0; i < warpMarkers.Count; i++)
        {
            var trackIndex = GetTrackIndex(i, tracks.Count);
            // A negative index means the node's track was skipped or does not exist.
            if (warpMarkers[i] is null || trackIndex < 0)
                continue;

            // Each child element of a WarpMarkers node becomes one marker on the matched track.
            foreach (XmlElement warpMarker in warpMarkers[i]!)
            {
                tracks[trackIndex].WarpMarkers.Add(new AbletonWarpMarker(warpMarker.GetAttributeValueOrDefault("SecTime"),
                    warpMarker.GetAttributeValueOrDefault("BeatTime")));
            }
        }
    }

    protected void FillTracksWithPaths(XmlNodeList paths, List<AbletonTrack> tracks)
    {
        // Paths are assigned by track node position; paths of skipped tracks and extra paths are ignored.
        for (var i = 0; i < paths.Count; i++)
        {
            var trackIndex = GetTrackIndex(i, tracks.Count);
            if (trackIndex >= 0 && paths[i]?.Attributes is not null)
                tracks[trackIndex].FilePath = paths[i].GetValueAttributeValue();
        }
    }

    protected int GetTrackIndex(int nodeIndex, int trackCount)
    {
        // For example, with mapping [0, -1, 1], node 2 gives track 1, node 1 gives -1, and node 3
        // is past the end and gives -1. With no mapping, node 2 gives 2.
        var trackIndex = _trackIndexByNode is null
            ? nodeIndex
            : nodeIndex < _trackIndexByNode.Count ? _trackIndexByNode[nodeIndex] : -1;
        // Any index at or beyond the track count becomes -1, which stops out-of-range access.
        return trackIndex < trackCount ? trackIndex : -1;
    }

    protected void InitializeProperties(XmlDocument doc, AbletonSettings? additionalSettings)
    {
        Document = doc;
        // Settings may be null here. LiveSetTrackParser reads IsReadAbletonClips from them, so
        // that parser needs settings.
        AdditionalSettings = additionalSettings!;
    }

    private static bool IsEmptyAudio(string input)
    {
        return EmptyAudioRegex.IsMatch(input);
    }

    /// <summary>
    /// This strips a leading number and dash with optional spaces, so "12 - Song" becomes "Song".
    /// </summary>
    private static readonly Regex TrackNumberRegex = new(@"^\d+\s*-\s*");
    /// <summary>
    /// This matches whole names such as "7-Audio", which are treated as empty tracks.
    /// </summary>
    private static readonly Regex EmptyAudioRegex = new(@"^\d+-Audio$");
}
