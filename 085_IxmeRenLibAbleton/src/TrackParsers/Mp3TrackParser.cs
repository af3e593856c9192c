/*
 * Accepts a document only if at least one clip sample path found through DefaultTrackParser's path
 * XPath exists on disk. Tracks are built by reading each path's audio file with ATL, and titles,
 * artist and album come from the file's tags. It fills only warp markers. It leaves the node
 * mapping unset, so markers are matched to tracks by raw position.
 */
using System.IO;
using System.Xml;
using ATL;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.Ableton.Models;
using static IxmeRen.Shared.Sentry.IxmeRenLogger;

namespace IxmeRen.Lib.Ableton.TrackParsers;

public class Mp3TrackParser : DefaultTrackParser
{
    /// <summary>
    /// The path nodes are the main list, because tracks come from files rather than clip names.
    /// </summary>
    protected override string MainTrackParserXPath => ParserTrackPathXPath;

    public override bool IsParserSupported(XmlDocument doc, AbletonSettings? additionalSettings)
    {
        InitializeProperties(doc, additionalSettings);

        var paths = Document.SelectNodes(ParserTrackPathXPath);

        if (paths is null || paths.Count == 0)
            return false;

        var samplesPaths = new List<string>();

        foreach (XmlNode path in paths)
            samplesPaths.Add(path.GetValueAttributeValue());

        // The parser is accepted when any listed file exists, even if the others are missing.
        return samplesPaths.Any(File.Exists);
    }

    protected override List<AbletonTrack> GetTracksFromNodeList(XmlNodeList trackNodes)
    {
        var mp3Tracks = new List<Track>();

        foreach (XmlElement node in trackNodes)
        {
            var path = node.GetValueAttributeValue();

            try
            {
                mp3Tracks.Add(new Track(path));
            }
            catch (Exception ex)
            {
                // A file that cannot be read is logged with its path and skipped.
                SerilogLogger.Error(ex, path);
            }
        }

        // Files without a title tag are dropped.
        var abletonTracks = mp3Tracks.Where(x => !string.IsNullOrEmpty(x.Title)).Select(x => new AbletonTrack(x));

        return abletonTracks.ToList();
    }

    protected override void FillTracksAdditionalData(List<AbletonTrack> tracks)
    {
        FillTracksWithWarpMarkers(tracks);
    }
}
