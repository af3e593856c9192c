/*
 * String constants naming the base and Plex media item kinds.
 */
namespace IxmeRen.Caching.Discriminators;

public static class MediaItemDiscriminator
{
    public const string Base = "base";
    public const string Plex = "plex";
}
