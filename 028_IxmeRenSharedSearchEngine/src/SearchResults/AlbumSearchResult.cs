/*
 * Album search result. One constructor starts with an empty result list, and the other requires a
 * non-null list.
 */
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using System.Collections.Generic;

namespace IxmeRen.Shared.SearchEngine.SearchResults;

public class AlbumSearchResult : SearchResultBase<IAlbum>
{
    public AlbumSearchResult(IAlbum originalSearchItem) 
        : base(originalSearchItem)
    {
    }

    public AlbumSearchResult(IAlbum originalSearchItem, IList<IAlbum> resultItems) 
        : base(originalSearchItem, resultItems)
    {
    }
}
