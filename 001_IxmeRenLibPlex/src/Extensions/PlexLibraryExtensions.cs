/*
 * Keeps only the section directories whose Type is exactly "artist" (case-sensitive), lazily
 * through Where.
 */
using IxmeRen.Lib.Plex.Models.SectionModels;

namespace IxmeRen.Lib.Plex.Extensions;

public static class PlexLibraryExtensions
{
    public static IEnumerable<SectionsDirectory> GetMusicLibraries(this IEnumerable<SectionsDirectory> directories)
        => directories.Where(x => x.Type == "artist");
}
