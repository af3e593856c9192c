using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Shared.SearchEngine.Interfaces;
using IxmeRen.Shared.SearchEngine.SearchResults;
using IxmeRen.Shared.SearchEngine.StringProcessing;
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using IxmeRen.Shared.SharedAbstractions.Models;

namespace IxmeRen.Shared.SearchEngine.Helpers;

/// <summary>
/// The last try for a track whose title is written in a non-Latin script and that nothing found yet: the service is
/// searched for its title alone, as it is written (services often keep such a track under another spelling of its
/// artist), and what it finds is sorted against the whole track.
/// </summary>
public class NonLatinSearchHelper : INonLatinSearchHelper
{
    private readonly ITrackSearcher _searcher;

    public NonLatinSearchHelper(ITrackSearcher searcher)
    {
        _searcher = searcher;
    }

    public async Task<ISearchResult<ITrack>> SearchTrackAsync(ISearchResult<ITrack> track, TrackSearchAlgorithm algorithm,
        CancellationToken token)
    {
        var original = track.OriginalSearchItem;
        if (track.ResultItems.Count > 0 || string.IsNullOrEmpty(original.Title) || Transliteration.IsAscii(original.Title))
        {
            return track;
        }

        var found = await _searcher.SearchMusicItemAsync(new Track { Title = original.Title }, token).ConfigureAwait(false);
        return await algorithm.Sorter.DeleteNotValidTracksAsync(new TrackSearchResult(original, found.ToList()), token)
            .ConfigureAwait(false);
    }
}
