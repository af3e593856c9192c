/*
 * Plural lower-case type names that tell resources apart by their type string.
 */
namespace IxmeRen.Lib.Tidl.Const;

internal static class ItemTypes
{
    public const string Playlist = "playlists";
    public const string Track = "tracks";
    public const string Album = "albums";
    public const string Artist = "artists";
    public const string Artwork = "artworks";
    public const string Video = "videos";
}
