/*
 * Sets the visibility of a newly created playlist: public, private or unlisted.
 */
namespace IxmeRen.Lib.YoutubeMusic.Enum;

public enum PlaylistCreationType
{
    Public,
    Private,
    Unlisted
}
