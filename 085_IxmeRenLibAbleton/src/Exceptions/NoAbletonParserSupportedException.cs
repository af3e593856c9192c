/*
 * This exception is thrown when no track parser accepts a document. It stores the first
 * MainSequencer node's XML so that the event attribute can report it as extra information.
 */
using System.Xml;
using IxmeRen.Lib.Ableton.TrackParsers.Base;
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.Ableton.Exceptions;

public class NoAbletonParserSupportedException : Exception
{
    public NoAbletonParserSupportedException(XmlDocument document) : base(NoParserSupportedExceptionMessage)
    {
        var mainSequencerData = document.SelectNodes(TrackParserBase.MainSequencerXPath);
        // This is null when the document has no MainSequencer node. Only the first match is kept.
        MainSequencerData = mainSequencerData?[0]?.OuterXml;
    }

    [SentryEventAdditionalInfo]
    public string? MainSequencerData { get; set; }

    private const string NoParserSupportedExceptionMessage =
        "There are no supported Ableton parser for this tracks format.";
}
