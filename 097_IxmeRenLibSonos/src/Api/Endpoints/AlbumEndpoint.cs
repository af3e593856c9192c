/*
 * Lists the library's albums by browsing the selected speaker's content directory under the album
 * attribute container. The reply is parsed into SonosAlbum objects by BrowseContentParser.
 */
using IxmeRen.Lib.Sonos.Api.Base;
using IxmeRen.Lib.Sonos.Helper;
using IxmeRen.Lib.Sonos.Models;
using IxmeRen.Lib.Sonos.Models.Media;
using IxmeRen.Lib.Sonos.Models.UPnP.Const;
using IxmeRen.Lib.Sonos.XmlParsers;

namespace IxmeRen.Lib.Sonos.Api.Endpoints;

public class AlbumEndpoint : EndpointBase
{
    public AlbumEndpoint(SonosNetwork network) : base(network)
    {
    }

    public Task<List<SonosAlbum>> GetLibraryAlbums()
    {
        // The speaker URL is read on each call, not at construction, so the albums come from
        // whichever speaker is selected at that moment.
        return ContentDirectoryBrowser.Browse(
            Network.SelectedSpeaker.Url,
            ObjectIds.AttributeAlbum,
            BrowseContentParser.ParseAlbums
        );
    }
}
