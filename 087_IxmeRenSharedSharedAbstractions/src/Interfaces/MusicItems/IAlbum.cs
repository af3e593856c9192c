/*
 * Album contract: a music item with tracks and an artist, plus a release date kept as a string.
 */
namespace IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems
{
    public interface IAlbum : IMusicItemWithTracks, IMusicItem, IIxmeRenItem, ISelectable, IItemWithLicenseRequirement,
        IMusicItemWithArtist
    {
        string ReleaseDate { get; }
    }
}
