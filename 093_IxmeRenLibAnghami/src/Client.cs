/*
 * Builds one RequestBuilder from the given token, cookies and gateway URL, then hands that same
 * instance to all five endpoint objects. Every call made through any endpoint therefore shares its
 * credentials and its retry handling.
 */
using System.Collections.Generic;
using System.Net;
using IxmeRen.Lib.Anghami.Endpoints;
using IxmeRen.Lib.Anghami.Endpoints.Abstractions;
using IxmeRen.Lib.Anghami.Request;

namespace IxmeRen.Lib.Anghami
{
    public class Client
    {
        public IArtistEndpoint ArtistEndpoint { get; set; }
        public IPlaylistEndpoint PlaylistEndpoint { get; set; }
        public ITrackEndpoint TrackEndpoint { get; set; }
        public IAlbumEndpoint AlbumEndpoint { get; set; }
        public IUserEndpoint UserEndpoint { get; set; }

        public Client(string authToken, IEnumerable<Cookie> cookiesToSet)
        {

            // The URL passed here is the same as the builder's default, so this argument does not
            // change the builder's behaviour.
            var builder = new RequestBuilder(authToken, cookiesToSet,"https://api.anghami.com/gateway.php");

            ArtistEndpoint = new ArtistEndpoint(builder);
            PlaylistEndpoint = new PlaylistEndpoint(builder);
            TrackEndpoint = new TrackEndpoint(builder);
            AlbumEndpoint = new AlbumEndpoint(builder);
            UserEndpoint = new UserEndpoint(builder);

        }
    }
}
