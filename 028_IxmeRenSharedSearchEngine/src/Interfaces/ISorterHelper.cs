/*
 * Adjusts a TrackDeleteOptions instance according to the given sort extension flags, with a
 * cancellation token.
 */
using IxmeRen.Shared.SearchEngine.Enums;
using System.Threading;
using System.Threading.Tasks;

namespace IxmeRen.Shared.SearchEngine.Interfaces;

public interface ISorterHelper
{
    Task DecorateTrackDeleteOptions(TrackDeleteOptions options, SortTracksExtension tracksExtension, CancellationToken token);
}
