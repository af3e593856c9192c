/*
 * Reads the signed-in user's data through the Google YouTube Data API v3 client held in service,
 * which must be assigned before either method runs. GetPlaylists pages through the user's own
 * playlists, 50 at a time. For each playlist it pages through every item and then builds a single
 * IxmeRenPlayList. GetFavorites pages through the videos the user rated "like", filtered to one
 * category, for each channel the account returns. Every request is awaited in turn, so the number
 * of calls grows with the number of 50-item pages. The client field is not read in this class.
 */
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Upload;
using Google.Apis.YouTube.v3;
using Google.Apis.YouTube.v3.Data;
using IxmeRen.Enum;
using IxmeRen.Helpers;
using IxmeRen.Lib.YouTubeApiRest;
using IxmeRen.Lib.YouTubeApiRest.Models.Playlists;
using IxmeRen.Lib.YouTubeApiRest.Models.Tracks;
using IxmeRen.Model;
using IxmeRen.Model.MusicService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public class YoutubeOfficialModel : MusicServiceBase
    {
        public Google.Apis.YouTube.v3.YouTubeService service;
        public OAuth2Client client;


        public override async Task<List<IxmeRenPlayList>> GetPlaylists()
        {
            List<IxmeRenPlayList> plist = new List<IxmeRenPlayList>();
            // An empty token requests the first page, and a null NextPageToken after the last page
            // ends the loop. For example, 120 playlists take three requests returning 50, 50 and
            // 20.
            string nextPageToken = "";
            while (nextPageToken != null)
            {

                var playListsRequest = service.Playlists.List("snippet");
                playListsRequest.Mine = true;
                playListsRequest.MaxResults = 50;
                playListsRequest.PageToken = nextPageToken;

                var playlistsItemsListResponse = await playListsRequest.ExecuteAsync();
                foreach (var playlistItem in playlistsItemsListResponse.Items)
                {
                    string tpageToken = "";
                    var alltracks = new List<Model.IxmeRenSimpleTrack>();
                    while (tpageToken != null)
                    {
                        // The id, snippet, contentDetails and status parts are requested for each
                        // item before it is turned into a track.
                        var playListTracksList = service.PlaylistItems.List("id,snippet,contentDetails,status");
                        playListTracksList.PlaylistId = playlistItem.Id;
                        playListTracksList.MaxResults = 50;
                        playListTracksList.PageToken = tpageToken;
                        var plresponse = await playListTracksList.ExecuteAsync();

                        // Select is lazy; AddRange runs it, converting every item on this page.
                        var tracklist = plresponse.Items.Select(v => new Model.IxmeRenSimpleTrack(v));

                        alltracks.AddRange(tracklist);

                        tpageToken = plresponse.NextPageToken;
                    }

                    // One entry is added per playlist, holding the tracks from all of its pages.
                    var mcpl = IxmeRenPlayList.GetIxmeRenPlayList(playlistItem.Snippet.Title, playlistItem.Id,
                        alltracks, DataSource.Youtube, playlistItem);

                    plist.Add(mcpl);

                }
                nextPageToken = playlistsItemsListResponse.NextPageToken;
            }
            return plist;
        }

        public override async Task<List<IxmeRenSimpleTrack>> GetFavorites()
        {
            List<IxmeRenSimpleTrack> items = new List<IxmeRenSimpleTrack>();

            // Retrieve the contentDetails part of the channel resource for the authenticated user's channel.
            var channelsListRequest = service.Channels.List("contentDetails");
            channelsListRequest.Mine = true;
            var channelsListResponse = await channelsListRequest.ExecuteAsync();
            // The liked-video loop below runs once for each channel in the response.
            foreach (var vb in channelsListResponse.Items)
            {
                // From the API response, extract the playlist ID that identifies the list of videos liked on the authenticated user's channel.
                var playlist = vb.ContentDetails.RelatedPlaylists.Likes;

                // The likes playlist id is only written to the console; the request below does not
                // use it.
                System.Console.WriteLine("Videos in list {0}", playlist);

                var nextPageToken = "";
                while (nextPageToken != null)
                {
                    var vlist = service.Videos.List("snippet");
                    // Videos are chosen by the user's own "like" rating. The category id then
                    // keeps only videos in that one category.
                    vlist.MyRating = VideosResource.ListRequest.MyRatingEnum.Like;
                    vlist.VideoCategoryId = "10";


                    vlist.MaxResults = 50;
                    vlist.PageToken = nextPageToken;
                    var vr = await vlist.ExecuteAsync();

                    var rrr = vr.Items.Select(v =>
                    {
                        var kj = new Model.IxmeRenSimpleTrack(v);
                        return kj;
                    });

                    items.AddRange(rrr);

                    // The loop ends when the API returns no further page token.
                    nextPageToken = vr.NextPageToken;
                }
            }

            return items;
        }
    }
}
