/*
 * Adapts a YouTube Music client to the shared music-service contract. Read methods call the client
 * and map its results into IxmeRen tracks, albums, artists and playlists, while search methods
 * wrap matches so that send methods can act on them later. Searches and sends pair up through the
 * results they exchange: SearchTrack and SearchArtist keep the client's YoutubeTrack on each
 * match, and the favourites and artist send methods read its add token back. Send methods take
 * untyped parameters and act on the first match of a result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.Model;
using IxmeRen.Enum;
using IxmeRen.Model.MusicService;
using IxmeRen.Lib.YTMusic;
using IxmeRen.Lib.YTMusic.Models;
using IxmeRen.Lib.YTMusic.Enum;
using System.Linq;
using IxmeRen.Helper;

namespace IxmeRen.Model.MusicService
{
    /// <summary>
    /// Adapts the YouTube Music client to the shared music service model, so each method maps
    /// client results into IxmeRen types and sends IxmeRen search results back as client calls.
    /// </summary>
    internal class YoutubeModel : MusicServiceBase
    {
        public UserData User { get; set; }

        /// <summary>
        /// Used by every method without a null check, so it has to be set before the first call.
        /// </summary>
        public Client Client { get; set; }

        public override async Task<List<IxmeRenSimpleTrack>> GetAlbumTracks(string id)
        {
            return (await Client.GetAlbumTracksAsync(id)).Select(x => new IxmeRenSimpleTrack() { Artist = x.Artist, Album = x.Album, Title = x.Title, Id = x.Id }).ToList();
        }

        public override async Task<List<IxmeRenArtist>> GetArtists()
        {
            // Library artists keep their Id and Title, and the fan value is turned into text by
            // appending " fans", so 1200 becomes "1200 fans".
            return (await Client.GetLibraryArtists()).Select(x => new IxmeRenArtist() { ArtistsNeedConversion = false, Id = x.Id, Title = x.Title, Fans = x.Fans + " fans" }).ToList();
        }

        public override async Task<List<IxmeRenSimpleTrack>> GetFavorites()
        {
            var returnTracks = (await Client.GetLibraryTracks()).Select(x => new IxmeRenSimpleTrack(x.Id, x.Artist, x.Title, x.Album) { Duration = x.Duration }).ToList();

            return returnTracks;
        }

        public override async Task RemovePlaylist(IxmeRenItemBase playList)
        {
            // The item is cast with as, so anything other than an IxmeRenPlayList ends in a
            // NullReferenceException rather than a cast error.
            await Client.DeletePlaylist((playList as IxmeRenPlayList).Id);
        }

        public override async Task<List<IxmeRenPlayList>> GetPlaylists()
        {
            // Each playlist's tracks are copied into new IxmeRenSimpleTrack objects under the
            // playlist's title and PlaylistId; ConfigureAwait(false) lets the mapping continue off
            // the caller's context.
            return (await Client.GetPlayListsAsync().ConfigureAwait(false))
                .Select(x => new IxmeRenPlayList(x.Title, x.PlaylistId, x.Tracks.Select(y => new IxmeRenSimpleTrack() { Id = y.Id, Album = y.Album, Artist = y.Artist, Duration = y.Duration, Title = y.Title }).ToList())).ToList();
        }

        public async Task<IxmeRenArtistSearchResult> SearchYoutubeArtist(IxmeRenArtist ixmeRenArtist)
        {
            // Unlike SearchArtist, this uses the artist filter, and the ids of its matches are
            // what SendYoutubeArtist later passes to SubscribeArtists.
            var searchResults = (await Client.SearchAsync(ixmeRenArtist.Title, SearchFilterType.Artist)).Cast<YoutubeArtist>();

            return new IxmeRenArtistSearchResult()
            {
                OriginalSearchItem = new BasicArtist() { Artist = ixmeRenArtist.Title, Id = ixmeRenArtist.Id }
                    , ResultItems = searchResults.Select(x => new BasicArtist() { Id = x.Id, Artist = x.Title }).ToList()
            };
        }

        /// <summary>
        /// Expects parameters[0] to be a List of IxmeRenTrackSearchResult; only results with at
        /// least one match are liked, always using the first match's add token.
        /// </summary>
        public override async Task AddTrackToFavorites(params object[] parameters)
        {
            var tracks = parameters[0] as List<IxmeRenTrackSearchResult>;

            // Results with null or empty ResultItems are dropped before grouping, so every
            // remaining result has a first match to take the token from.
            var neededTracks = tracks.Where(x => x.ResultItems != null && x.ResultItems.Count > 0);

            var rawListOfSplittedLists = neededTracks.ToList().SplitList(50);

            foreach (var item in rawListOfSplittedLists)
            {
                // Each group from SplitList(50) goes out in its own AddTracks call, awaited one
                // after another; the cast relies on Nested holding the YoutubeTrack that
                // SearchTrack stores, and a null there throws.
                await Client.AddTracks(item.Select(x => (x.ResultItems.FirstOrDefault().Nested as YoutubeTrack).AddToken));
            }
        }

        public override async Task SendAlbum(params object[] parameters)
        {
            var album = parameters[0] as IxmeRenAlbumSearchResult;

            // Only the first album match is saved; an empty ResultItems makes FirstOrDefault
            // return null, and the Id access then throws.
            await Client.AddAlbumsAsync(new List<string>() { album.ResultItems.FirstOrDefault().Id });
        }

        public override async Task<object> SearchAlbum(string searchCriteria)
        {
            // The original item records only the search text as its title, since no other album
            // data is passed in.
            var result = (await Client.SearchAsync(searchCriteria, SearchFilterType.Album)).Cast<YoutubeAlbum>();

            return new IxmeRenAlbumSearchResult()
            {
                OriginalSearchItem = new IxmeRenAlbum() { Title = searchCriteria }
                    , ResultItems = result.Select(x => new IxmeRenAlbum() { Artist = x.Artist, Title = x.Title, Id = x.Id }).ToList()
            };
        }

        public override async Task<IxmeRenArtistSearchResult> SearchArtist(IxmeRenArtist ixmeRenArtist)
        {
            // Searches songs, not artists: each match becomes a BasicArtist whose Artist holds the
            // song title and whose YTNested keeps the track for SendArtist.
            var result = (await Client.SearchAsync(ixmeRenArtist.Title, SearchFilterType.Songs)).Cast<YoutubeTrack>();

            return new IxmeRenArtistSearchResult()
            {
                OriginalSearchItem = new BasicArtist() { Artist = ixmeRenArtist.Title, Id = ixmeRenArtist.Id }
                    , ResultItems = result.Select(
                                                    x => new BasicArtist()
                                                    {
                                                        Id = x.Id,
                                                        Artist = x.Title,
                                                        YTNested = x
                                                    }).ToList()
            };
        }

        public async Task SendYoutubeArtist(params object[] parameters)
        {
            // Subscribes to the first artist match only, using the id that SearchYoutubeArtist put
            // there.
            await Client.SubscribeArtists(new List<string>()
            {
                ((parameters[0] as IxmeRenArtistSearchResult).ResultItems.FirstOrDefault() as BasicArtist).Id });
        }

        public override async Task SendArtist(params object[] parameters)
        {
            // Adds the first match's song through its add token, so this expects a result built by
            // SearchArtist; a result from SearchYoutubeArtist has no YTNested and throws.
            await Client.AddTracks(new List<string>()
            {
                ((parameters[0] as IxmeRenArtistSearchResult).ResultItems.FirstOrDefault() as BasicArtist).YTNested.AddToken });
        }

        public override async Task<object> SearchTrack(string ixmeRenSimpleTrack)
        {
            // Nested keeps the client's YoutubeTrack on each mapped track, which
            // AddTrackToFavorites needs for its add token.
            return 
              (await Client.SearchAsync(ixmeRenSimpleTrack, SearchFilterType.Songs)
              .ConfigureAwait(false)).Cast<YoutubeTrack>().Select(x => new IxmeRenSimpleTrack(x.Id, x.Artist, x.Title, x.Album) { Duration = x.Duration, Nested = x }).ToList() ;
        }

        /// <summary>
        /// Expects parameters as title, description and a List of IxmeRenTrackSearchResult, and
        /// always creates the playlist as private before adding tracks.
        /// </summary>
        public override async Task SendPlaylist(params object[] parameters)
        {
            // The playlist is created first because its returned id is the target of every later
            // add call.
            var playlistId = await Client.CreatePlaylistAsync(parameters[0] as string, parameters[1] as string, PlaylistCreationType.Private).ConfigureAwait(false);

            var listOfTracks = parameters[2] as List<IxmeRenTrackSearchResult>;

            foreach (var group in listOfTracks.SplitList(50))
            {
                // Filtering happens inside each group after splitting, so a group in which no
                // result has a match still makes a call, with an empty list.
                await Client.AddPlaylistItemsAsync(playlistId, 
                group.Where(x => x.ResultItems != null && x.ResultItems.Count > 0).Select(x => x.ResultItems.FirstOrDefault().Id).ToList()).ConfigureAwait(false);
            }
        }

        public override async Task<List<IxmeRenAlbum>> GetAlbums()
        {
            var result = await Client.GetAlbumsAsync().ConfigureAwait(false);

            // Durations arrive as millisecond strings and are shown as two-digit minutes and
            // seconds, so 215000 gives 03:35; a non-numeric duration makes Double.Parse throw.
            // Each track's album is taken from the album's title.
            return result.Select(y => 
            new IxmeRenAlbum(y.Title, y.Artist, y.Id, y.Tracks.Select(x => new IxmeRenSimpleTrack(x.Id, x.Artist, x.Title, y.Title) { Duration = String.Format("{0:D2}:{1:D2}", TimeSpan.FromMilliseconds(Double.Parse(x.Duration)).Minutes, TimeSpan.FromMilliseconds(Double.Parse(x.Duration)).Seconds) }).ToList())).ToList();
        }

        public async Task<List<IxmeRenArtist>> GetYoutubeArtists()
        {
            var result = await Client.GetYoutubeArtistsAsync().ConfigureAwait(false);

            // Unlike GetArtists, Fans is copied unchanged, with no suffix.
            return result.Select(x => new IxmeRenArtist() { ArtistsNeedConversion = false, Id = x.Id, Fans = x.Fans, Title = x.Title }).ToList();
        }
    }
}
