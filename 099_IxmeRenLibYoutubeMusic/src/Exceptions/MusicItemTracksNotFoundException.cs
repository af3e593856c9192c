/*
 * Adds the identifier of the item whose tracks were not found to the base exception and tags it
 * for Sentry.
 */
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.YoutubeMusic.Exceptions;

public class MusicItemTracksNotFoundException : MusicItemNotFoundException
{
    [SentryEventAdditionalInfo]
    public string ItemId { get; set; }
    public MusicItemTracksNotFoundException(string message, string itemId) : base(message)
    {
        ItemId = itemId;
    }
}
