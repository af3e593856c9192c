/*
 * Wraps the remote album API: listing subscribed albums with their tracks, fetching one album's
 * detail, searching albums, and subscribing or unsubscribing. Each request is built with
 * RestSharpRequest.RequestPrepare, gets the auth cookie from the base endpoint's Creds, and is
 * sent through ApiActionAsync or ApiActionRaw. GetAlbums sends one detail request per subscribed
 * album through GetAlbumTracksById and GetAlbumById. DeleteAlbum first re-reads the subscribed
 * list to find the item id that ManageAlbum needs alongside the sub id.
 */
using IxmeRen.Lib.Joox.Models;
using IxmeRen.Lib.Joox.Models.RequestModels;
using IxmeRen.Lib.Joox.Models.ResponseModels;

using RestSharp;

using IxmeRen.Shared.SharedAbstractions.Extensions;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.Joox.Extensions;

namespace IxmeRen.Lib.Joox.Endpoints
{
    public class AlbumEndpoint : Base.BaseEndpoint
    {
        // Specific search for albums
        private const string AlbumSearchType = "1";
        
        private const string GetUrl = "https://api.joox.com/joox_web_api/song_list/get_subscribed";
        private const string DetailByIdUrl = "https://cache.api.joox.com/page/albumDetail";
        private const string SubscribeUrl = "https://api.joox.com/joox_web_api/song_list/subscribe";
        
        public AlbumEndpoint(JooxCreds creds) : base(creds) { }

        // Get all albums that are currently subscribed
        public async Task<List<JooxAlbum>> GetAlbums()
        {
            // Items with no creator info are dropped, and each remaining item starts its own
            // GetAlbumTracksById call. Task.WhenAll awaits them together and keeps the original
            // item order. Example: three subscribed items, one lacking creator_info, give two
            // albums and two detail requests. The album Id here is the sub id, not the item id.
            List<JooxAlbum> albums = (await Task.WhenAll((await RestSharpRequest.ApiActionAsync<SubscribedItemsResponseModel>
                (
                    RestSharpRequest.RequestPrepare(GetUrlWithCreds(GetUrl)).AddAuthCookie(Creds)
                ))
                .Items!
                .Where(x => x.CreatorInfo is not null)
                .ToArray()
                .Select(async x => new JooxAlbum
                {
                    Id = x.SubId,
                    Name = x.Name,
                    Artist = x.CreatorInfo!.Name,
                    Image = x.Images?.FirstOrDefault()?.Url,
                    Tracks = (await GetAlbumTracksById(x.SubId!)).ToList()
                })
                .ToList()))
                .ToList();

            return albums;
        }

        /// <summary>
        /// Sends fixed lang and country parameters and maps the albumTracks block. The album artist
        /// is the first entry of artist_list, so an empty list makes First throw.
        /// </summary>
        public async Task<JooxAlbum> GetAlbumById(string id)
        {
            var response = await RestSharpRequest.ApiActionAsync<AlbumDetailResponseModel>
                (
                    RestSharpRequest.RequestPrepare(
                            DetailByIdUrl.SetUrlParameter("id", id)
                                .SetUrlParameter("lang", "en")
                                .SetUrlParameter("country", "hk")
                        )
                        .AddAuthCookie(Creds)
                );
            
            var album = new JooxAlbum
            {
                Id = response.Info!.Id,
                Name = response.Info!.Name,
                Artist = response.Info!.Artists!.First().Name,
                Image = response.Info!.Images?.FirstOrDefault()?.Url,
                Tracks = response.Info!.Tracks!.Items!
            };

            // Overwrites whatever Artist each deserialized track carried, so every track reports
            // the first listed album artist.
            foreach (var track in album.Tracks)
            {
                track.Artist = album.Artist;
            }

            return album;
        }
        
        /// <summary>
        /// Runs the full detail request only to return its tracks.
        /// </summary>
        public async Task<IEnumerable<JooxTrack>> GetAlbumTracksById(string id)
            => (await GetAlbumById(id)).Tracks!;

        /// <summary>
        /// Searches with the album type parameter. Artist names are passed through Base64Decode
        /// here, unlike in GetAlbumById. Tracks stays null on every result.
        /// </summary>
        public async Task<List<JooxAlbum>> SearchAlbums(string searchCriteria)
            => (await RestSharpRequest.ApiActionAsync<SearchResponseModel>
                (
                    RestSharpRequest.RequestPrepare(SearchUrl
                        .SetUrlParameter("key", searchCriteria)
                        .SetUrlParameter("type", AlbumSearchType)
                    ).AddAuthCookie(Creds)
                ))
                .Albums!
                .Select(x => new JooxAlbum
                {
                    Id = x.Id,
                    Name = x.Name,
                    Artist = x.Artists!.First().Name!.Base64Decode(),
                    Image = x.Images?.FirstOrDefault()?.Url
                })
                .ToList();

        /// <summary>
        /// Subscribes by sending the given id as sub_id, with an empty id parameter.
        /// </summary>
        public Task SendAlbum(string id)
            => ManageAlbum(id, string.Empty, true);

        /// <summary>
        /// Re-reads the subscribed list because ManageAlbum also needs the matching entry's Id.
        /// First throws if no SubId matches.
        /// </summary>
        public async Task DeleteAlbum(string subId)
        {
            var item = (await RestSharpRequest.ApiActionAsync<SubscribedItemsResponseModel>
                (
                    RestSharpRequest.RequestPrepare(
                        GetUrlWithCreds(GetUrl)).AddAuthCookie(Creds)
                ))
                .Items!
                .First(x => x.SubId == subId);
            
            // Convert.ToInt32 turns false into is_subscribe 0, and true into 1.
            await ManageAlbum(subId, item.Id!, false);
        }
        
        // Because of the only difference between sending and deleting album is is_subscribe param
        public async Task ManageAlbum(string subId, string id, bool subscribe)
            => await RestSharpRequest.ApiActionRaw
                (
                    RestSharpRequest.RequestPrepare(GetUrlWithCreds(SubscribeUrl)
                            .SetUrlParameter("sub_id", subId)
                            .SetUrlParameter("list_type", "1" )
                            .SetUrlParameter("is_subscribe", Convert.ToInt32(subscribe).ToString())
                            .SetUrlParameter("id", id)
                        ).AddAuthCookie(Creds)
                );
    }
}
