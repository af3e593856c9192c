/*
 * Album categories used as a filter: albums, compilations, and EPs with singles.
 */
namespace Tidl.Enums;

public enum AlbumFilter
{
    ALBUMS,
    COMPILATIONS,
    EPSANDSINGLES,
}
