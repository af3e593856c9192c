/*
 * Browses the selected speaker's content directory for artists, for one artist's albums, or for an
 * artist's single general album. Each request sends the speaker URL, an object id and a parser to
 * ContentDirectoryBrowser. The parser turns the browse reply into model objects.
 */
using IxmeRen.Lib.Sonos.Api.Base;
using IxmeRen.Lib.Sonos.Exceptions;
using IxmeRen.Lib.Sonos.Helper;
using IxmeRen.Lib.Sonos.Models;
using IxmeRen.Lib.Sonos.Models.Media;
using IxmeRen.Lib.Sonos.Models.UPnP.Const;
using IxmeRen.Lib.Sonos.XmlParsers;

namespace IxmeRen.Lib.Sonos.Api.Endpoints;

public class ArtistEndpoint : EndpointBase
{
    public ArtistEndpoint(SonosNetwork network) : base(network)
    {
    }

    public Task<List<SonosArtist>> GetLibraryArtists()
    {
        return ContentDirectoryBrowser.Browse(
            Network.SelectedSpeaker.Url,
            ObjectIds.AttributeArtist,
            BrowseContentParser.ParseArtists);
    }

    public Task<List<SonosAlbum>> GetLibraryArtistAlbums(string artistId)
    {
        return ContentDirectoryBrowser.Browse(
            Network.SelectedSpeaker.Url,
            artistId,
            BrowseContentParser.ParseArtistAlbums);
    }

    public async Task<SonosAlbum> GetLibraryArtistGeneralAlbum(string artistId)
    {
        try
        {
            // The single-album parser is wrapped in a one-item list to fit Browse's list-returning
            // signature, and First then unwraps it.
            return (await ContentDirectoryBrowser.Browse(
                Network.SelectedSpeaker.Url,
                artistId,
                x => new List<SonosAlbum> { BrowseContentParser.ParseArtistGeneralAlbum(x) })).First();
        }
        catch (BrowseResponseContainsNoElementsException e)
        {
            // A browse reply with no elements is reported as a missing media item under the artist
            // id, and the original exception is kept as the inner exception.
            throw new SonosMediaItemNotFoundException(artistId, e);
        }
    }
}
