/*
 * Adapts an AmazonUser client to the MusicServiceBase operations: searching, reading the library
 * (favorites, albums, artists and playlists), adding and removing tracks, and opening Amazon Music
 * pages in a browser. Initialize must run first, because it builds the AmazonUser that the other
 * calls go through. Library reads funnel through GetFavorites, and GetAlbums and GetArtists only
 * regroup its tracks. GetPlaylists gathers owned and followed playlists in id batches and merges
 * entries that share an id. Deleting an artist or album reduces to RemoveTracks over its tracks.
 */
using AmazonMusic;
using AmazonMusic.Models;

using IxmeRen.Enum;
using IxmeRen.Helper;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Unosquare.Labs.EmbedIO;

namespace IxmeRen.Model.MusicService
{
    public class AmazonModel : MusicServiceBase
    {
        /// <summary>
        /// Null until Initialize succeeds. After that it is the single client every service call
        /// and the Subscription flag go through.
        /// </summary>
        public AmazonUser AmazonUser;

        public override async Task RemoveTracks(IxmeRenPlayList playList, List<IxmeRenSimpleTrack> track)
        {
            // Track ids are handed to SplitList(400), and each resulting group is deleted by its
            // own awaited request, one group after another. The playList argument is not read, so
            // DeleteArtist and DeleteAlbum can pass null.
            foreach (var group in track.Select(x => x.Id).ToList().SplitList(400))
            {
                await AmazonUser.DelTracksById(group);
            }
        }

        public override async Task<Object> SearchTrack(string ixmeRenSimpleTrack)
        {
            return await AmazonUser.Search(ixmeRenSimpleTrack);
        }

        public override async Task<Object> SearchAlbum(String searchCriteria)
        {
            // A null or empty query returns an empty list without contacting the service.
            if (!string.IsNullOrEmpty(searchCriteria))
            {
                // Hits from every result set are flattened into one sequence, and each hit's Asin
                // becomes the album Id.
                var items = (await AmazonUser.SearchAlbum(searchCriteria).ConfigureAwait(false)).Results.SelectMany(x => x.Hits).Select(x => new IxmeRenAlbum
                {
                    Id = x.Document.Asin,
                    Title = x.Document.Title,
                    Artist = x.Document.ArtistName,
                });

                return items.ToList();
            }

            return new List<IxmeRenAlbum>();
        }

        public override async Task<object> GetAlbumByIdWithTracks(String id)
        {
            // Requests exactly one id. The full album and its tracks are mapped, and Nested keeps
            // each original track object.
            var listAlbums = (await AmazonUser.GetAlbum(new List<string>()
                {
                    id
                })).AlbumList;

            List<IxmeRenAlbum> ls = listAlbums.Select(x => new IxmeRenAlbum
            {
                Id = x.Asin,
                Artist = x.Artist.Name,
                Title = x.Title,

                AllTracks = x.Tracks.Select(a => new IxmeRenSimpleTrack
                {
                    Title = a.Title,
                    Id = a.Asin,
                    Album = a.Album.Title,
                    Artist = a.Artist.Name,
                    Nested = a
                }).ToList(),
            }).ToList();
            // Yields null when the service returns no album for the id.
            return ls.FirstOrDefault();
        }

        public override async Task DeleteArtist(params object[] parameters)
        {
            // Expects an IxmeRenArtist in parameters[0]. Only its AllTracks are used.
            var artist = parameters[0] as IxmeRenArtist;
            await RemoveTracks(null, artist.AllTracks);
        }

        public override async Task DeleteAlbum(params object[] parameters)
        {
            var artist = parameters[0] as IxmeRenAlbum;
            await RemoveTracks(null, artist.AllTracks);
        }

        public override async Task ViewSingleTrack(params object[] parameters)
        {
            // Chooses the page by runtime type. An album opens the album page of its first track's
            // AlbumId, an artist opens its page by Id, and anything else is treated as a track.
            if (parameters[0] is IxmeRenAlbum)
            {
                var trac = parameters[0] as IxmeRenAlbum;
                Process.Start("https://music.amazon.com/albums/" + trac.AllTracks.FirstOrDefault()?.AlbumId);
                return;
            }
            if (parameters[0] is IxmeRenArtist)
            {
                var trac = parameters[0] as IxmeRenArtist;
                Process.Start("https://music.amazon.com/artists/" + trac.Id);
                return;
            }

            var track = parameters[0] as IxmeRenSimpleTrack;

            // Runs two searches: title plus artist finds candidate tracks, and album plus artist
            // finds the album they should belong to.
            var search = await AmazonUser.Search(track.Title + " " + track.Artist);
            var result = search?.Results?.SelectMany(q => q.Hits.Select(w => w.Document)).ToList();

            var searchAl = await AmazonUser.Search(track.Album + " " + track.Artist);

            var displx = searchAl.Results?.Select(q => q.Hits.Select(w => w.Document)).FirstOrDefault()?.ToList();
            // Picks the first track hit whose AlbumAsin also appears among the hits of the album
            // search's first result set. When nothing matches, no page is opened.
            var firstAlbum = result.FirstOrDefault(a => displx != null && displx.Any(t => t.AlbumAsin == a.AlbumAsin));

            if (firstAlbum != null)
            {
                var artistAsin = search.Results.FirstOrDefault().Hits.FirstOrDefault().Document.ArtistAsin;

                // Opens the album page with the matched track's Asin as the trackAsin query value.
                Process.Start("https://music.amazon.com/albums/" + firstAlbum.AlbumAsin + "?trackAsin=" + firstAlbum.Asin);
            }
        }

        public override async Task<LoginNavigationState> Initialize(params object[] parameters)
        {
            // Returns Error when parameters[0] is not a dictionary, is empty (the default pair has
            // a null Value), or has a null first value.
            if ((parameters[0] as Dictionary<string, object>)?.FirstOrDefault().Value == null)
            {
                return LoginNavigationState.Error;
            }
            AmazonUser = new AmazonUser(parameters[0] as Dictionary<string, object>, parameters[1] as CookieContainer);

            // Verification runs before the subscription lookup. IsAuthenticated later reads the
            // Subscription flag on this client.
            await AmazonUser.RetrieveAccountVerification();
            await AmazonUser.RetrieveSubscriptions();
            return LoginNavigationState.Done;
        }

        public override async Task SendAlbum(params object[] parameters)
        {
            // Only the first result item's id is used as the album Asin.
            var asin = (parameters[0] as IxmeRenAlbumSearchResult).ResultItems.FirstOrDefault().Id;
            var resa = await AmazonUser.GetAlbum(new List<String> { asin });
            if (resa != null)
            {
                if (resa.AlbumList != null)
                {
                    // Takes the first returned album that carries a track list. Tracks without an
                    // Asin are dropped before the insert.
                    var gg = resa.AlbumList.Where(x => x.Tracks != null).FirstOrDefault();
                    var asinfinal = gg?.Tracks?.Where(x => x.Asin != null).Select(tu => tu.Asin).ToList();

                    await AmazonUser.InsertTracksByAsin(asinfinal);
                }
            }
        }

        public override async Task AddTrackToFavorites(params object[] parameters)
        {
            // Takes the first item's Asin from each search result and skips results whose
            // ResultItems is null. Distinct keeps one request entry per Asin even when several
            // results point at the same track.
            var fasinuid = ((List<IxmeRenTrackSearchResult>)parameters[0])
                .Where<IxmeRenTrackSearchResult>(t => t?.ResultItems != null)
                .Select(t => t.ResultItems.FirstOrDefault()?.AmazonItemIxmeRenSearchResult.Asin)
                .Distinct()
                .ToList();

            // An empty selection sends no request.
            if (fasinuid != null && fasinuid.Count > 0)
            {
                await AmazonUser.InsertTracksByAsin(fasinuid);
            }
        }

        public override async Task<IxmeRenArtistSearchResult> SearchArtist(IxmeRenArtist ixmeRenArtist)
        {
            // A null artist title is searched as an empty string.
            var resultarit = await AmazonUser.Search(ixmeRenArtist.Title ?? "");

            return new IxmeRenArtistSearchResult(ixmeRenArtist, resultarit);
        }

        public override async Task SendArtist(params object[] parameters)
        {
            var res = parameters[0] as IxmeRenArtistSearchResult;
            // Each created result holds one item of the artist search; the Distinct step in
            // AddTrackToFavorites drops duplicate Asins.
            var temp = res.ResultItems.Select(x => new IxmeRenTrackSearchResult
            {
                ResultItems = new[] { x }.Select(a => new BasicTrack(a.AmazonItemIxmeRenSearchResult.Title, a.AmazonItemIxmeRenSearchResult.ArtistName, a.AmazonItemIxmeRenSearchResult.AlbumName)
                    {
                        AmazonItemIxmeRenSearchResult = a.AmazonItemIxmeRenSearchResult
                    })
                    .ToList()
            }).ToList();

            await AddTrackToFavorites(temp);
            // Any bool in the second slot, true or false, triggers the follow. It uses the
            // ArtistAsin of the first result item.
            if (parameters.Length > 1 && parameters[1] is bool)
            {
                await AmazonUser.FollowArtistsByAsin(new List<string> { res.ResultItems.FirstOrDefault().AmazonItemIxmeRenSearchResult.ArtistAsin }).ConfigureAwait(false);
            }
        }

        public override async Task<List<IxmeRenPlayList>> GetPlaylists()
        {
            var playlist = await AmazonUser.GetPlaylistsInLibrary();
            var playlists1 = await AmazonUser.GetFollowedPlaylistsInLibrary();

            // Without owned or followed playlists, no detail requests are made.
            if (playlist.Playlists.Count == 0 && playlists1.Playlists.Count == 0)
            {
                return new List<IxmeRenPlayList>();
            }

            var items = new List<IxmeRenPlayList>();
            var fullplaylist = new List<PlaylistsByIdV2>();
            string token = null;

            // Owned and followed ids are merged with duplicates removed, then requested in batches
            // of 50.
            var allplaylist = playlist.Playlists.Select(p => p.PlaylistId)
                                    .Concat(playlists1.Playlists.Select(f => f.PlaylistId))
                                    .Distinct()
                                    .ToList();
            var splitHolder = allplaylist.SplitList(50);

            foreach (var pl in splitHolder)
            {
                // The page token is reset for each batch, and pages are fetched until a response
                // has an empty NextPageToken.
                token = null;
                do
                {
                    var fullplaylist1 = await AmazonUser.GetPlaylistsByIdV2(pl, token);

                    fullplaylist.Add(fullplaylist1);

                    if (string.IsNullOrEmpty(fullplaylist1.NextPageToken))
                    {
                        break;
                    }

                    token = fullplaylist1.NextPageToken;
                }
                while (true);
            }

            List<string> res;
            var retried = new HashSet<string>();
            // Re-requests, at most 50 at a time, every playlist id that has not yet appeared in
            // any response, and repeats until each such id has been re-requested once.
            do
            {
                token = null;

                res = splitHolder.SelectMany(x => x).Except(fullplaylist.Where(p => p != null && p.Playlists != null).SelectMany(x => x?.Playlists?.Select(c => c?.Metadata?.PlaylistId))).Except(retried).ToList();
                // Marking the first 50 missing ids as retried makes each later pass exclude them.
                // For example, 120 missing ids are re-requested as 50, 50 and then 20, after which
                // the pass finds nothing left.
                retried.UnionWith(res.Take(50));

                do
                {
                    var fullplaylist1 = await AmazonUser.GetPlaylistsByIdV2(res.Count > 50 ? res.Take(50).ToList() : res, token);

                    fullplaylist.Add(fullplaylist1);

                    // Unlike the first loop, this loop tolerates a null response by ending the
                    // paging for that pass.
                    if (fullplaylist1 != null && !string.IsNullOrEmpty(fullplaylist1.NextPageToken))
                    {
                        token = fullplaylist1.NextPageToken;
                        continue;
                    }

                    break;
                }
                while (true);
            }
            while (res != null && res.Count > 0);

            // Null responses and responses without playlists are skipped. Each playlist's track
            // metadata becomes simple tracks, and the raw playlist object is kept on the result.
            foreach (var pl in fullplaylist.Where(pl => pl != null && pl.Playlists != null).SelectMany(plist => plist.Playlists))
            {
                var muscon = IxmeRenPlayList.GetIxmeRenSimpleTracks(pl.Tracks.Select(p => p.Metadata).ToList());
                IxmeRenPlayList ixmeRenTrackSearchResultProvider = IxmeRenPlayList.GetIxmeRenPlayList(pl.Metadata.Title, pl.Metadata.PlaylistId, muscon, DataSource.AmazonMusic, pl);
                items.Add(ixmeRenTrackSearchResultProvider);
            }

            // The same playlist id can appear in several responses, from paging or retries. Groups
            // of more than one are merged into one playlist that holds all their tracks and takes
            // its other fields from the first entry.
            var alb = items.GroupBy(x => x.Id).ToDictionary(x => x.Key, x => x.ToList());
            var reslt = new List<IxmeRenPlayList>();
            foreach (var key in alb)
            {
                if (key.Value.Count > 1)
                {
                    var provider = new IxmeRenPlayList()
                    {
                        AllTracks = key.Value.Select(x => x.AllTracks).SelectMany(x => x).ToList(),
                        Artist = key.Value.First().Artist,
                        Id = key.Value.First().Id,
                        Title = key.Value.First().Title,
                        NameToSend = key.Value.First().NameToSend,
                        IsSelected = key.Value.First().IsSelected,
                        ServiceType = key.Value.First().ServiceType,
                    };
                    reslt.Add(provider);
                    continue;
                }
                reslt.Add(key.Value.First());
            }

            return reslt;
        }

        public override async Task<Object> CreatePlaylist(params object[] parameters)
        {
            // Creates the playlist with the given name and no tracks, and returns the service
            // response as is.
            var res = await AmazonUser.CreatePlaylist((string)parameters[0], new List<Track>());
            return res;
        }

        public override async Task RemovePlaylist(IxmeRenItemBase playList)
        {
            await AmazonUser.DelPlaylistsById(new List<string>() { (playList as IxmeRenPlayList).Id });
        }

        public override async Task RemoveTracksFromPlaylist(IxmeRenPlayList playList, List<IxmeRenSimpleTrack> track)
        {
            // Reads the Playlist object carried by the playlist. Its metadata version is sent
            // along with the track ids to delete.
            var pl = playList.GetIncludedType<Playlist>();
            await AmazonUser.DelTracksFromPlaylist(playList.Id, track.Select(x => x.Id).ToList(), pl.Metadata.Version);
        }

        public override async Task<List<IxmeRenSimpleTrack>> GetFavorites()
        {
            // Library paging starts at token 0. It stops when a response has no next token or
            // repeats the current one, so a token sequence of 0, 100, 100 fetches two pages and
            // then ends.
            long resultsToken = 0;
            List<IxmeRenSimpleTrack> mySongs = new List<IxmeRenSimpleTrack>();
            var res = await AmazonUser.GetMySong(resultsToken);

            do
            {
                mySongs.AddRange(IxmeRenPlayList.GetIxmeRenSimpleTracks(res.SearchLibraryResponse.SearchLibraryResult.SearchReturnItemList));
                if (!res.SearchLibraryResponse.SearchLibraryResult.NextResultsToken.HasValue)
                {
                    break;
                }

                if (resultsToken == res.SearchLibraryResponse.SearchLibraryResult.NextResultsToken.Value)
                {
                    break;
                }

                resultsToken = res.SearchLibraryResponse.SearchLibraryResult.NextResultsToken.Value;
                res = await AmazonUser.GetMySong(resultsToken);
            }
            while (true);

            return mySongs;
        }

        public override bool IsAuthenticated()
        {
            return AmazonUser.Subscription;
        }

        public override async Task<List<IxmeRenAlbum>> GetAlbums()
        {
            var favorites = await GetFavorites();
            if (favorites == null) return new List<IxmeRenAlbum>();

            // Groups favorites by album name rather than album id. Each album's artist comes from
            // its first track, and the empty strings fill the remaining fields.
            Dictionary<string, List<IxmeRenSimpleTrack>> res = favorites.GroupBy(x => x.Album).ToDictionary(x => x.Key, x => x.ToList());
            return res.Keys.Select(key => IxmeRenAlbum.GetIxmeRenAlbum(key, res[key].FirstOrDefault()?.Artist, "", res[key], DataSource.AmazonMusic, "")).ToList();

        }

        public override async Task<List<IxmeRenArtist>> GetArtists()
        {
            var favorites = await GetFavorites();
            if (favorites == null) return new List<IxmeRenArtist>();

            // Groups by artist name, and the artist Id is taken from the first track in each
            // group.
            Dictionary<string, List<IxmeRenSimpleTrack>> res = favorites.GroupBy(x => x.Artist).ToDictionary(x => x.Key, x => x.ToList());
            return res.Keys.Select(key => new IxmeRenArtist
            {
                Title = key,
                Id = res[key].FirstOrDefault().ArtistId,
                AllTracks = res[key],
                ServiceType = DataSource.AmazonMusic
            }).ToList();
        }

        public override async Task Logout()
        {
            // Logout only clears local flags and keeps the AmazonUser instance. IsAuthenticated
            // then returns false.
            AmazonUser.Subscription = false;
            IsAuthorized = false;
        }
    }
}
