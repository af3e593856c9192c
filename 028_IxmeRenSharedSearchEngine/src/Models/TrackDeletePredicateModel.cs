/*
 * Bundles delete options, a normalized track pair and an unsigned transfer accuracy so they travel
 * as one value. None of them can be changed after construction.
 */
namespace IxmeRen.Shared.SearchEngine.Models;

internal class TrackDeletePredicateModel
{
    public TrackDeleteOptions Options { get; }

    public NormalizedTrackModel NormalizedTrack { get; }

    public uint TransferAccuracy { get; }

    public TrackDeletePredicateModel(TrackDeleteOptions options, NormalizedTrackModel normalizedTrack, uint transferAccuracy)
    {
        Options = options;
        NormalizedTrack = normalizedTrack;
        TransferAccuracy = transferAccuracy;
    }
}
