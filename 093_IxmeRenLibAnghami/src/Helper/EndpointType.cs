/*
 * Names the service endpoints a request can target; UserEndpoint passes GETprofile to
 * RequestBuilder.ExecuteRequest.
 */
namespace IxmeRen.Lib.Anghami.Helper;

public enum EndpointType
{
    GETplaylists,
    GETplaylistdata,
    GETlikedalbums,
    GETalbumdata,
    GETfollowArtistList,
    GETplaylist,
    GETtabsearch,
    PUTplaylist,
    LIKEalbum,
    followARTIST,
    GETlyrics,
    GETprofile,
    GETplaylistlibrary,
    GETuserplaylists,
    LIKEsong,
    PLAYLISTcreate
}
