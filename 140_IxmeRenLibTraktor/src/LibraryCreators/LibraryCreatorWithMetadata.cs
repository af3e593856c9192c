/*
 * A library creator that attaches hot cues to each collection entry from the dictionary given at
 * construction.
 */
using IxmeRen.Lib.Traktor.Helpers;
using IxmeRen.Lib.Traktor.LibraryCreators.Base;
using IxmeRen.Lib.Traktor.Models;

namespace IxmeRen.Lib.Traktor.LibraryCreators
{
    public class LibraryCreatorWithMetadata(Dictionary<Track, List<NmlEntryHotCue>> tracksWithMarkers) : LibraryCreatorBase
    {
        private readonly Dictionary<Track, List<NmlEntryHotCue>> _tracksWithMarkers = tracksWithMarkers;

        protected override NmlCollectionEntry GetTrackWithInfo(Track track)
        {
            var collectionEntry = NmlHelper.GetNmlCollectionEntry(track);
            // Track does not override Equals, so lookup needs the same Track instances used as
            // keys; a track not in the dictionary throws KeyNotFoundException.
            collectionEntry.HotCues = _tracksWithMarkers[track];
            return collectionEntry;
        }
    }
}
