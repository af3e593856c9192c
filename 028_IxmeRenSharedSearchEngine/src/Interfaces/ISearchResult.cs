/*
 * Holds an original item and the list of items found for it. Both properties carry the
 * TransferHistoryItem attribute.
 */
using IxmeRen.Shared.SharedAbstractions.Attributes;
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using System.Collections.Generic;

namespace IxmeRen.Shared.SearchEngine.Interfaces;

public interface ISearchResult<T>
    where T : IMusicItem
{
    [TransferHistoryItem]
    T OriginalSearchItem { get; set; }

    [TransferHistoryItem]
    IList<T> ResultItems { get; set; }
}
