using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Messaging;
using IxmeRen.Data.Helper;
using IxmeRen.Enum;
using IxmeRen.Model;
using IxmeRen.Helper;

namespace IxmeRen.Data.Model.MusicService
{
    /// <summary>
    /// Derives from MusicServiceBase and overrides its playlist, favourite, search, login and
    /// catalogue operations, but each override here throws NotImplementedException instead of
    /// returning a task. None of the methods is async, so a caller gets the exception at the call
    /// itself and not when awaiting, and the same holds for the synchronous IsAuthenticated.
    /// </summary>
    class YandexModel : MusicServiceBase
    {
        /// <summary>
        /// Declared to yield a LoginNavigationState, with its arguments passed by position through
        /// an untyped array.
        /// </summary>
        public override Task<LoginNavigationState> Initialize(params object[] parameters)
        {
            throw new NotImplementedException();
        }

        public override Task<List<IxmeRenPlayList>> GetFavoritePlaylists()
        {
            throw new NotImplementedException();
        }

        public override Task<List<IxmeRenPlayList>> GetPlaylists()
        {
            throw new NotImplementedException();
        }

        public override Task<IxmeRenSearchResult> SearchTrack(IxmeRenSimpleTrack ixmeRenSimpleTrack)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The result is typed as object, so callers of CreatePlaylist must cast it to the type
        /// they expect.
        /// </summary>
        public override Task<object> CreatePlaylist(params object[] parameters)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Takes its arguments as an untyped array, as CreatePlaylist and AddTracksToPlaylist do.
        /// </summary>
        public override Task SendPlaylist(params object[] parameters)
        {
            throw new NotImplementedException();
        }

        public override Task RemovePlaylist(IxmeRenPlayList playList)
        {
            throw new NotImplementedException();
        }

        public override Task RemoveTrackFromPlaylist(IxmeRenPlayList playList, IxmeRenSimpleTrack track)
        {
            throw new NotImplementedException();
        }

        public override Task RemoveTrackDuplicate(IxmeRenPlayList playList)
        {
            throw new NotImplementedException();
        }

        public override Task EditPlaylistInfo(IxmeRenPlayList playList, object info)
        {
            throw new NotImplementedException();
        }

        public override Task<List<IxmeRenSimpleTrack>> GetFavorites()
        {
            throw new NotImplementedException();
        }

        public override Task AddTrackToPlaylist(IxmeRenPlayList playList, IxmeRenSimpleTrack track)
        {
            throw new NotImplementedException();
        }

        public override Task AddTrackToFavorites(IxmeRenSimpleTrack track)
        {
            throw new NotImplementedException();
        }

        public override Task RemoveTrackFromFavorites(IxmeRenSimpleTrack track)
        {
            throw new NotImplementedException();
        }

        public override Task Logout()
        {
            throw new NotImplementedException();
        }

        public override bool IsAuthenticated()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Both the arguments and the returned items are untyped objects, so their meaning is set
        /// by the base class contract.
        /// </summary>
        public override Task<List<object>> GetPlaylistTracks(params object[] parameters)
        {
            throw new NotImplementedException();
        }

        public override Task AddTracksToPlaylist(params object[] parameters)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Declared to return playlists rather than artist objects, following the base signature.
        /// </summary>
        public override Task<List<IxmeRenPlayList>> GetArtist()
        {
            throw new NotImplementedException();
        }

        public override Task<List<IxmeRenPlayList>> GetAlbums()
        {
            throw new NotImplementedException();
        }
    }
}
