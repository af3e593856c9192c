/*
 * Lists tracks by browsing the selected speaker's content directory, either the whole library
 * track container or one given object id. Both results are parsed with
 * BrowseContentParser.ParseTracks.
 */
using IxmeRen.Lib.Sonos.Api.Base;
using IxmeRen.Lib.Sonos.Helper;
using IxmeRen.Lib.Sonos.Models;
using IxmeRen.Lib.Sonos.Models.Media;
using IxmeRen.Lib.Sonos.Models.UPnP.Const;
using IxmeRen.Lib.Sonos.XmlParsers;

namespace IxmeRen.Lib.Sonos.Api.Endpoints;

public class TracksEndpoint : EndpointBase
{
    public TracksEndpoint(SonosNetwork network) : base(network)
    {
    }

    public Task<List<SonosTrack>> GetLibraryTracks()
    {
        return ContentDirectoryBrowser.Browse(
            Network.SelectedSpeaker.Url,
            ObjectIds.AttributeTracks,
            BrowseContentParser.ParseTracks);
    }
    
    /// <summary>
    /// Accepts any object id and parses whatever the browse returns with the track parser.
    /// </summary>
    public Task<List<SonosTrack>> GetMediaItemTracks(string mediaItemId)
    {
        return ContentDirectoryBrowser.Browse(
            Network.SelectedSpeaker.Url,
            mediaItemId,
            BrowseContentParser.ParseTracks);
    }
}
