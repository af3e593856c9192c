/*
 * Entry point that builds the artist, track and user endpoints from one set of credentials, each
 * endpoint with its own HTTP client.
 */
using IxmeRen.Lib.Jango.Endpoints;
using IxmeRen.Lib.Jango.Models;

namespace IxmeRen.Lib.Jango;

public class JangoClient
{
    public JangoCreds Creds { get; set; }

    public JangoClient(JangoCreds creds)
    {
        Artists = new ArtistsEndpoint(creds);
        Tracks = new TracksEndpoint(creds);
        User = new UserEndpoint(creds);
    }

    public TracksEndpoint Tracks { get; set; }
    public ArtistsEndpoint Artists { get; set; }
    public UserEndpoint User { get; set; }
}
