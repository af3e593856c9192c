using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;

namespace IxmeRen.Shared.SearchEngine.Interfaces;

/// <summary>
/// Searches one service for artists; each music service's client implements it.
/// </summary>
public interface IArtistSearcher : IMusicItemSearcher<IArtist>
{
}
