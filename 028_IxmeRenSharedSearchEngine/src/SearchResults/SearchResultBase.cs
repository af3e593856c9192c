/*
 * Common base for search results that pair an original item with the items found for it.
 */
using IxmeRen.Shared.SearchEngine.Interfaces;
using IxmeRen.Shared.SharedAbstractions.Attributes;
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using System;
using System.Collections.Generic;

namespace IxmeRen.Shared.SearchEngine.SearchResults;

public abstract class SearchResultBase<T> : ISearchResult<T>
    where T : IMusicItem
{
    [TransferHistoryItem]
    public T OriginalSearchItem { get; set; }

    [TransferHistoryItem]
    public IList<T> ResultItems { get; set; }

    /// <summary>
    /// Starts with an empty, mutable list so results can be added later.
    /// </summary>
    public SearchResultBase(T originalSearchItem)
    {
        OriginalSearchItem = originalSearchItem;
        ResultItems = new List<T>();
    }

    /// <summary>
    /// A null resultItems throws ArgumentNullException. The given list is stored as is, so later
    /// changes by the caller show up here.
    /// </summary>
    public SearchResultBase(T originalSearchItem, IList<T> resultItems)
    {
        OriginalSearchItem = originalSearchItem;
        ResultItems = resultItems ?? throw new ArgumentNullException("resultItems cannot be null.");
    }
}
