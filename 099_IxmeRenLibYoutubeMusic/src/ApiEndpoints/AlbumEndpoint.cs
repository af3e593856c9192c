/*
 * Fetches, adds and removes albums for a YouTube Music account by posting to the service's browse,
 * like and delete endpoints. Album tracks come from one anonymous browse call, and track fields
 * are read from each shelf item while image and artist come from the shared page header. Library
 * albums come from an authenticated browse call that then follows continuation tokens page by
 * page. The liked and uploaded album lists are fetched concurrently and merged. Uploaded albums
 * get their Id by stripping a fixed prefix from the browse id, and RemoveAlbum sends each album to
 * the endpoint that matches its origin.
 */
using IxmeRen.Lib.YouTube.Core;
using IxmeRen.Lib.YouTube.Core.Models.Shared;
using IxmeRen.Lib.YoutubeMusic.Constants;
using IxmeRen.Lib.YoutubeMusic.Helper;
using IxmeRen.Lib.YoutubeMusic.ApiEndpoints.Base;
using IxmeRen.Lib.YoutubeMusic.Abstractions;
using IxmeRen.Lib.YoutubeMusic.Enum;
using IxmeRen.Lib.YoutubeMusic.Models;
using IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.Lib.YoutubeMusic.ApiEndpoints
{
    public class AlbumEndpoint : LibraryEndpoint, IAlbumEndpoint
    {
        private const string LikedAlbumsId = "FEmusic_liked_albums";
        private const string UploadedAlbumsId = "FEmusic_library_privately_owned_releases";
        /// <summary>
        /// Stripped from the front of each uploaded album's browse id to form its Id in
        /// GetUploadedAlbums; a browse id shorter than this makes Substring throw.
        /// </summary>
        private const string UploadedAlbumIdPrefix = "FEmusic_library_privately_owned_release_detail";
        
        public AlbumEndpoint(
            UserData userInfo,
            IUserEndPoint userEndPoint,
            YouTube.Core.Request request,
            Action<object> invokeOnFault) : base(userInfo, userEndPoint, request, invokeOnFault)
        {
        }

        /// <summary>
        /// Passes none of the user, request or fault-handler values to the base class.
        /// </summary>
        public AlbumEndpoint()
        {
            
        }
        

        public async Task<IEnumerable<YoutubeAlbum>> SearchAlbumsAsync(string query)
        {
            // A null search result becomes an empty list so Cast never sees null. Cast is lazy, so
            // a non-album item throws InvalidCastException only when the caller enumerates.
            var tResult = await SearchAnonymousAsync(query, AnonymousSearchFilterType.Album)
                    .ConfigureAwait(false) ??
                new List<YoutubeAlbum>();

            return tResult.Cast<YoutubeAlbum>();
        }
        
        /// <summary>
        /// The like request runs through ExecuteWithRequiredChannel and posts an AddAlbumContext
        /// built from the id.
        /// </summary>
        public Task AddAlbumAsync(string id) => ExecuteWithRequiredChannel(() => Request.PostAsync(
                                                                         TextConstants.BaseUrl + "like/like",
                                                                         new AddAlbumContext(id),
                                                                         UserInfo,
                                                                         appendAdditionalParams: true));

        public async Task<IEnumerable<YoutubeTrack>> GetAlbumTracksAsync(string albumId)
        {
            var result = new List<YoutubeTrack>();
            // A null or empty id returns an empty list without sending any request.
            if (string.IsNullOrEmpty(albumId))
                return result;

            var temperatures = await Request.AnonymousPostWithDeserializationToAsync<YouTube.Core.Models.ResponseModels.YouTubeMusic.Temperatures>(
                                          TextConstants.BaseUrl + "browse",
                                          new BrowseContext(albumId,
                                                            PageType.MUSIC_PAGE_TYPE_ALBUM)
                                          )
                                    .ConfigureAwait(false);

            // Only the first tab and the first section's music shelf are read; if any
            // null-conditional step is null, the method returns an empty list.
            var items = temperatures?.Contents?.SingleColumnBrowseResultsRenderer?.Tabs?
                                    .FirstOrDefault()?.TabRenderer.Content.SectionListRenderer.Contents.FirstOrDefault()
                                    ?.MusicShelfRenderer.Contents?.Select(tc => tc.MusicResponsiveListItemRenderer);

            if (items == null)
                return result;

            foreach (var item in items)
            {
                try
                {

                    // The artist is the third run of the header subtitle, so every track in the
                    // album gets the same artist.
                    var artistName = temperatures?.Header?.MusicDetailHeaderRenderer?.Subtitle?
                                                 .Runs?.ElementAtOrDefault(2)?.Text;

                    var track = new YoutubeTrack
                    {
                        Title = item?.FlexColumns?.FirstOrDefault()
                                   ?.MusicResponsiveListItemFlexColumnRenderer?.Text?.Runs?.FirstOrDefault()
                                    ?.Text,
                        Duration = item?.FixedColumns?.FirstOrDefault()
                                    ?.MusicResponsiveListItemFixedColumnRenderer?.Text?.Runs
                                    ?.FirstOrDefault()?.Text,
                        Id = item?.FlexColumns?.FirstOrDefault()
                                  ?.MusicResponsiveListItemFlexColumnRenderer?.Text?.Runs?.FirstOrDefault()
                                   ?.NavigationEndpoint?.WatchEndpoint?.VideoId,
                        IsExplicit = item?.Badges != null &&
                                     item.Badges.Any(b => b.MusicInlineBadgeRenderer.Icon.IconType == "MUSIC_EXPLICIT_BADGE"),
                        ImageUrl = temperatures?.Header?.MusicDetailHeaderRenderer?.Thumbnail?.CroppedSquareThumbnailRenderer?.Thumbnail?.Thumbnails?.FirstOrDefault()?.Url?.ToString(),
                        Artist = artistName is not null ? string.Join(' ', artistName) : string.Empty
                    };

                    result.Add(track);
                }
                catch (Exception e)
                {
                    // A failure while building one track is written to the console and that track
                    // is skipped; the remaining items are still processed.
                    Console.WriteLine(e);
                }
            }
            return result;
        }
        
        public async Task<string> GetAlbumIdByBrowseId(string browseId)
        {
            var request = TextConstants.BaseUrl + "browse";

            // The $..playlistId path searches the whole response at any depth and takes the first
            // match. First throws InvalidOperationException when no playlistId exists. The
            // response is not validated before the search.
            return ((JToken)await Request.PostWithDeserializationToAsync<JObject>(
                                     request,
                                     new BrowseContext(browseId),
                                     UserInfo,
                                    appendAdditionalParams: true,
                                    validateResponse: false))
                   .SelectTokens("$..playlistId").First()
                  .ToString();
        }

        public async Task<List<YoutubeAlbum>> GetAlbumsByBrowseIdAsync(string browseId)
        {
            // This URL is used only for continuation requests; because it already has a query
            // string, the token parameters are appended with '&'.
            var
                baseUrl =
                    $"{TextConstants.BaseUrl}browse?key=YOUR_API_KEY"; //Needs this to fetch
            // continuation token here

            var temperatures =
                await Request
                     .PostWithDeserializationToAsync<YouTube.Core.Models.ResponseModels.YouTubeMusic.Temperatures>(
                          TextConstants.BaseUrl + "browse",
                          new BrowseContext(browseId),
                          UserInfo,
                          appendAdditionalParams: true,
                          validateResponse: false);

            var contents = temperatures?.Contents?.SingleColumnBrowseResultsRenderer?.Tabs?.ElementAtOrDefault(0)
                                        ?.TabRenderer?.Content?.SectionListRenderer?.Contents;

            // A grid nested in the first content of the first item section is preferred. Otherwise
            // the first section that holds a grid directly is used.
            var musicResponsiveListItemRender =
                contents?.FirstOrDefault(x =>
                                x?.ItemSectionRenderer != null)
                        ?.ItemSectionRenderer?.Contents?.ElementAtOrDefault(0)
                 ?.GridRenderer ??
                contents?.FirstOrDefault(x => x?.GridRenderer != null)?.GridRenderer;

            
            // With no grid in either place, no albums and no continuation exist, so an empty list
            // is returned.
            if (musicResponsiveListItemRender == null)
                return new List<YoutubeAlbum>();

            var lists = Utils.ParseAlbums(musicResponsiveListItemRender);
            var continuation = musicResponsiveListItemRender.Continuations?.ElementAtOrDefault(0)
                                                           ?.NextContinuationData?.Continuation;

            // Each pass takes its next token from the previous response's grid continuation. A
            // null response, a missing grid or an empty token ends the loop.
            while (!string.IsNullOrEmpty(continuation))
            {
                // The same token goes in both ctoken and continuation, for example token T gives
                // "&ctoken=T&continuation=T".
                var paginationContinuation = $"&ctoken={continuation}&continuation={continuation}";
                var request =
                    $"{baseUrl}{paginationContinuation}";
                // Continuation pages post the same browse context, but with appendAdditionalParams
                // false.
                var moreTemperatures =
                    await Request
                         .PostWithDeserializationToAsync<YouTube.Core.Models.ResponseModels.YouTubeMusic
                             .Temperatures>(
                              request,
                              new BrowseContext(browseId),
                              UserInfo,
                              appendAdditionalParams: false,
                              validateResponse: false);

                // A page without a grid continuation adds nothing, and because the next token is
                // read from the same path, the loop then ends.
                musicResponsiveListItemRender = moreTemperatures?.ContinuationContents?.GridContinuation;

                if (musicResponsiveListItemRender != null)
                    lists.AddRange(Utils.ParseAlbums(musicResponsiveListItemRender));

                continuation = moreTemperatures?.ContinuationContents?.GridContinuation
                                               ?.Continuations?.ElementAtOrDefault(0)?.NextContinuationData
                                               ?.Continuation;
            }

            return lists;
        }

        public async Task<List<YoutubeAlbum>> GetAlbumsAsync()
        {
            var result = new List<YoutubeAlbum>();
            // Both tasks start when the array is built, before any await, so the two fetches run
            // concurrently.
            Task<List<YoutubeAlbum>>[] tasks =
            {
                GetLikedAlbums(),
                GetUploadedAlbums()
            };

            // If either fetch fails, WhenAll rethrows and no partial list is returned.
            await Task.WhenAll(tasks);

            // Reading Result after WhenAll does not block. Liked albums come first, then uploaded
            // ones.
            foreach (var task in tasks) result.AddRange(task.Result);

            return result;
        }

        public Task RemoveAlbum(string albumId, bool isUploaded)
        {
            // Liked albums go to like/removelike; uploaded albums go to the privately owned entity
            // delete endpoint.
            if (!isUploaded)
                return RemoveLikedAlbum(albumId);

            return RemoveUploadedAlbum(albumId);
        }

        private async Task<List<YoutubeAlbum>> GetUploadedAlbums()
        {
            var albums = await GetAlbumsByBrowseIdAsync(UploadedAlbumsId);

            // Id is the browse id minus the prefix: a browse id made of the prefix followed by "X"
            // yields Id "X". The other fields are copied, and IsUploaded is set to true.
            return albums.Select(x => new YoutubeAlbum
                         {
                             Id = x.BrowseId.Substring(UploadedAlbumIdPrefix.Length,
                                 x.BrowseId.Length - UploadedAlbumIdPrefix.Length),
                             Artist = x.Artist,
                             BrowseId = x.BrowseId,
                             ArtistId = x.ArtistId,
                             Error = x.Error,
                             Title = x.Title,
                             Tracks = x.Tracks,
                             Type = x.Type,
                             Year = x.Year,
                             IsUploaded = true,
                             ImageLink = x.ImageLink
                         })
                         .ToList();
        }

        /// <summary>
        /// Liked albums are returned exactly as parsed, without rewriting Id or setting IsUploaded.
        /// </summary>
        private Task<List<YoutubeAlbum>> GetLikedAlbums() => GetAlbumsByBrowseIdAsync(LikedAlbumsId);

        private Task RemoveLikedAlbum(string albumId)
        {
            // The album id is sent in a RemoveAlbumContext with additional parameters appended.
            return Request.PostAsync(TextConstants.BaseUrl + "like/removelike",
                                    new RemoveAlbumContext(albumId),
                                    UserInfo,
                                    appendAdditionalParams: true);
        }

        private Task RemoveUploadedAlbum(string albumId)
        {
            // The album id is sent in a DeleteUploadedEntityContext with additional parameters
            // appended.
            return Request.PostAsync(TextConstants.BaseUrl + "music/delete_privately_owned_entity",
                                    new DeleteUploadedEntityContext(albumId),
                                    UserInfo,
                                    appendAdditionalParams: true);
        }
    }
}
