/*
 * Searches for items of type T, either from an existing item or from a free-text criteria string.
 * Both overloads take a cancellation token.
 */
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace IxmeRen.Shared.SearchEngine.Interfaces;

public interface IMusicItemSearcher<T>
    where T : IMusicItem
{
    Task<IEnumerable<T>> SearchMusicItemAsync(T item, CancellationToken token);

    Task<IEnumerable<T>> SearchMusicItemAsync(string searchCriteria, CancellationToken token);
}
