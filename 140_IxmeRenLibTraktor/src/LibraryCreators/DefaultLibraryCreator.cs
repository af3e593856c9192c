/*
 * A library creator whose collection entries carry only the basic track fields from NmlHelper,
 * with no hot cues.
 */
using IxmeRen.Lib.Traktor.Helpers;
using IxmeRen.Lib.Traktor.LibraryCreators.Base;
using IxmeRen.Lib.Traktor.Models;

namespace IxmeRen.Lib.Traktor.LibraryCreators;

public class DefaultLibraryCreator : LibraryCreatorBase
{
    protected override NmlCollectionEntry GetTrackWithInfo(Track track)
    {
       return NmlHelper.GetNmlCollectionEntry(track);
    }
}
