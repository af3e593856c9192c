/*
 * Holds the file name of the library cache database.
 */
namespace IxmeRen.Caching.Const;

public static class Paths
{
    public const string CacheDbPath = "LibraryCache.db";
}
