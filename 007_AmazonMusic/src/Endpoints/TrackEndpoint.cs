/*
 * Reads, maps and edits one user's tracks, and searches the catalog for tracks anonymously. Cirrus
 * operations post JSON to the realm's /api/cirrus/v3/ path, and only the X-Amz-Target header tells
 * them apart. Library views and playlist edits post to fixed paths on the skill host. Several
 * reads run inside the inherited Invoke wrapper and turn each response item into a LibraryTrack.
 * Every request body is built from the shared UserInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using AmazonMusic.Abstractions;
using AmazonMusic.Builders.AnonymousSearch;
using AmazonMusic.Models.RequestModels;
using AmazonMusic.Models.RequestModels.Internal;
using AmazonMusic.Models.ResponseModels;
using IxmeRen.Lib.AmazonMusic.Models.AnonymousSearch;
using IxmeRen.Lib.AmazonMusic.Models.RequestModels;
using IxmeRen.Lib.AmazonMusic.Models.RequestModels.Internal;
using IxmeRen.Lib.AmazonMusic.Models.RequestModels.Library;
using IxmeRen.Lib.AmazonMusic.Models.ResponseModels;
using IxmeRen.Lib.AmazonMusic.Models.ResponseModels.Library;
using IxmeRen.Lib.AmazonMusic.Models.ResponseModels.Library.ItemResponses;
using IxmeRen.Lib.AmazonMusic.Models.ResponseModels.Library.Models;
using Newtonsoft.Json;

namespace AmazonMusic.Endpoints;

public class TrackEndpoint(AmazonUser user) : BaseEndpoint(user), ITrackEndpoint, IAnonymousSearcher<List<TrackSearchResult>>
{
    /// <summary>
    /// Posts a GetTracks body for the filter lists. This is the only request in the class that sets
    /// an Accept header beside the target header.
    /// </summary>
    public Task<Tracks> GetTracks(IEnumerable<FilterList> asin) =>
        Request.SendJson<Tracks>(AmazonUser.BaseUrl
                                 + UserInfo.Realm
                                 + "/api/cirrus/v3/",
            new GetTracks(asin, UserInfo),
            new Dictionary<string, string>
            {
                { "Accept", "application/json, text/javascript,*/*; q=0.01"},
                { "X-Amz-Target", "com.amazon.cirrus.libraryservice.v3.CirrusLibraryServiceExternalV3.getTracks" }
            });

    /// <summary>
    /// Collects liked tracks page by page. The delegate receives a continuation token, with null
    /// meaning the first page, and each item it returns becomes a LibraryTrack.
    /// </summary>
    public Task<List<LibraryTrack>> GetLikedTracks() =>
        ExecutePagedLibraryRequest(
            async nextToken => await Invoke(() =>
            {
                // A first-page request carries no token, and later pages wrap the supplied token.
                var req = nextToken == null
                              ? new GetLikedTracks(UserInfo)
                              : new GetLikedTracksWithNextToken(UserInfo, nextToken);

                // Both branches post to the same URL, and only the Request method differs: the
                // token-aware one is used once a token exists.
                return nextToken != null
                           ? Request.ExecuteLibraryRequestWithNextToken<PurchasedItemResponse>(
                               "https://na.mesk.skill.music.a2z.com/api/showLibraryTracks", req)
                           : Request.ExecuteInitialLibraryRequest<PurchasedItemResponse>(
                               "https://na.mesk.skill.music.a2z.com/api/showLibraryTracks", req);
            }),
            item => new LibraryTrack(item));

    /// <summary>
    /// Reads recently played tracks with a single request and no token handling, then maps each
    /// returned item to a LibraryTrack.
    /// </summary>
    public async Task<List<LibraryTrack>> GetHistory()
    {
        var url = $"https://na.mesk.skill.music.a2z.com/api/showRecentLibraryTracks";
        var pageUrl = AmazonUser.BaseUrl + "recently/played/songs";

        var response = await Invoke(() =>
        {
            // The page URL names the recently played view, and the third argument is passed empty.
            var req = new GetLibraryCategory(UserInfo, pageUrl, "");

            return  Request.ExecuteLibraryRequest<LibraryItemResponse>(url, req);
        });

        return response.Select(x => new LibraryTrack(x)).ToList();
    }

    /// <summary>
    /// Follows the same flow as GetHistory, but against the purchased-tracks endpoint and view, and
    /// deserialises the items as PurchasedItemResponse.
    /// </summary>
    public async Task<List<LibraryTrack>> GetPurchased()
    {
        var url = $"https://na.mesk.skill.music.a2z.com/api/showPurchasedTracks";
        var pageUrl = AmazonUser.BaseUrl + "recently/purchased";

        var response = await Invoke(() =>
        {
            var req = new GetLibraryCategory(UserInfo, pageUrl, "");

            return  Request.ExecuteLibraryRequest<PurchasedItemResponse>(url, req);
        });

        return response.Select(x => new LibraryTrack(x)).ToList();
    }

    /// <summary>
    /// Asks for the track ids that match the given ASINs. The URL is the same as GetTracks, so the
    /// getTrackIdsByAsin target alone selects the operation.
    /// </summary>
    public Task<TrackIdsByAsin> GetTrackIdsByAsin(IEnumerable<string> asinList) =>
        Request.SendJson<TrackIdsByAsin>(AmazonUser.BaseUrl
                                         + UserInfo.Realm
                                         + "/api/cirrus/v3/",
            new GetTrackIdsByAsin(asinList, UserInfo),
            new Dictionary<string, string>
            {
                { "X-Amz-Target", "com.amazon.cirrus.libraryservice.v3.CirrusLibraryServiceExternalV3.getTrackIdsByAsin" }
            });

    /// <summary>
    /// Sends insertTracksByAsin for the given ASINs through the same cirrus URL and returns the
    /// service's SendResponse.
    /// </summary>
    public Task<SendResponse> InsertTracksByAsin(IEnumerable<string> asinList) =>
        Request.SendJson<SendResponse>(AmazonUser.BaseUrl
                                       + UserInfo.Realm
                                       + "/api/cirrus/v3/",
            new InsertTracksByAsin(asinList, UserInfo),
            new Dictionary<string, string>
            {
                { "X-Amz-Target", "com.amazon.cirrus.libraryservice.v3.CirrusLibraryServiceExternalV3.insertTracksByAsin" }
            });

    /// <summary>
    /// Searches tracks by title through the tracks builder for the user's realm, then flattens each
    /// hit into a TrackSearchResult.
    /// </summary>
    public async Task<List<TrackSearchResult>> AnonymousSearch(string title)
    {
        var builder = new TracksAnonymousSearchRequestBuilder(UserInfo.Realm, title);

        var response = await AnonymousSearch(builder, title);

        return response.Select(item =>
        {
            // Album comes from the context-menu option titled exactly "View album": the first
            // selected action that has a template supplies its title text. A missing option,
            // action, template or title leaves Album null.
            var track = new TrackSearchResult
            {
                Title = item.PrimaryText.Text, Artist = item.Artists,
                Album = item.ContextMenu.Options.FirstOrDefault(o => o.OptionTitle == "View album")?.OnItemSelected
                    ?.FirstOrDefault(ois => ois.Template is not null)?.Template?.Title?.Text
            };

            // Id is the track ASIN taken from the hit's ASIN data.
            track.Id = item.AsinData.Asins.TrackAsin;

            return track;
        }).ToList();
    }

    /// <summary>
    /// Appends library tracks, given as Guids, to playlist plId, wrapping each id in a
    /// LibraryTrackRequest.
    /// </summary>
    public Task<AppendTracksToPlaylistResponse> ConfirmLibraryTracksByAsin(Guid plId, IEnumerable<Guid> ids) =>
        Request.SendJson<AppendTracksToPlaylistResponse>(AmazonUser.BaseUrl
                                                         + UserInfo.Realm
                                                         + "/api/playlists/appendTracksToPlaylist",
            new AppendTracksToPlaylist("appendTracksToPlaylist", plId, ids.Select(t => new LibraryTrackRequest(t)), UserInfo),
            new Dictionary<string, string>
            {
                { "X-Amz-Target", "com.amazon.musicplaylist.model.MusicPlaylistService.appendTracksToPlaylist" }
            });

    /// <summary>
    /// Catalog form of the append: each string id is paired with the user's marketplace id in a
    /// CatalogTrack and sent to the same playlist path and target.
    /// </summary>
    public Task<AppendTracksToPlaylistResponse> ConfirmCatalogTracksByAsin(Guid plId, IEnumerable<string> ids) =>
        Request.SendJson<AppendTracksToPlaylistResponse>(AmazonUser.BaseUrl
                                                         + UserInfo.Realm
                                                         + "/api/playlists/appendTracksToPlaylist",
            new AppendCatalogTracksToPlaylist("appendTracksToPlaylist", plId, ids.Select(t => new CatalogTrack(UserInfo.MarketplaceId, t)), UserInfo),
            new Dictionary<string, string>
            {
                { "X-Amz-Target", "com.amazon.musicplaylist.model.MusicPlaylistService.appendTracksToPlaylist" }
            });

    /// <summary>
    /// Adds tracks to a playlist through the skill host, sending both the playlist's id and its
    /// title. The typed response is awaited and then discarded.
    /// </summary>
    public async Task AddTracksToPlaylist(Guid playlistId, string playlistTitle, IEnumerable<string> ids)
    {
        // Headers built from the user info and the music.amazon.com URL travel inside the request
        // body object.
        var headerV = new Headers(UserInfo, "https://music.amazon.com/");
        var request = new AddTracksToPlaylist(playlistId, playlistTitle, ids, headerV);
        await Request.ExecuteWebClientTextRequest<LibraryResponse<LibraryItemResponse>>("https://na.mesk.skill.music.a2z.com/api/addTracksToPlaylist",
            request);
    }

    /// <summary>
    /// Sends an undoThumbsUp request for the given track id. The method returns no result and only
    /// awaits completion.
    /// </summary>
    public async Task DelTrackById(string trackId)
    {
        var headerV = new Headers(UserInfo, "https://music.amazon.com/");
        var request = new UndoThumbsUp(trackId, headerV);

        await Request.ExecuteWebClientTextRequest<LibraryResponse<LibraryItemResponse>>("https://na.mesk.skill.music.a2z.com/api/undoThumbsUp", request);
    }
}
