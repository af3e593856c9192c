/*
 * Adapts the generic music-service operations of MusicServiceBase to AppleUser calls and maps
 * Apple responses into IxmeRen albums, tracks, playlists and artists. Write operations take
 * loosely typed object arrays, cast them by position, and pass ids to AppleUser add or delete
 * calls. Read operations page through the library until a page comes back empty or has no Next
 * link. Playlist and album reads then fetch details for the collected ids in groups or all at
 * once, and merge entries that share an id. The class keeps no state of its own between calls.
 */
using System;

namespace IxmeRen.Model.MusicService
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using Helper;
    using LibApple;
    using IxmeRen.Data.Api;
    using IxmeRen.Enum;
    using IxmeRen.Lib.BBCRadio.Helpers;

    internal class AppleModel : MusicServiceBase
    {
        public override async Task RemovePlaylist(IxmeRenItemBase playList)
        {
            // If the item is not an IxmeRenPlayList, the as-cast yields null and a null id is
            // passed on.
            await AppleUser.DeleteAppleItem((playList as IxmeRenPlayList)?.Id, LibApple.Enum.ItemType.PLAYLIST).ConfigureAwait(false);
        }

        public override async Task DeleteAlbum(params object[] parameters)
        {
            // parameters[0] must be an IxmeRenAlbum; any other value gives the loop no collection
            // to walk.
            foreach (var t in (parameters[0] as IxmeRenAlbum).AllTracks)
            {
                // Each track of the album is deleted from the library as a song, one request at a
                // time.
                await AppleUser.DeleteAppleItem(t.Id, LibApple.Enum.ItemType.SONG);
            }
        }

        public override async Task<object> SearchTrack(string ixmeRenSimpleTrack)
        {
            // The raw Apple search result is returned unmapped, so callers must handle the Apple
            // type.
            return await AppleUser.SearchTrack(ixmeRenSimpleTrack);
        }

        public override async Task<object> SearchAlbum(string searchCriteria)
        {
            var result = await AppleUser.SearchAlbum(searchCriteria).ConfigureAwait(false);

            // A missing response or a missing album section yields an empty list rather than null.
            if (result?.Results?.Albums == null)
                return new List<IxmeRenAlbum>();

            // Only id, name and artist are copied; AllTracks stays unset on these search results.
            return result.Results.Albums.Data.Select(x => new IxmeRenAlbum()
            {
                Id=x.Id,
                Title=x.Attributes.Name,
                Artist=x.Attributes.ArtistName
            }).ToList();
        }

        public override async Task<object> GetAlbumByIdWithTracks(string id)
        {
            // Only the first album in the response is mapped, with its tracks taken from the
            // relationships; an empty Data gives null.
            return (await AppleUser.GetAppleAlbums(id)).Data.Select(x =>
                        new IxmeRenAlbum()
                        {
                            Id = x.Id,
                            Artist=x.Attributes.ArtistName,
                            Title=x.Attributes.Name,
                            AllTracks = x.Relationships.Tracks.Data.Select(a =>
                                new IxmeRenSimpleTrack()
                                {
                                    Id = a.Id,
                                    Title=a.Attributes.Name,
                                    Artist=a.Attributes.ArtistName,
                                    Album=a.Attributes.AlbumName,
                                }).ToList()
                        }).FirstOrDefault();
        }

        public override Task RemoveTracks(IxmeRenPlayList playList, List<IxmeRenSimpleTrack> tracks)
        {
            // Deletions are issued as songs and run concurrently; the returned task completes once
            // every request has finished.
            return Task.WhenAll(tracks.Select(x => AppleUser.DeleteAppleItem(x.Id, LibApple.Enum.ItemType.SONG)));
        }

        public override Task SendArtist(params object[] parameters)
        {
            var searchResult = parameters[0] as IxmeRenArtistSearchResult;

            // First pass: the first result whose artist name equals the searched artist, ignoring
            // case.
            var first = searchResult?.ResultItems.FirstOrDefault(x => x.AppleItemIxmeRenSearchResult2.Attributes.ArtistName != null && x.AppleItemIxmeRenSearchResult2.Attributes.ArtistName.ToUpper(CultureInfo.InvariantCulture) == searchResult.OriginalSearchItem.Artist.ToUpper(CultureInfo.InvariantCulture));
            // ReSharper disable once InvertIf
            if (first == null)
            {
                // Fallback: both names are normalized by StringHandler and the result only has to
                // contain the searched name, so "Simon & Garfunkel" can match a result artist that
                // is longer but begins the same way.
                first = searchResult.ResultItems.FirstOrDefault(x => x.AppleItemIxmeRenSearchResult2.Attributes.ArtistName != null && StringHandler(x.AppleItemIxmeRenSearchResult2.Attributes.ArtistName).Contains(StringHandler(searchResult.OriginalSearchItem.Artist)));
            }

            // Only the matched item's id is added to the library, as a one-element list; with no
            // match no request is made.
            return first == null ? null : AppleUser.AddTracksToLibrary(new List<string> { first?.AppleItemIxmeRenSearchResult2?.Id });
        }

        public override async Task SendAlbums(params object[] parameters)
        {
            // Each album search contributes the id of the AlbumsDatum included in its first result
            // item; a search with no results contributes a null id.
            await AppleUser.AddAlbums(((List<IxmeRenAlbumSearchResult>)parameters[0]).Select(x => x.ResultItems.FirstOrDefault()?.GetIncludedType<AlbumsDatum>().Id)).ConfigureAwait(false);
        }

        public override async Task<object> CreatePlaylist(params object[] parameters)
        {
            var name = parameters[0] as string;
            // The playlist is created with an empty track relationship; tracks are added later
            // through AddTracksToPlaylist using the returned id.
            var relationships = new MRelationships() { Tracks = new MTracks() { Data = new List<MDatum>() } };
            // Returns the id of the first playlist in the response, or null if the response has
            // none.
            return (await AppleUser.CreatePlaylist(name, relationships, IxmeRenConfig.Description).ConfigureAwait(false)).Data.FirstOrDefault()?.Id;
        }

        public override async Task AddTracksToPlaylist(params object[] parameters)
        {
            var playListId = parameters[0] as string;
            // Every element of parameters[1] must be an MDatum, or Cast throws
            // InvalidCastException while the list is built.
            var data = (parameters[1] as List<object>).Cast<MDatum>().ToList();
            await AppleUser.AddToPlaylist(playListId, data).ConfigureAwait(false);
        }

        public override IEnumerable<object> GetInternalDataType(params object[] parameters)
        {
            // Keeps the best (first) match of each search, dropping searches without results and
            // matches with no Apple item.
            return (parameters[0] as List<IxmeRenTrackSearchResult>)
                .Where(t => t.ResultItems != null)
                .Select(t => t.ResultItems.FirstOrDefault()?.AppleItemIxmeRenSearchResult)
                .Where(i => i != null)
                .ToList();
        }

        public override async Task AddTrackToFavorites(params object[] parameters)
        {
            var data = ((List<IxmeRenTrackSearchResult>)parameters[0])
                .Where(t => t.ResultItems != null)
                .Select(t => t.ResultItems.FirstOrDefault()?.AppleItemIxmeRenSearchResult)
                .Where(i => i != null)
                .ToList();

            // With nothing to add no request is made; otherwise ids go out in the groups produced
            // by SplitList(50), one awaited request per group.
            if (data.Count <= 0) return;
            foreach (var list in data.SplitList(50))
            {
                await AppleUser.AddTracksToLibrary(list.Select(x => x.Id));
            }
        }

        public override async Task SendAlbum(params object[] parameters)
        {
            var playList = (IxmeRenAlbumSearchResult)parameters[0];
            // Uses the result item's own Id, whereas SendAlbums uses the id of the included
            // AlbumsDatum.
            var album = playList?.ResultItems.FirstOrDefault();
            if (album != null)
                await AppleUser.AddAlbum(album.Id);
        }

        public override async Task<List<IxmeRenPlayList>> GetPlaylists()
        {
            var listInfos = new List<ApplePlayList>();
            var list = new List<IxmeRenPlayList>();
            var total = new ApplePlayListInfo() { Data = new List<Datum2>() };
            var playListInfo = new ApplePlayListInfo();
            // Pages of 100 are requested until one is null or empty; with 230 playlists, offsets
            // 0, 100 and 200 return 100, 100 and 30 items, and offset 300 returns none, ending the
            // loop after four requests.
            var offset = 0;
            do
            {
                playListInfo = await AppleUser.GetApplePlayListInfo(offset, 100).ConfigureAwait(false);
                if (playListInfo?.Data != null && playListInfo.Data.Any()) total.Data.AddRange(playListInfo.Data);
                offset = offset + 100;
            } while (playListInfo != null && playListInfo.Data != null && playListInfo.Data.Count > 0);


            if (total.Data.Count == 0) return new List<IxmeRenPlayList>();
            // Details are fetched for the collected ids in the groups produced by SplitList(25),
            // one request per group.
            foreach (var listPlayList in total?.Data.Select(x => x.Id).ToList().SplitList(25))
            {
                var items = await AppleUser.GetMultipleApplePlayList(listPlayList).ConfigureAwait(false);
                // Playlists without a name or without any tracks are dropped here.
                items.Data = items.Data?.Where(p =>
                        !string.IsNullOrEmpty(p?.Attributes?.Name) && p.Relationships?.Tracks?.Data?.Count > 0)
                    .ToList();

                listInfos.Add(items);
            }

            foreach (var pl in listInfos.Where(t => t != null).SelectMany(plist => plist.Data))
            {
                // The same playlist id can appear in more than one response; later occurrences
                // append their tracks to the entry already built.
                if (list.Any(t => t.Id == pl.Id))
                {
                    list.FirstOrDefault(t => t.Id == pl.Id)?.AllTracks.AddRange(IxmeRenPlayList.GetIxmeRenSimpleTracks(pl.Relationships.Tracks.Data.Select(p => p.Attributes).ToList()));
                }
                else
                {
                    var tracks = IxmeRenPlayList.GetIxmeRenSimpleTracks(pl.Relationships.Tracks.Data.Select(p => p.Attributes).ToList());
                    var playList = IxmeRenPlayList.GetIxmeRenPlayList(pl.Attributes.Name, pl.Id, tracks, DataSource.AppleMusic, pl);
                    list.Add(playList);
                }
            }

            return list;
        }

        public override async Task<List<IxmeRenPlayList>> GetFavoritePlaylists()
        {
            var listInfos = new List<ApplePlayList>();
            var items = new List<IxmeRenPlayList>();

            var favoritePlaylistInfo = await AppleUser.GetFeaturedApplePlayList();
            if (favoritePlaylistInfo?.Featured?.Contents == null)
                return new List<IxmeRenPlayList>();

            // Each featured content with a non-empty id is fetched on its own, in order.
            foreach (var content in favoritePlaylistInfo.Featured.Contents)
            {
                if (!string.IsNullOrEmpty(content?.Id))
                {
                    var pl = await AppleUser.GetFavoriteApplePlayList(content?.Id);
                    listInfos.Add(pl);
                }
            }

            foreach (var pl in listInfos.SelectMany(plist => plist.Data))
            {
                if (items.Any(t => t.Id == pl.Id))
                {
                    items.FirstOrDefault(t => t.Id == pl.Id)?.AllTracks.AddRange(IxmeRenPlayList.GetIxmeRenSimpleTracks(pl.Relationships.Tracks.Data.Select(p => p.Attributes).ToList()));
                }
                else
                {
                    var tracks = IxmeRenPlayList.GetIxmeRenSimpleTracks(pl.Relationships.Tracks.Data.Select(p => p.Attributes).ToList());
                    // The last track is removed from each newly added playlist, which requires at
                    // least one track; RemoveAt(-1) on an empty list throws
                    // ArgumentOutOfRangeException. Tracks merged in for a repeated id keep their
                    // last track.
                    tracks.RemoveAt(tracks.Count - 1);
                    var playList = IxmeRenPlayList.GetIxmeRenPlayList(pl.Attributes.Name, pl.Id, tracks, DataSource.AppleMusic, pl);
                    items.Add(playList);
                }
            }

            return items;
        }

        public override async Task<List<IxmeRenSimpleTrack>> GetFavorites()
        {
            var Items = new List<IxmeRenSimpleTrack>();

            // The offset for each later page is the number of songs already collected; if the
            // first page holds 25 songs, the next request uses offset 25, and the loop ends when a
            // page comes back empty.
            var data = await AppleUser.GetApplePlaySongs(0);
            if (data == null)
                return new List<IxmeRenSimpleTrack>();

            foreach (var t in data?.Data)
            {
                Items.Add(new IxmeRenSimpleTrack(t));
            }

            while (data != null && data.Data.Count != 0)
            {
                data = await AppleUser.GetApplePlaySongs(Items.Count);
                foreach (var t in data?.Data)
                {
                    Items.Add(new IxmeRenSimpleTrack(t));
                }
            }

            return Items;
        }

        public override async Task<List<IxmeRenAlbum>> GetAlbums()
        {
            var items = new List<IxmeRenAlbum>();
            var total = new List<Datum2>();
            var response = await AppleUser.GetAppleAlbumInfo(0);

            if (response == null || response.Data == null)
                return new List<IxmeRenAlbum>();

            total.AddRange(response.Data);

            // Paging follows the Next link, with the count collected so far as the offset for the
            // next page.
            while (response?.Next != null)
            {
                response = await AppleUser.GetAppleAlbumInfo(total.Count);
                if (response != null)
                    total.AddRange(response.Data);
            }

            // Detail requests for all albums run concurrently; Task.WhenAll keeps results in input
            // order, so albums[i] belongs to total[i].
            var albums = await Task.WhenAll(total.Select(x => AppleUser.GetAppleUserAlbums(x.Id)));

            for (var i = 0; i < total.Count; i++)
            {
                var item = total[i];
                var album = albums[i];
                // Albums whose detail request returned null are skipped.
                if (album == null) continue;
                var tracks = album?.Data?.SelectMany(p => p?.Relationships?.Tracks?.Data)?.ToList()?.Select(p =>
                    new IxmeRenSimpleTrack(p?.Id, p?.Attributes?.ArtistName, p?.Attributes?.Name, p?.Attributes?.AlbumName))?.ToList();
                // The artist name comes from the first detail entry, because the library album
                // info supplies only the name and id.
                var music = IxmeRenAlbum.GetIxmeRenAlbum(item.Attributes.Name, album?.Data?.FirstOrDefault()?.Attributes.ArtistName, item.Id, tracks, DataSource.AppleMusic, item);
                items.Add(music);
            }

            return items;
        }

        public override async Task<List<IxmeRenArtist>> GetArtists()
        {
            var items = new List<IxmeRenArtist>();
            var total = new List<Datum2>();
            var response = await AppleUser.GetAppleArtistInfo(0);

            total.AddRange(response.Data);

            while (response?.Next != null)
            {
                response = await AppleUser.GetAppleArtistInfo(total.Count);
                if (response != null)
                    total.AddRange(response.Data);
            }

            // If the last page request returned null, everything collected is discarded and an
            // empty list is returned, even when earlier pages succeeded.
            if (response == null)
                return new List<IxmeRenArtist>();

            foreach (var item in total)
            {
                // Artists are built without tracks.
                var music = IxmeRenArtist.GetIxmeRenArtist(item.Attributes.Name, item.Id, new List<IxmeRenSimpleTrack>(), DataSource.AppleMusic, item);
                items.Add(music);
            }

            return items;
        }

        private string StringHandler(string _string)
        {
            // Uppercases the name and turns dots and ampersands into spaces before
            // RemoveWhitespace runs, so names that differ only in case, these marks or spacing can
            // still match in SendArtist.
            return _string.ToUpper(CultureInfo.InvariantCulture).Replace(".", " ").Replace("&", " ").RemoveWhitespace();
        }
    }
}
