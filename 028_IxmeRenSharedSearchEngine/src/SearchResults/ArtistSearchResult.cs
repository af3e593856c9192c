/*
 * Artist search result. One constructor starts with an empty result list, and the other requires a
 * non-null list.
 */
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using System.Collections.Generic;

namespace IxmeRen.Shared.SearchEngine.SearchResults;

public class ArtistSearchResult : SearchResultBase<IArtist>
{
    public ArtistSearchResult(IArtist originalSearchItem) 
        : base(originalSearchItem)
    {
    }

    public ArtistSearchResult(IArtist originalSearchItem, IList<IArtist> resultItems) 
        : base(originalSearchItem, resultItems)
    {
    }
}
