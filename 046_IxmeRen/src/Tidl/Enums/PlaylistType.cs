/*
 * Playlist kinds: editorial, private and user, with EDITORIAL as the default zero value.
 */
namespace Tidl.Enums;

public enum PlaylistType
{
    EDITORIAL,
    PRIVATE,
    USER,
}
