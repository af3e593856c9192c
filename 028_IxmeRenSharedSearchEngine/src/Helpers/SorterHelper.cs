using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Shared.SearchEngine.Enums;
using IxmeRen.Shared.SearchEngine.Interfaces;

namespace IxmeRen.Shared.SearchEngine.Helpers;

/// <summary>
/// The sorter's options as the user's settings give them, loosened where a search asks for less accuracy: a
/// search with MinimizeAccuracy (a translated track's, for example) no longer asks for the album or the ISRC to match.
/// </summary>
public class SorterHelper : ISorterHelper
{
    public Task DecorateTrackDeleteOptions(TrackDeleteOptions options, SortTracksExtension tracksExtension, CancellationToken token)
    {
        if (tracksExtension.HasFlag(SortTracksExtension.MinimizeAccuracy))
        {
            options.SkipNotMatchedAlbums = false;
            options.SkipNotMatchedIsrcTracks = false;
        }

        return Task.CompletedTask;
    }
}
