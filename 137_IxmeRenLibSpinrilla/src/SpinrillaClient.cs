/*
 * Builds one endpoint object per area, all sharing the single credentials instance passed in.
 */
using IxmeRen.Lib.Spinrilla.Endpoints;
using IxmeRen.Lib.Spinrilla.Models;

namespace IxmeRen.Lib.Spinrilla
{
    public class SpinrillaClient
    {
        /// <summary>
        /// Because one reference reaches all four endpoints, later token changes on it are seen
        /// everywhere; endpoints swapped in through the setters may hold other credentials.
        /// </summary>
        public SpinrillaClient(SpinrillaCreds creds)
        {
            Albums = new AlbumsEndpoint(creds);
            Playlists = new PlaylistsEndpoint(creds);
            Tracks = new TracksEndpoint(creds);
            User = new UserEndpoint(creds);
        }
        public AlbumsEndpoint Albums { get; set; }
        public PlaylistsEndpoint Playlists { get; set; } 
        public TracksEndpoint Tracks { get; set; }
        public UserEndpoint User { get; set; }
    }
}
