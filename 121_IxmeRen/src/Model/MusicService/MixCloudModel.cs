/*
 * Adapts a MixCloud client to the shared music-service model. Every request passes AuthData, which
 * IsAuthenticated treats as the sign of a login. Results are cut down to cloudcast names wrapped
 * in IxmeRenSimpleTrack or IxmeRenPlayList objects.
 */
using IxmeRen.Lib.MixCloud;
using IxmeRen.Lib.MixCloud.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.Model.MusicService
{
    public class MixCloudModel : MusicServiceBase
    {
        public Client Client { get; set; } = new Client();
        public AuthorizationResponse AuthData { get; set; }

        public override bool IsAuthenticated()
        {
            return AuthData != null;
        }
        /// <summary>
        /// parameters[0] must be a List of IxmeRenTrackSearchResult. Each result's Nested object
        /// is cast to Cloudcast.
        /// </summary>
        public override async Task AddTrackToFavorites(params object[] parameters)
        {
            var tracks = parameters[0] as List<IxmeRenTrackSearchResult>;
            foreach (var track in tracks)
            {
                // Entries with no result items are skipped, and only the first item is favorited.
                // A Nested value that is not a Cloudcast reaches the client as null.
                if (track.ResultItems != null && track.ResultItems.Count() > 0)
                {
                    await Client.AddToFavoritesTask(track.ResultItems.First().Nested as Cloudcast, AuthData);
                }
            }

            return;
        }
        public override async Task<object> SearchTrack(string ixmeRenSimpleTrack)
        {
            var search = await Client.SearchCloudcastsTask(ixmeRenSimpleTrack, 1, AuthData);
            // Only page 1 is read, and only the cloudcast name carries over; the other constructor
            // arguments are empty strings.
            return search.Cloudcasts.Select(x=>new IxmeRenSimpleTrack("", "", x.Name,"")).ToList();
        }
        public override async Task<List<IxmeRenSimpleTrack>> GetFavorites()
        {
            var search = await Client.GetFavoritesTask(1, AuthData);
                      
            return search.Cloudcasts.Select(x => new IxmeRenSimpleTrack() { Title = x.Name }).ToList();
        }

        public override async Task<List<IxmeRenPlayList>> GetPlaylists()
        {
            var search = await Client.GetMyPlaylistsWithCloudcastsTask(1, AuthData);
            // Each playlist gets an empty id, and its tracks carry only the cloudcast names.
            return search.Select(x=> new IxmeRenPlayList(x.PlaylistDetailedResponse.Name, "", x.Cloudcasts.Select(a=> new IxmeRenSimpleTrack("", "", a.Name, "" )).ToList() )).ToList();
                
        }
    }
}
