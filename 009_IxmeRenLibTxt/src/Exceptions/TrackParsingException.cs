/*
 * The failure for a track line that could not be parsed, carrying the format string the parser
 * used.
 */
using System;
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.Txt.Exceptions;

public class TrackParsingException : TxtParsingException
{
    [SentryEventAdditionalInfo] public string TxtFormat { get; set; }

    public TrackParsingException(string message, string txtFormat, Exception inner) : base(message, inner)
    {
        TxtFormat = txtFormat;
    }
}
