/*
 * Indexes the included items of one runtime type by id; DistinctBy keeps the first item per id, so
 * repeated ids do not make ToDictionary throw.
 */
using IxmeRen.Lib.Tidl.Models.Base;

namespace IxmeRen.Lib.Tidl.Helper;

internal static class MediaItemsExtractor
{
    public static Dictionary<string, T> ExtractMediaItems<T>(IEnumerable<ItemBase> items)
        where T : ItemBase =>
        items
            .Where(x => x is T)
            .Cast<T>()
            .DistinctBy(x => x.Id)
            .ToDictionary(
                x => x.Id,
                x => x
            );
}
