/*
 * Supplies a default for every IMusicService member, and derived models override the members they
 * use. Most defaults throw NotImplementedException, so an unsupported operation fails at run time.
 * RemovePlaylist, RemoveTrack, RemoveTracks, DeleteAlbum and DeleteArtist instead complete at once
 * and do nothing. ViewSingleTrack is the one member with real behavior: it builds a YouTube search
 * URL from the given item and hands it to Process.Start.
 */
using IxmeRen.Enum;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IxmeRen.Model.MusicService
{

    public abstract class MusicServiceBase : IMusicService
    {

        /// <summary>
        /// Derived models set this after a login attempt; LastfmModel sets it from the session
        /// response and clears it in Logout.
        /// </summary>
        public bool IsAuthorized { get; set; }
        public string Url { get; set; }



        /// <summary>
        /// Each default that throws NotImplementedException does so synchronously, before any Task
        /// exists, so the caller sees the exception at the call itself rather than on await.
        /// </summary>
        public virtual Task<LoginNavigationState> Initialize(params object[] parameters)
        {
            throw new NotImplementedException();
        }

        public virtual Task<List<IxmeRenPlayList>> GetPlaylists()
        {
            throw new NotImplementedException();
        }

        public virtual IEnumerable<object> GetInternalDataType(params object[] parameters)
        {
            throw new NotImplementedException();
        }

        public virtual Task<object> SearchTrack(string ixmeRenSimpleTrack)
        {
            throw new NotImplementedException();
        }

        public virtual Task<object> SearchAlbum(string searchCriteria)
        {
            throw new NotImplementedException();
        }

        public virtual Task<object> CreatePlaylist(params object[] parameters)
        {
            throw new NotImplementedException();
        }

        public virtual Task SendPlaylist(params object[] parameters)
        {
            throw new NotImplementedException();
        }

        public virtual Task SendAlbum(params object[] parameters)
        {
            throw new NotImplementedException();
        }

        public virtual Task SendAlbums(params object[] parameters)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Completes at once without doing anything, so calling it on a model that does not
        /// override it quietly does nothing instead of failing.
        /// </summary>
        public virtual Task RemovePlaylist(IxmeRenItemBase playList)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Unlike RemoveTracks, which takes the same parameters and completes quietly, this one
        /// throws unless overridden.
        /// </summary>
        public virtual Task RemoveTracksFromPlaylist(IxmeRenPlayList playList, List<IxmeRenSimpleTrack> track)
        {
            throw new NotImplementedException();
        }

        public virtual Task RemoveTrack(IxmeRenPlayList playList, IxmeRenSimpleTrack track)
        {
            return Task.CompletedTask;
        }

        public virtual Task RemoveTracks(IxmeRenPlayList playList, List<IxmeRenSimpleTrack> track)
        {
            return Task.CompletedTask;
        }

        public virtual Task EditPlaylistInfo(IxmeRenPlayList playList, object info)
        {
            throw new NotImplementedException();
        }

        public virtual Task<List<IxmeRenSimpleTrack>> GetFavorites()
        {
            throw new NotImplementedException();
        }

        public virtual Task<List<IxmeRenSimpleTrack>> GetAlbumTracks(string id)
        {
            throw new NotImplementedException();
        }
        public virtual Task<List<IxmeRenSimpleTrack>> GetTracks(params object[] parameters)
        {
            throw new NotImplementedException();
        }

        public virtual Task AddTrackToPlaylist(params object[] parameters)
        {
            throw new NotImplementedException();
        }
        public virtual Task AddTrackToPlaylist(IxmeRenPlayList playList, IxmeRenSimpleTrack track)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// LastfmModel and MixCloudModel override only this params form of AddTrackToFavorites, so
        /// on those models the single-result overload below still throws.
        /// </summary>
        public virtual Task AddTrackToFavorites(params object[] parameters)
        {
            throw new NotImplementedException();
        }
        public virtual Task RemoveTrackFromFavorites(IxmeRenSimpleTrack track)
        {
            throw new NotImplementedException();
        }

        public virtual Task Logout()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// MixCloudModel overrides this, while LastfmModel does not and reports its login state
        /// through IsAuthorized instead.
        /// </summary>
        public virtual bool IsAuthenticated()
        {
            throw new NotImplementedException();
        }

        public virtual Task<List<IxmeRenArtist>> GetArtists()
        {
            throw new NotImplementedException();
        }

        public virtual Task<List<IxmeRenAlbum>> GetAlbums()
        {
            throw new NotImplementedException();
        }

        public virtual Task RemoveTrackDuplicate(IxmeRenPlayList playList)
        {
            throw new NotImplementedException();
        }

        public virtual Task RemoveTrackDuplicate(IxmeRenPlayList playList, IEnumerable<IxmeRenSimpleTrack> tracks)
        {
            throw new NotImplementedException();
        }
        public virtual Task RemoveTrackDuplicate(IEnumerable<IxmeRenSimpleTrack> tracks)
        {
            throw new NotImplementedException();
        }


        public virtual Task<List<IxmeRenPlayList>> GetFavoritePlaylists()
        {
            throw new NotImplementedException();
        }

        public virtual Task<List<object>> GetPlaylistTracks(params object[] parameters)
        {
            throw new NotImplementedException();
        }



        public virtual Task AddTracksToPlaylist(params object[] parameters)
        {
            throw new NotImplementedException();
        }

        public virtual Task<object> GetAlbumByIdWithTracks(string id)
        {
            throw new NotImplementedException();
        }

        public virtual Task<IxmeRenArtistSearchResult> SearchArtist(IxmeRenArtist ixmeRenArtist)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// LastfmModel overrides this and treats the two strings as a login and a password rather
        /// than a token and a user id.
        /// </summary>
        public virtual Task AuthorizeAsync(string token, string userId)
        {
            throw new NotImplementedException();
        }

        public virtual Task SendArtist(params object[] parameters)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// DeleteAlbum and DeleteArtist complete at once, like the removal defaults above.
        /// </summary>
        public virtual Task DeleteAlbum(params object[] parameters)
        {
            return Task.CompletedTask;
        }

        public virtual Task DeleteArtist(params object[] parameters)
        {
            return Task.CompletedTask;
        }
        public virtual Task AddTrackToFavorites(IxmeRenTrackSearchResult track)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Declared async but awaits nothing, so it runs to completion synchronously. Any
        /// exception, such as the one from an empty parameters array, is carried by the returned
        /// Task rather than thrown at the call.
        /// </summary>
        public virtual async Task ViewSingleTrack(params object[] parameters)
        {
            
                    // The type tests run in the order album, artist, playlist, then fall back to a
                    // track; the first test that matches decides the search terms.
                    if(parameters[0] is IxmeRenAlbum album)
                    {
                        string artist = album.Artist;
                        string album2 = album.Title;
                        // Worked example: artist "A B" and album "C" give the query "A B C",
                        // escaped to A%20B%20C. A null artist or title still concatenates into a
                        // string, so EscapeDataString never receives null here.
                        System.Diagnostics.Process.Start("https://www.youtube.com/results?search_query=" + Uri.EscapeDataString(artist + " " + album2));
                    }
                    else if (parameters[0] is IxmeRenArtist artist)
                    {
                        string artist2 = artist.Title;
                        // A lone title has no concatenation to absorb null, and
                        // Uri.EscapeDataString throws ArgumentNullException on null. The fallback
                        // to an empty string avoids that and yields a bare search_query=.
                        System.Diagnostics.Process.Start("https://www.youtube.com/results?search_query=" + Uri.EscapeDataString(artist2 ?? ""));
                    }
                    else if (parameters[0] is IxmeRenPlayList playList)
                    {
                        string playlist = playList.Title;
                        string playlistArtist = playList.Artist;
                        // The playlist's Artist comes first, then its Title, keeping the
                        // artist-then-name order of the other branches.
                        System.Diagnostics.Process.Start("https://www.youtube.com/results?search_query=" + Uri.EscapeDataString(playlistArtist + " " + playlist));
                    }
                    else
                    {
                        // If parameters[0] is none of the checked types and not a
                        // IxmeRenSimpleTrack, track is null and the next line throws
                        // NullReferenceException.
                        var track = parameters[0] as IxmeRenSimpleTrack;
                        string trackName = track.Title;
                        string artistName = track.Artist;
                        System.Diagnostics.Process.Start("https://www.youtube.com/results?search_query=" + Uri.EscapeDataString(artistName + " " + trackName));
                    }
        }

        

        public virtual Task ShufflePlaylistTracks(IxmeRenPlayList playList)
        {
            throw new NotImplementedException();
        }
    }
}
