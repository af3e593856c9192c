/*
 * Exposes one endpoint object per API area, built from a single JooxCreds instance so that all
 * five endpoints use the same credentials.
 */
using IxmeRen.Lib.Joox.Endpoints;
using IxmeRen.Lib.Joox.Models;

namespace IxmeRen.Lib.Joox
{
    public class JooxClient
    {
        public PlaylistEndpoint Playlists { get; set; }
        
        public AlbumEndpoint Albums { get; set; }
        
        public ArtistEndpoint Artists { get; set; }
        
        public TrackEndpoint Tracks { get; set; }
        
        public UserEndpoint User { get; set; }

        /// <summary>
        /// The properties have public setters, so callers can replace any single endpoint after
        /// construction.
        /// </summary>
        public JooxClient(JooxCreds creds)
        {
            Playlists = new PlaylistEndpoint(creds);
            Albums = new AlbumEndpoint(creds);
            Artists = new ArtistEndpoint(creds);
            Tracks = new TrackEndpoint(creds);
            User = new UserEndpoint(creds);
        }
    }
}
