/*
 * Adapts a Google Play Music client to the MusicServiceBase operations, turning its albums,
 * tracks, playlists and library entries into IxmeRen items. Searches and album lookups call the
 * client directly and map the results, while ViewSingleTrack only opens web pages. Deletions load
 * the whole library and match its entries by NID against the Ids of the given items, then delete
 * those entries by their own library Id. Artist and album lists are built by grouping the full
 * library by artist or album name. The public _googleApi field must be assigned before any method
 * other than ViewSingleTrack is called.
 */
using GooglePlayMusicAPI.Models.GooglePlayMusicModels;
using GooglePlayMusicAPI.Models.RequestModels;
using IxmeRen.Enum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.Model.MusicService
{
    class Google2Model : MusicServiceBase
    {
        /// <summary>
        /// Opens a web page for the first parameter, with the URL chosen by its runtime type; the
        /// checks are independent, so a value of none of these types opens nothing. A playlist
        /// opens only when it wraps a Google Playlist, whose ShareToken forms the URL.
        /// </summary>
        public override async Task ViewSingleTrack(params object[] parameters)
        {
            if (parameters[0] is IxmeRenSimpleTrack track)
            {
                System.Diagnostics.Process.Start(@"https://play.google.com/music/m/" + track.Id);
            }

            if (parameters[0] is IxmeRenAlbum album)
            {
                System.Diagnostics.Process.Start(@"https://play.google.com/music/preview/" + album.Id);
            }

            if (parameters[0] is IxmeRenArtist artist)
            {
                System.Diagnostics.Process.Start(@"https://play.google.com/music/m/" + artist.Id);
            }

            if (parameters[0] is IxmeRenPlayList play)
            {                
                var pl = play.GetIncludedType<GooglePlayMusicAPI.Models.GooglePlayMusicModels.Playlist>();
                if(pl!=null)
                {
                    System.Diagnostics.Process.Start(@"https://play.google.com/music/playlist/" + pl.ShareToken);
                }
            }
        }

        /// <summary>
        /// The client's search result is returned as is, without mapping to IxmeRen types, unlike
        /// SearchAlbum.
        /// </summary>
        public override async Task<object> SearchTrack(string ixmeRenSimpleTrack)
        {
            var result = await this._googleApi.SearchAsync(ixmeRenSimpleTrack).ConfigureAwait(false);
            return result;
        }

        public override async Task<object> SearchAlbum(string searchCriteria)
        {
            var result = await this._googleApi.SearchAlbumAsync(searchCriteria).ConfigureAwait(false);
            // Only the album id, name and artist are carried over into each IxmeRenAlbum.
            return result.Albums.Select(x => new IxmeRenAlbum()
            {
                Id = x.AlbumId,
                Title = x.Name,
                Artist = x.Artist
            }).ToList();
        }

        public override async Task<object> GetAlbumByIdWithTracks(string s)
        {
            var result = await this._googleApi.GetAlbumAsync(s,true).ConfigureAwait(false);
            // The fetched album's Tracks become simple tracks with id, title, album and artist.
            return result.Tracks.Select(x => new IxmeRenSimpleTrack()
            {
                Id = x.Id,
                Title = x.Title,
                Album = x.Album,
                Artist = x.Artist,
            }).ToList();
        }

        public override async Task DeleteAlbum(params object[] parameters)
        {
            var Album = parameters[0] as IxmeRenAlbum;
            // Library entries are matched by NID against the album's track Ids, and their library
            // Id is what gets deleted. For example, an AllTracks item with Id "T1" matches the
            // library entry with NID "T1", and that entry's Id is sent for deletion.
            var tracks = (await _googleApi.GetLibraryAsync(0).ConfigureAwait(false)).Where(x => Album.AllTracks.Any(y => x.NID == y.Id)).ToList();
            await this._googleApi.DeleteTracksFromLibraryAsync(tracks.Select(x => x.Id).ToList()).ConfigureAwait(false);
        }

        public override async Task DeleteArtist(params object[] parameters)
        {
            var Artist = parameters[0] as IxmeRenArtist;
            // Matches the same way as DeleteAlbum, using the artist's AllTracks.
            var tracks = (await _googleApi.GetLibraryAsync(0).ConfigureAwait(false)).Where(x => Artist.AllTracks.Any(y => x.NID == y.Id)).ToList();
            await this._googleApi.DeleteTracksFromLibraryAsync(tracks.Select(x => x.Id).ToList()).ConfigureAwait(false);

        }

        public override async Task RemoveTracks(IxmeRenPlayList playList,List<IxmeRenSimpleTrack> track)
        {
            // Deletion goes through the library, matching by NID as DeleteAlbum does; the playlist
            // argument takes no part in selecting the entries.
            var tracks = (await _googleApi.GetLibraryAsync(0).ConfigureAwait(false)).Where(x => track.Any(y => (y.Id == x.NID))).ToList();
            await _googleApi.DeleteTracksFromLibraryAsync(tracks.Select(x => x.Id).ToList()).ConfigureAwait(false);
        }

        public override async Task SendAlbum(params object[] parameters)
        {
            // Only the first result item is used. Its wrapped Google Album is fetched again in
            // full so that all of its tracks can be added to the store in one call.
            var googleAlbum = ((IxmeRenAlbumSearchResult)parameters[0]).ResultItems.FirstOrDefault().GetIncludedType<GooglePlayMusicAPI.Models.GooglePlayMusicModels.Album>();
            Album googleFullAlbum = await _googleApi.GetAlbumAsync(googleAlbum.AlbumId,true).ConfigureAwait(false);
            await _googleApi.AddToStoreAsyncList(googleFullAlbum.Tracks).ConfigureAwait(false);
        }

        public async override Task SendArtist(params object[] parameters)
        {
            // Takes the first artist result and fetches the full artist. The null-conditionals
            // mean that only its first top track is added, or null when there is none.
            var googleArtist = ((IxmeRenArtistSearchResult)parameters[0]).ResultItems.FirstOrDefault().GoogleSearchResult;
            var fullArtist = await this._googleApi.GetArtistAsync(googleArtist.ArtistId,true,5,5).ConfigureAwait(false);
            await _googleApi.AddToStoreAsync(fullArtist?.TopTracks?.FirstOrDefault()).ConfigureAwait(false);
        }

        public override async Task<List<IxmeRenPlayList>> GetPlaylists()
        {
            // The first list is a "Thumbs up" playlist built from the tracks' StoreID values.
            // After it comes each Google playlist with its songs, passed along with the source
            // Playlist object, which ViewSingleTrack later unwraps for the share token.
            var thumbsupTracks = await this._googleApi.GetThumbsUpAsync(maximum: 0).ConfigureAwait(false);
            IEnumerable<GooglePlayMusicAPI.Models.GooglePlayMusicModels.Playlist> gpmList = await this._googleApi.GetPlaylistsWithEntriesAsync().ConfigureAwait(false);
            List<IxmeRenPlayList> Items = new List<IxmeRenPlayList>()
            {
                new IxmeRenPlayList("Thumbs up","",thumbsupTracks.Select(x=>new IxmeRenSimpleTrack(x.StoreID,artist:x.Artist,title:x.Title,album:x.Album)).ToList())
            };

            foreach (var playlist in gpmList)
            {
                var z = new List<IxmeRenSimpleTrack>(playlist.Songs.Select(v => { return new IxmeRenSimpleTrack(v.Track); }));
                IxmeRenPlayList ixmeRenPlaylist = IxmeRenPlayList.GetIxmeRenPlayList(playlist.Name, playlist.Id, z, DataSource.GoogleMusic, playlist);
                Items.Add(ixmeRenPlaylist);
            }
            return Items;
        }

        public override async Task<List<IxmeRenSimpleTrack>> GetFavorites()
        {
            var responce = await this._googleApi.GetLibraryAsync(maximum: 0).ConfigureAwait(false);
            // A null library response gives an empty list instead of a failure.
            if(responce==null)
            {
                return new List<IxmeRenSimpleTrack>();
            }
            return responce.Select(v => { return new IxmeRenSimpleTrack(v); }).ToList();
        }

        public override async Task<List<IxmeRenArtist>> GetArtists()
        {
            var temp = await this._googleApi.GetLibraryAsync(0);
            if (temp == null) return new List<IxmeRenArtist>();
            List<IxmeRenArtist> hlist = new List<IxmeRenArtist>();
            // Tracks are grouped by artist name, and each artist takes its ArtistId from the first
            // track in its group. For example, three tracks by "A" and one by "B" give two artists
            // holding 3 and 1 tracks.
            var gc = temp.Select(v => { return new IxmeRenSimpleTrack(v); }).GroupBy(x => x.Artist).ToDictionary(gdc => gdc.Key, gdc => gdc.ToList());
            foreach (var d in gc.Keys)
            {
                IxmeRenArtist artist = IxmeRenArtist.GetIxmeRenArtist(d, gc[d].FirstOrDefault().ArtistId, gc[d], DataSource.GoogleMusic,"");
                hlist.Add(artist);
            }
            return hlist;
        }

        public override async Task RemoveTracksFromPlaylist(IxmeRenPlayList playList, List<IxmeRenSimpleTrack> track)
        {
            // Entries of every playlist come back, so they are matched by playList's id and TrackID.
            var tracks = (await _googleApi.GetPlaylistEntriesAsync(maximum: 0)).Where(x => x.PlaylistID == playList.Id && track.Any(y => (y.Id == x.TrackID))).ToList();
            // The matched entry objects themselves, not ids, are passed for removal.
            await _googleApi.RemoveFromPlaylistAsync(tracks);
        }

        public override async Task<List<IxmeRenAlbum>> GetAlbums()
        {
            List<IxmeRenAlbum> plist = new List<IxmeRenAlbum>();
            var temp = await this._googleApi.GetLibraryAsync(0);
            if (temp != null)
            {
                // Grouping is by album name only, so same-titled albums by different artists fall
                // into one album. Its artist and AlbumId come from the first track in the group.
                var gc = temp.Select(v => { return new IxmeRenSimpleTrack(v); }).GroupBy(x => x.Album).ToDictionary(gdc => gdc.Key, gdc => gdc.ToList());
                foreach (var d in gc.Keys)
                {
                    IxmeRenAlbum album = IxmeRenAlbum.GetIxmeRenAlbum(d, gc[d].FirstOrDefault().Artist, gc[d].FirstOrDefault().AlbumId, gc[d], DataSource.Csv,"");
                    plist.Add(album);
                }
            }
            return plist;
        }

        public async override Task RemovePlaylist(IxmeRenItemBase playList)
        {
            // A value that is not a IxmeRenPlayList passes a null id to the delete call.
            await this._googleApi.DeletePlaylistAsync(((playList as IxmeRenPlayList)?.Id));
        }

        /// <summary>
        /// Client behind every data call in this class; nothing here creates it, so it must be set
        /// from outside.
        /// </summary>
        public GooglePlayMusicAPI.GooglePlayMusicClient _googleApi;
    }
}
