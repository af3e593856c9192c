/*
 * Maps between the MusicService and DataSource enums in both directions. Only Spotify and Deezer
 * have a counterpart, and any other member maps to null, which callers must handle.
 */
using IxmeRen.Shared.SharedAbstractions.Enums;

namespace IxmeRen.Shared.SharedAbstractions.Extensions
{
    public static class EnumExtensions
    {
        public static DataSource? ToDataSource(this MusicService musicService) => musicService switch
        {
            MusicService.Spotify => DataSource.Spotify,
            MusicService.Deezer => DataSource.Deezer,
            _ => null
        };

        public static MusicService? ToMusicService(this DataSource dataSource) => dataSource switch
        {
            DataSource.Spotify => MusicService.Spotify,
            DataSource.Deezer => MusicService.Deezer,
            _ => null
        };
    }
}
