/*
 * Exception that pairs a message with the channel selection model, serialized to JSON and exposed
 * through a Sentry-tagged property.
 */
using IxmeRen.Shared.Json;
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;
using IxmeRen.Shared.Sentry.Attributes;


namespace IxmeRen.Lib.YoutubeMusic.Exceptions;

public class EmptyYtChannelsException : Exception
{
    [SentryEventAdditionalInfo]
    public string? Response { get; set; }

    public EmptyYtChannelsException(string message, SelectChannelModel model) : base(message)
    {
        // The model is serialized here, so later changes to the model object do not alter the
        // stored Response string.
        Response = JsonSerializer.Serialize(model);
    }
}
