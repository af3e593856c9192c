/*
 * Groups the playlist, album, artist and track services behind one client that has an asynchronous
 * authentication step.
 */
using System.Threading.Tasks;

namespace IxmeRen.Lib.Gaana.Abstractions
{
    public interface IClient
    {
        public IPlaylist Playlists { get; set; }
        public IAlbum Albums { get; set; }
        public IArtists Artists { get; set; }

        public ITracks Tracks { get; set; }
        Task AuthenticateAsync();
    }
}
