/*
 * Lists the result kinds an anonymous search or listing can target.
 */
namespace IxmeRen.Lib.YoutubeMusic.Enum;

public enum AnonymousSearchFilterType
{
    Playlist,
    Artist,
    Album,
    Video,
    Track,
    SearchedTrack,
    YArtist,
    FeaturedPlaylist,
    CommunityPlaylist
}
