/*
 * Picks a parser by asking each candidate in array order and returning the first one that accepts
 * the document. If none accepts it, it throws NoAbletonParserSupportedException.
 */
using System.Xml;
using IxmeRen.Lib.Ableton.Exceptions;
using IxmeRen.Lib.Ableton.Models;
using IxmeRen.Lib.Ableton.TrackParsers;
using IxmeRen.Lib.Ableton.TrackParsers.Base;

namespace IxmeRen.Lib.Ableton.Factories;

public class TrackParserFactory
{
    public TrackParserBase GetSupportedParser(XmlDocument document, AbletonSettings? additionalSettings)
    {
        return _trackParsers.FirstOrDefault(x => x.IsParserSupported(document, additionalSettings))
               ?? throw new NoAbletonParserSupportedException(document);
    }

    /// <summary>
    /// Order matters here. IsParserSupported stores the document in each parser it tries, and the
    /// parser that is returned keeps that document for ParseTracks.
    /// </summary>
    private readonly TrackParserBase[] _trackParsers =
    {
        new Mp3TrackParser(),
        new DefaultTrackParser(),
        new LiveSetTrackParser()
    };
}
