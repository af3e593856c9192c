/*
 * Gives Plex media items a client id and a rating key.
 */
using IxmeRen.Caching.Discriminators;

namespace IxmeRen.Caching.Entities.Interfaces;

public interface IPlexMediaItem
{
    string ClientId { get; set; }

    string RatingKey { get; set; }
}
