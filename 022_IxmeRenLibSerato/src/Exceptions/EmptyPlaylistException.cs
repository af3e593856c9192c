/*
 * Signals a playlist page whose tracklist has no track-name nodes, keeping that node's inner HTML.
 */
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.Serato.Exceptions;

public class EmptyPlaylistException : Exception
{
    public EmptyPlaylistException(string message, string nodeInnerHtml) : base(message)
    {
        NodeInnerHtml = nodeInnerHtml;
    }

    [SentryEventAdditionalInfo]
    public string NodeInnerHtml { get; set; }
}
