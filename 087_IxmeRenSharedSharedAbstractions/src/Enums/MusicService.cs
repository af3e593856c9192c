/*
 * Identifies a music streaming service by fixed numeric values, with Unknown as the zero default.
 */
namespace IxmeRen.Shared.SharedAbstractions.Enums
{
    public enum MusicService
    {
        Unknown = 0,
        Spotify = 1,
        Deezer = 2,
        AmazonMusic = 3,
        SoundCloud = 4,
        Tidal = 5,
        AppleMusic = 6,
        YouTube = 7,
        YouTubeMusic = 8
    }
}
