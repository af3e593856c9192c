/*
 * Separates playlist pages from album pages; member names use upper snake case.
 */
namespace IxmeRen.Lib.YoutubeMusic.Enum;

public enum PageType
{
    MUSIC_PAGE_TYPE_PLAYLIST,
    MUSIC_PAGE_TYPE_ALBUM
}
