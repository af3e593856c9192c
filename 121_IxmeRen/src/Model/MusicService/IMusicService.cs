/*
 * Defines an internal async contract for a music service: initialize, read playlists, favorites
 * and tracks, then create, edit, shuffle, send or remove items.
 */
using IxmeRen.Enum;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IxmeRen.Model.MusicService
{
	interface IMusicService
	{
		/// <summary>
		/// Initialize and several other members take params object[] arrays, so the meaning and
		/// count of the arguments are set by each implementation and are not checked at compile
		/// time.
		/// </summary>
		Task<LoginNavigationState> Initialize(params object[] parameters);
		Task<List<IxmeRenPlayList>> GetPlaylists();
		Task ShufflePlaylistTracks(IxmeRenPlayList playList);
		Task<object> SearchTrack(string ixmeRenSimpleTrack);
		Task<object> CreatePlaylist(params object[] parameters);
		Task ViewSingleTrack(params object[] parameters);
		Task<List<IxmeRenSimpleTrack>> GetFavorites();
		Task RemoveTrackFromFavorites(IxmeRenSimpleTrack track);
		Task SendPlaylist(params object[] parameters);
		Task RemovePlaylist(IxmeRenItemBase playList);
		Task RemoveTrack(IxmeRenPlayList playList, IxmeRenSimpleTrack track);
		Task EditPlaylistInfo(IxmeRenPlayList playList, object info);
		Task<List<IxmeRenSimpleTrack>> GetTracks(params object[] parameters);
		Task DeleteAlbum(params object[] parameters);
		Task DeleteArtist(params object[] parameters);
		Task AddTrackToPlaylist(IxmeRenPlayList playList, IxmeRenSimpleTrack track);

		Task AddTrackToFavorites(IxmeRenTrackSearchResult track);

		Task Logout();

		/// <summary>
		/// This is the only member that returns a plain value instead of a Task, so it can be
		/// called without awaiting.
		/// </summary>
		bool IsAuthenticated();

		Task<IxmeRenArtistSearchResult> SearchArtist(IxmeRenArtist ixmeRenArtist);
		Task SendArtist(params object[] parameters);
	}
}
