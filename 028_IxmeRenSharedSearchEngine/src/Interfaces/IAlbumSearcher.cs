using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;

namespace IxmeRen.Shared.SearchEngine.Interfaces;

/// <summary>
/// Searches one service for albums; each music service's client implements it.
/// </summary>
public interface IAlbumSearcher : IMusicItemSearcher<IAlbum>
{
}
