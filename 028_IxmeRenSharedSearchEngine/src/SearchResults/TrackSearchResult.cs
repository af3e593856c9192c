/*
 * Track search result. One constructor starts with an empty result list, and the other requires a
 * non-null list.
 */
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using System.Collections.Generic;

namespace IxmeRen.Shared.SearchEngine.SearchResults;

public class TrackSearchResult : SearchResultBase<ITrack>
{
    public TrackSearchResult(ITrack originalSearchItem) 
        : base(originalSearchItem)
    {
    }

    public TrackSearchResult(ITrack originalSearchItem, IList<ITrack> resultItems) 
        : base(originalSearchItem, resultItems)
    {
    }
}
