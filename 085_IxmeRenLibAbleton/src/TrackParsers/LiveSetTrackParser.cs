/*
 * Reads arrangement clips when IsReadAbletonClips is set, and otherwise takes each audio track's
 * EffectiveName. In clip mode, every AudioClip's Name, Loop, WarpMarkers and sample path are
 * matched to clips by position through GetTrackIndex. In that mode, loop times are filled first,
 * then warp markers, then paths. In track-name mode, FillTracksAdditionalData returns at once, so
 * tracks carry only titles.
 */
using System.Globalization;
using System.Xml;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.Ableton.Models;
using IxmeRen.Lib.Ableton.TrackParsers.Base;

namespace IxmeRen.Lib.Ableton.TrackParsers;

public class LiveSetTrackParser : TrackParserBase
{
    private const string LiveSetTracksDataXPath =
        "//LiveSet/Tracks/AudioTrack/DeviceChain/MainSequencer/Sample/ArrangerAutomation/Events/AudioClip";

    /// <summary>
    /// The Loop node's first child is read as the start time and its second child as the end time,
    /// by position rather than by name.
    /// </summary>
    private const int LoopStartNodeIndex = 0;
    private const int LoopEndNodeIndex = 1;
    /// <summary>
    /// Reading this property needs non-null settings.
    /// </summary>
    private bool IsReadAbletonClips => AdditionalSettings.IsReadAbletonClips;

    protected override string ParserTrackNameXPath => IsReadAbletonClips
        ? LiveSetTracksDataXPath + "/Name"
        : "//LiveSet/Tracks/AudioTrack/Name/EffectiveName";

    protected override string ParserTrackPathXPath => LiveSetTracksDataXPath + PathXPath;
    protected override string ParserTrackWarpMarkersXPath => LiveSetTracksDataXPath + "/WarpMarkers";
    protected override string MainTrackParserXPath => ParserTrackNameXPath;

    private static string ParserTrackLoopTimeXpath => LiveSetTracksDataXPath + "/Loop";

    protected override void FillTracksAdditionalData(List<AbletonTrack> tracks)
    {
        // In track-name mode, no clip data is filled.
        if (!IsReadAbletonClips)
            return;

        FillClipsWithLoopTime(tracks);
        FillTracksWithWarpMarkers(tracks);
        FillTracksWithPaths(tracks);
    }

    protected override void FillTracksWithPaths(List<AbletonTrack> tracks)
    {
        var paths = Document.SelectNodes(ParserTrackPathXPath);
        if (paths is null || paths.Count == 0)
            return;

        if (IsReadAbletonClips)
        {
            FillTracksWithPaths(paths, tracks);
            return;
        }

        var samplesPaths = new List<string>();

        // Each path element's Value attribute is collected in document order.
        foreach (XmlElement path in paths)
            samplesPaths.Add(path.GetValueAttributeValue());

        foreach (var track in tracks)
        {
            // Each track gets the first sample path that contains its title. For example, the
            // title "Intro" matches ".../Intro.wav". The result is null if no path matches.
            track.FilePath = samplesPaths.FirstOrDefault(p => p.Contains(track.Title));
        }
    }


    private void FillClipsWithLoopTime(List<AbletonTrack> clips)
    {
        var loopNodes = Document.SelectNodes(ParserTrackLoopTimeXpath);

        if (loopNodes is null || loopNodes.Count == 0)
            return;

        // The i-th loop node goes to the clip built from the i-th clip node; loop nodes of skipped
        // clips and extra nodes are ignored.
        for (var i = 0; i < loopNodes.Count; i++)
        {
            var clipIndex = GetTrackIndex(i, clips.Count);
            if (clipIndex < 0)
                continue;

            var startTimeNode = loopNodes[i]!.ChildNodes[LoopStartNodeIndex];
            var endTimeNode = loopNodes[i]!.ChildNodes[LoopEndNodeIndex];

            // Values are parsed with the invariant culture, so "12.5" reads the same under any
            // locale. Text that is not a number throws and ends parsing.
            clips[clipIndex].StartTime = double.Parse(startTimeNode.GetValueAttributeValue(),
                CultureInfo.InvariantCulture);
            clips[clipIndex].EndTime = double.Parse(endTimeNode.GetValueAttributeValue(), CultureInfo.InvariantCulture);
        }
    }
}
