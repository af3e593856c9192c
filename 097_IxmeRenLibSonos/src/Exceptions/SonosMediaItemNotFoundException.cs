/*
 * Signals that a browsed object id gave nothing. ArtistEndpoint raises it, wrapping the
 * no-elements exception and putting the id in the message and in ObjectId.
 */
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.Sonos.Exceptions;

public class SonosMediaItemNotFoundException : Exception
{
    [SentryEventAdditionalInfo]
    public string ObjectId { get; set; }

    public SonosMediaItemNotFoundException(string objectId, Exception innerException)
        : base($"ObjectId {objectId} not found", innerException)
    {
        ObjectId = objectId;
    }
}
