/*
 * Wraps a Last.fm client. AuthorizeAsync requests a session from a login and password, and the
 * read methods then query the session user's loved tracks, top tracks, top albums and recent
 * scrobbles, converting results to IxmeRenSimpleTrack lists. The three track readers share one
 * paging pattern: they request page 1 with 50 items, then pages 2 through TotalPages, appending
 * each page. Searching and loving tracks use the same client, and Logout swaps it for a fresh one
 * with no session.
 */
using IF.Lastfm.Core.Api;
using IF.Lastfm.Core.Api.Enums;
using IF.Lastfm.Core.Objects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.Model.MusicService
{
    public class LastfmModel : MusicServiceBase
    {
        /// <summary>
        /// The client is created with no session; the methods that read UserSession.Username depend
        /// on AuthorizeAsync having succeeded on this same instance.
        /// </summary>
        public LastfmClient Api { get; set; } = new LastfmClient("LASTFM_API_KEY_PLACEHOLDER", "LASTFM_API_SECRET_PLACEHOLDER", null);
        public async override Task AuthorizeAsync(string login, string password)
        {
            var response = await this.Api.Auth.GetSessionTokenAsync(login, password).ConfigureAwait(false);
            // Only the success flag is kept, so a failed response sets IsAuthorized to false
            // instead of raising an error here.
            this.IsAuthorized = response.Success;
        }

        public async Task<List<IxmeRenPlayList>> GetAlbumsTest()
        {
            List<IxmeRenPlayList> Items = new List<IxmeRenPlayList>();
            // Only the first page of up to 50 top albums for the past year is read, and each album
            // then costs one extra GetInfoAsync request for its track list.
            var IxmeRenPlaylists = await this.Api.User.GetTopAlbums(this.Api.User.Auth.UserSession.Username, LastStatsTimeSpan.Year, 1, 50).ConfigureAwait(false);
            if (IxmeRenPlaylists != null)
            {
                foreach (var pl in IxmeRenPlaylists.Content)
                {

                    var response = await this.Api.Album.GetInfoAsync(pl.ArtistName, pl.Name, true).ConfigureAwait(false);
                    // When Tracks is null, the null-conditional ToList passes null on to the
                    // converter.
                    List<IxmeRenSimpleTrack> t = IxmeRenPlayList.GetIxmeRenSimpleTracks(response.Content.Tracks?.ToList());

                    IxmeRenPlayList playlist = IxmeRenPlayList.GetIxmeRenPlayList(pl.Name, pl.Id, t, Enum.DataSource.Lastfm, pl);
                    Items.Add(playlist);
                }
            }
            return Items;
        }

        public override async Task<List<IxmeRenSimpleTrack>> GetFavorites()
        {
            
            var lovedTracks = await this.Api.User.GetLovedTracks(this.Api.User.Auth.UserSession.Username, 1, 50).ConfigureAwait(false);
            List<IxmeRenSimpleTrack> items = new List<IxmeRenSimpleTrack>();
            if (lovedTracks == null)
                return items;
            items.AddRange(IxmeRenPlayList.GetIxmeRenSimpleTracks(lovedTracks.Content.ToList()));

            // Worked example: TotalPages 3 gives requests for pages 1, 2 and 3, for up to 150
            // tracks; with TotalPages 0 or 1 the loop body never runs.
            for (var i = 2; i <= lovedTracks.TotalPages; i++)
            {
                var response = await this.Api.User.GetLovedTracks(this.Api.User.Auth.UserSession.Username, i, 50).ConfigureAwait(false);
                items.AddRange(IxmeRenPlayList.GetIxmeRenSimpleTracks(response.Content.ToList()));
            }
            return items;


        }
        public override async Task<List<IxmeRenSimpleTrack>> GetTracks(params object[] parameters)
        {
            // Uses the same paging as GetFavorites, over the user's top tracks for the past year;
            // parameters is not read.
            var topTracks = await this.Api.User.GetTopTracks(this.Api.User.Auth.UserSession.Username, LastStatsTimeSpan.Year, 1, 50).ConfigureAwait(false);
            List<IxmeRenSimpleTrack> items = new List<IxmeRenSimpleTrack>();

            if (topTracks == null)
                return items;
            items.AddRange(IxmeRenPlayList.GetIxmeRenSimpleTracks(topTracks.Content.ToList()));
            for (var i = 2; i <= topTracks.TotalPages; i++)
            {
                var response = await this.Api.User.GetTopTracks(this.Api.User.Auth.UserSession.Username, LastStatsTimeSpan.Year, i, 50).ConfigureAwait(false);
                items.AddRange(IxmeRenPlayList.GetIxmeRenSimpleTracks(response.Content.ToList()));
            }
            return items;
        }

        public async Task<List<IxmeRenSimpleTrack>> GetRecentScrobblesTracks()
        {
           
            // Both time bounds are null, so no date range is sent; paging follows the same pattern
            // as GetFavorites.
            var tracks = await this.Api.User.GetRecentScrobbles(this.Api.User.Auth.UserSession.Username, default(System.DateTimeOffset?), default(System.DateTimeOffset?), false, 1, 50).ConfigureAwait(false);
            List<IxmeRenSimpleTrack> items = new List<IxmeRenSimpleTrack>();
            if (tracks == null)
                return items;
            items.AddRange(IxmeRenPlayList.GetIxmeRenSimpleTracks(tracks.Content.ToList()));
            for (var i = 2; i <= tracks.TotalPages; i++)
            {
                var response = await this.Api.User.GetRecentScrobbles(this.Api.User.Auth.UserSession.Username, default(System.DateTimeOffset?), default(System.DateTimeOffset?), false, i, 50).ConfigureAwait(false);
                items.AddRange(IxmeRenPlayList.GetIxmeRenSimpleTracks(response.Content.ToList()));
            }
            return items;
        }

        public override async Task<object> SearchTrack(string sCriteria)
        {

            // Every '#' is removed before searching, so "Song #2" is sent as "Song 2". Only the
            // first page of 50 matches is returned, as the raw content object.
            var response = await this.Api.Track.SearchAsync(sCriteria.Replace("#", ""), 1, 50).ConfigureAwait(false);
            return response.Content;

        }
        /// <summary>
        /// parameters[0] must be a List of IxmeRenTrackSearchResult. For each entry, only the
        /// first result item is loved, and only when it has both a track name and an artist name.
        /// </summary>
        public override async Task AddTrackToFavorites(params object[] parameters)
        {
            List<IxmeRenTrackSearchResult> tracks = (parameters[0] as List<IxmeRenTrackSearchResult>);

            foreach (var track in tracks)
            {
                // The null-conditional chain turns a null ResultItems, an empty list or a missing
                // LastFmSearchResult into a null name, so such entries are skipped instead of
                // throwing.
                var trackName = track.ResultItems?.FirstOrDefault()?.LastFmSearchResult?.Name;
                var artistName = track.ResultItems?.FirstOrDefault()?.LastFmSearchResult?.ArtistName;
                if (!string.IsNullOrEmpty(trackName) && !string.IsNullOrEmpty(artistName))
                {
                    var response = await Api.Track.LoveAsync(trackName, artistName).ConfigureAwait(false);
                }

            }
            
        }
        public override async Task Logout()
        {
            // The new client is built without a session, so later calls that read UserSession need
            // a fresh AuthorizeAsync.
            this.Api = new LastfmClient("LASTFM_API_KEY_PLACEHOLDER", "LASTFM_API_SECRET_PLACEHOLDER", null);
            this.IsAuthorized = false;
        }
    }
}
