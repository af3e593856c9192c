/*
 * Separates music-video, plain-video and music-track kinds of YouTube media.
 */
namespace IxmeRen.Lib.YoutubeMusic.Enum;

public enum TrackType
{
    YoutubeMusicVideo,
    YoutubeVideo,
    YoutubeMusicTrack
}
