/*
 * Reads AudioClip nodes found in clip slots. Track names, sample paths and warp markers all come
 * from these same clips, so the three node lists line up by position.
 */
using IxmeRen.Lib.Ableton.TrackParsers.Base;

namespace IxmeRen.Lib.Ableton.TrackParsers;

public class DefaultTrackParser : TrackParserBase
{
    private const string TracksDataXPath =
        "//LiveSet/Tracks/AudioTrack/DeviceChain/MainSequencer/ClipSlotList/ClipSlot/ClipSlot/Value/AudioClip";

    protected override string ParserTrackNameXPath => TracksDataXPath + "/Name";
    protected override string ParserTrackPathXPath => TracksDataXPath + PathXPath;
    protected override string ParserTrackWarpMarkersXPath => TracksDataXPath + "/WarpMarkers";
    /// <summary>
    /// The name nodes are the main list, so the recorded mapping applies directly to paths and
    /// markers from the same clips.
    /// </summary>
    protected override string MainTrackParserXPath => ParserTrackNameXPath;
}
