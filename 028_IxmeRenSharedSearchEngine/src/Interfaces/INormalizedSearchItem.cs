/*
 * Internal pairing of an original item with a single search-result item.
 */
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;

namespace IxmeRen.Shared.SearchEngine.Interfaces;

internal interface INormalizedSearchItem<T>
    where T : IMusicItem
{
    T OriginalItem { get; }

    T SearchResultItem { get; }
}
