/*
 * Reads and creates playlists on the selected speaker. Reading browses the content directory,
 * either under the fixed object id "SQ:" or under the library playlist container. Creating goes
 * through AvTransportService: a saved queue is made first, and its assigned object id then
 * receives each track in turn.
 */
using IxmeRen.Lib.Sonos.Api.Base;
using IxmeRen.Lib.Sonos.Api.Services;
using IxmeRen.Lib.Sonos.Helper;
using IxmeRen.Lib.Sonos.Models;
using IxmeRen.Lib.Sonos.Models.Media;
using IxmeRen.Lib.Sonos.Models.UPnP.Const;
using IxmeRen.Lib.Sonos.XmlParsers;

namespace IxmeRen.Lib.Sonos.Api.Endpoints;

public class PlaylistEndpoint : EndpointBase
{
    private readonly AvTransportService _avTransportService;

    public PlaylistEndpoint(SonosNetwork network) : base(network)
    {
        // The service shares this endpoint's network, so both target the same selected speaker.
        _avTransportService = new AvTransportService(network);
    }

    public Task<List<SonosPlaylist>> GetSonosPlaylists()
    {
        return ContentDirectoryBrowser.Browse(
            Network.SelectedSpeaker.Url,
            "SQ:",
            BrowseContentParser.ParsePlaylists
        );
    }

    public Task<List<SonosPlaylist>> GetLibraryPlaylists()
    {
        return ContentDirectoryBrowser.Browse(
            Network.SelectedSpeaker.Url,
            ObjectIds.AttributePlaylists,
            BrowseContentParser.ParsePlaylists
        );
    }

    public async Task<SonosPlaylist> CreateEmptyPlaylist(string playlistTitle)
    {
        // The new playlist's id is whatever object id the speaker assigned in its CreateSavedQueue
        // response.
        var resp = await _avTransportService.CreateSavedQueue(playlistTitle);

        return new SonosPlaylist
        {
            Id = resp.AssignedObjectId,
            Title = playlistTitle,
            SpeakerUrl = Network.SelectedSpeaker.Url
        };
    }

    public async Task<SonosPlaylist> CreatePlaylistWithTracks(
        string playlistTitle,
        List<string> trackIds)
    {
        var playlist = await CreateEmptyPlaylist(playlistTitle);

        // Tracks are added one at a time with await, so they keep list order. With no track ids,
        // the empty playlist is returned as is. An exception from any add leaves the loop and
        // propagates; this method does not remove the playlist it already created.
        for (var i = 0; i < trackIds.Count; i++)
        {
            // The loop index is passed as both update id and position. Three tracks are added with
            // the pairs (0,0), (1,1) and (2,2).
            await AddTrackToPlaylist(trackIds[i], playlist.Id, i, i);
        }

        return playlist;
    }

    private Task AddTrackToPlaylist(string trackId, string playlistId, int updateId, int index)
    {
        return _avTransportService.AddUriToSavedQueue(trackId, playlistId, updateId, index);
    }
}
