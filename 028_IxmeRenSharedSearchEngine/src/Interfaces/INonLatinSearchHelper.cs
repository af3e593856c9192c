/*
 * Runs a track search with the given algorithm, taking and returning a result that pairs an
 * original track with its candidates.
 */
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using System.Threading;
using System.Threading.Tasks;

namespace IxmeRen.Shared.SearchEngine.Interfaces;

public interface INonLatinSearchHelper
{
    Task<ISearchResult<ITrack>> SearchTrackAsync(ISearchResult<ITrack> track, TrackSearchAlgorithm algorithm, CancellationToken token);
}
