/*
 * Adapts results from the Anghami Client into the app's own track, artist, album and playlist
 * types for the shared music-service base. Each override awaits one Client call, then copies
 * fields item by item into a new list. A null reply from the Client yields an empty list rather
 * than null, so callers can iterate the result directly. Album and playlist entries also convert
 * their nested tracks with the same field mapping used for favorites.
 */
using IxmeRen.Lib.Anghami;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.Model.MusicService
{
    public class AnghamiModel : MusicServiceBase
    {
        #region Properties

        /// <summary>
        /// Has to be assigned before any Get method runs, since every override dereferences it
        /// without a check.
        /// </summary>
        public Client Client { get; set; }

        #endregion Properties



        public override async Task<List<IxmeRenSimpleTrack>> GetFavorites()
        {
            // ConfigureAwait(false) lets the mapping that follows continue without returning to
            // the caller's synchronization context.
            var favorites = await Client.GetTracksAsync().ConfigureAwait(false);
            var fav = new List<IxmeRenSimpleTrack>();
            if (favorites != null)
            {
                foreach (var item in favorites)
                {
                    // The numeric track Id is turned into a string through ToString, so an Id of
                    // 42 is stored as "42".
                    fav.Add(new IxmeRenSimpleTrack()
                    {
                        Album = item.Album,
                        AlbumId = item.AlbumID,
                        Artist = item.Artist,
                        ArtistId = item.ArtistID,
                        Title = item.Title,
                        Id = item.Id.ToString(),
                    });
                }
            }
            return fav;
        }

        public override async Task<List<IxmeRenArtist>> GetArtists()
        {
            var artists = await Client.GetArtistsAsync().ConfigureAwait(false);
            var art = new List<IxmeRenArtist>();
            if (artists != null)
            {
                foreach (var item in artists)
                {
                    // The artist Id is copied as it is, without the ToString conversion used for
                    // track Ids.
                    art.Add(new IxmeRenArtist()
                    {
                        Id = item.Id,
                        Title = item.Title,
                    });
                }
            }
            return art;
        }

        public override async Task<List<IxmeRenAlbum>> GetAlbums()
        {
            var albums = await Client.GetAlbumsAsync().ConfigureAwait(false);
            var alb = new List<IxmeRenAlbum>();
            if (albums != null)
            {
                foreach (var item in albums)
                {
                    // AllTracks repeats the favorites field mapping for each track of the album,
                    // and ToList builds that list immediately instead of leaving a lazy query.
                    alb.Add(new IxmeRenAlbum()
                    {
                        Id = item.Id,
                        Title = item.Title,
                        Artist = item.Artist,
                        ReleaseDate = item.ReleaseDate,
                        AllTracks = item.Tracks.Select(x => new IxmeRenSimpleTrack()
                        {
                            Album = x.Album,
                            AlbumId = x.AlbumID,
                            Artist = x.Artist,
                            ArtistId = x.ArtistID,
                            Title = x.Title,
                            Id = x.Id.ToString(),
                        }).ToList()
                    });
                }
            }
            return alb;
        }

        public override async Task<List<IxmeRenPlayList>> GetPlaylists()
        {
            var playlist = await Client.GetPlaylistsAsync().ConfigureAwait(false);

            var play = new List<IxmeRenPlayList>();
            if (playlist != null)
            {
                foreach (var item in playlist)
                {
                    // A null follower count is stored as 0, so a playlist with no reported
                    // followers reads as having none.
                    play.Add(new IxmeRenPlayList()
                    {
                        Id = item.Id,
                        Title = item.Title,
                        FollowersCount = item.Followers ?? 0,
                        AllTracks = item.Tracks.Select(x => new IxmeRenSimpleTrack()
                        {
                            Album = x.Album,
                            AlbumId = x.AlbumID,
                            Artist = x.Artist,
                            ArtistId = x.ArtistID,
                            Title = x.Title,
                            Id = x.Id.ToString(),
                        }).ToList()
                    });
                }
            }
            return play;
        }
    }
}
