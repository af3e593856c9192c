namespace IxmeRen.Shared.SharedAbstractions.Interfaces
{
    /// <summary>
    /// Marks every item the program lists and transfers (tracks, albums, artists, playlists).
    /// </summary>
    public interface IIxmeRenItem
    {
    }
}
