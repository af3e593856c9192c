/*
 * Artist contract: a music item with tracks plus its fan count, as text and as an integer.
 */
namespace IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems
{
    public interface IArtist : IMusicItemWithTracks, IMusicItem, IIxmeRenItem, ISelectable, IItemWithLicenseRequirement
    {
        string Fans { get; }
        int FansCount { get; }
    }
}
