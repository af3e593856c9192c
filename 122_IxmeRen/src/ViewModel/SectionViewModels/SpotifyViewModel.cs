/*
 * Connects the app's section model to Spotify. It builds an implicit-grant authorize URL and
 * drives a login page, then turns the access token found in a navigated address into a
 * SpotifyWebAPI client. Once that client exists, InitialSetup loads the profile, the saved tracks
 * and every playlist page by page, and publishes them as PlayListUiItem entries in MediaItems. For
 * transfers, SaveInto reopens the login page and starts Worker_DoWorkAsync, and
 * Web_NavigatingAsync releases WaitAuthentication when the token arrives while IsSending is set.
 * The worker overrides fetch the profile, search each track, and create playlists from the first
 * matches, all sharing _spotify and _profile.
 */
using GalaSoft.MvvmLight;
using IxmeRen.Data.Api;
using IxmeRen.Model;
using IxmeRen.ViewModel.Base;
using Newtonsoft.Json;
using Spotify;
using Spotify.Auth;
using Spotify.Enums;
using Spotify.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public sealed class SpotifyViewModel : SectionViewModelBase
    {
        /// <summary>
        /// Client id used both in the authorize Url and in each WebAPIFactory built by
        /// RunAuthentication and SaveInto.
        /// </summary>
        private const string key = "YOUR_SPOTIFY_CLIENT_ID";

        /// <summary>
        /// Set by InitialSetup and Worker_Prepare; its Id is the user id passed for playlist reads,
        /// playlist creation and track adds, so it must be loaded before any of those calls.
        /// </summary>
        private PrivateProfile _profile;
        /// <summary>
        /// Stays null until a token is handled in Web_NavigatingAsync; while it is null,
        /// InitialSetup skips all loading and returns true.
        /// </summary>
        private SpotifyWebAPI _spotify;

        /// <summary>
        /// Replaced on every RunAuthentication and SaveInto; SpotifySpotifyLoginSProcess uses it to
        /// turn a token into a client, so it must exist before the token arrives.
        /// </summary>
        private WebAPIFactory _webApiFactory;

        public SpotifyViewModel(MainViewModelBase m) : base(m)
        {
            Title = "Spotify";
            LoadBT = "Login Spotify";
            SourceType = IxmeRen.Enum.DataSource.Spotify;
            LogoKey = "SpotifyLogo";

            // response_type=token requests the implicit grant, so the access token comes back in
            // the redirect address itself, which is what Web_NavigatingAsync parses.
            Url = $"https://accounts.spotify.com/authorize/?client_id={key}&response_type=token&redirect_uri=http://localhost:8888";

            // Quick transfer runs Worker_NSearch, which keeps the criteria unchanged, reports
            // without switching threads and leaves results unsorted; Normal transfer runs
            // Worker_Search.
            SearchMetods.Add(new SimpleSearchTask("Quick transfer", SourceType, Worker_NSearch, true));
            SearchMetods.Add(new SimpleSearchTask("Normal transfer", SourceType, Worker_Search, true));
        }

        #region AUTH for download

        public override async Task<bool> RunAuthentication()
        {
            try
            {
                // Set before any page switch so it is already in place when LoginPage is shown.
                MainViewModel.NeedLogin = this;

                // Each navigation is awaited on its own, so LoginPage is only requested after the
                // HomePage navigation has run.
                await BeginInvokeOnMainThread(() =>
                {
                    MainViewModel.NavigationService.NavigateTo(nameof(IxmeRen.HomePage));
                });
                await BeginInvokeOnMainThread(() =>
                {
                    MainViewModel.NavigationService.NavigateTo("LoginPage");
                });

                _webApiFactory = new WebAPIFactory("http://localhost", 24445, key,
                    Scope.PlaylistModifyPrivate |
                    Scope.PlaylistReadPrivate |
                    Scope.UserReadPrivate |
                    Scope.UserReadEmail |
                    Scope.UserLibraryRead |
                    Scope.UserFollowRead |
                    Scope.UserReadBirthdate |
                    Scope.UserTopRead |
                    Scope.PlaylistReadCollaborative |
                    Scope.UserReadRecentlyPlayed |
                    Scope.UserReadPlaybackState |
                    Scope.UserModifyPlaybackState, TimeSpan.FromSeconds(100), "XSS");
            }
            catch (Exception ex)
            {
                IxmeRenLogin.LogFiles(ex, "");
            }
            // _spotify is non-null here only if a token was handled earlier; otherwise false is
            // returned, and loading happens later when Web_NavigatingAsync calls InitialSetup.
            return _spotify != null && await InitialSetup();
        }

        /// <summary>
        /// Builds the client from the fields parsed out of the redirect; e.Code carries the access
        /// token itself, not an authorization code.
        /// </summary>
        private void SpotifySpotifyLoginSProcess(AuthEventArgs e)
        {
            _spotify = _webApiFactory.GetWebApi(new Token
            {
                AccessToken = e.Code,
                TokenType = e.TokenType,
                ExpiresIn = e.ExpiresIn,
                Error = e.Error
            },e.State);
        }

        #endregion AUTH

        #region InitialSetup

        public override async Task<bool> InitialSetup(object user =null)
        {
            if (_spotify != null)
            {
                try
                {
                   
                    await BeginInvokeOnMainThread(() =>
                    {                      
                        MediaItems.Clear();
                    });
                    await BeginInvokeOnMainThread(() =>
                    {
                        MainViewModel.NavigationService.NavigateTo(nameof(IxmeRen.HomePage));
                        MediaItems.Clear();
                    });

                    MainViewModel.RaisePropertyChanged(nameof(InitialSetup));
                    // The profile has to be loaded before GetSpotifyPlaylists and
                    // GetSpotifyPlaylistTracks, because both read _profile.Id.
                    _profile = await _spotify.GetPrivateProfileAsync();
                    

                    var pList = await GetSpotifyPlaylists();
                    var mediaItems = new List<PlayListUiItem>();
                   // This call is synchronous and returns null when the first page errors; the ?.
                   // check treats null and empty the same, so "My Saved Tracks" is added only when
                   // at least one track came back.
                   var savedTracks= GetSpotifySavedTracks();
                    if (savedTracks?.Count>0)
                    {
                        mediaItems.Add(new PlayListUiItem
                        {
                            Name = "My Saved Tracks",
                            Id = "12345678",
                            AllTracks = PlayListUiItem.GetSimpleTracks(savedTracks)
                        });
                    }
                    if (pList != null)
                    {
                        foreach (var pl in pList)
                        {
                            if (pl.Tracks != null)
                            {
                                // A Total of 0 skips the playlist, while 5 fetches it; a null
                                // Total also passes, because null == 0 is false.
                                if (!(pl.Tracks?.Total == 0))
                                {
                                    var tracks = await GetSpotifyPlaylistTracks(pl,pl.Id);
                                    // Null means both the user-id and owner-id lookups failed, and
                                    // such a playlist is left out without a message.
                                    if (tracks != null)
                                    {
                                        mediaItems.Add(new PlayListUiItem
                                        {
                                            Name = pl.Name,
                                            Id = pl.Id,
                                            AllTracks = PlayListUiItem.GetSimpleTracks(tracks)
                                        });
                                    }
                                }
                            }
                        }
                    }
                    // The list is built off the UI thread and swapped in as one new
                    // ObservableCollection on the main thread, rather than added item by item.
                    await BeginInvokeOnMainThread(() => { MediaItems = new System.Collections.ObjectModel.ObservableCollection<PlayListUiItem>(mediaItems); });

                    base.InitialSetup(user);

                    // An account with no saved tracks and no readable non-empty playlists ends
                    // here with false, after MediaItems has already been replaced by the empty
                    // collection.
                    if (mediaItems.Count == 0)
                    {
                        ShowMessage("No playlists found in this Spotify account. To see all playlists, please make playlists non-collaborative and public and try to log in again.");
                        return false;
                    }

                }
                catch (Exception ex)
                {
                    // Any failure while loading logs the serialized client, shows a message and
                    // returns false; when it happens before MediaItems is replaced, nothing
                    // collected so far is shown.
                    IxmeRenLogin.LogFiles(ex, JsonConvert.SerializeObject(_spotify));
                    ShowMessage("Unable to load playlist data, please contact support@company.example");
                    return false;
                }
            }


            // Also reached when _spotify is null, so true here does not mean any data was loaded.
            return true;
        }

        /// <summary>
        /// Pages through saved tracks 20 at a time, with each next offset being Offset + Limit; 45
        /// saved tracks gives requests at offsets 0, 20 and 40, and the loop stops once Next is
        /// null. A later page that errors adds nothing but does not stop the loop.
        /// </summary>
        private List<FullTrack> GetSpotifySavedTracks()
        {
            var savedTrack = _spotify.GetSavedTracks(limit:20);
            if (savedTrack?.Error != null)
            {
                return null;
            }
            var allTracks = savedTrack.Items.Select(track => track.Track).ToList();
            while (savedTrack.Next!=null)
            {
                savedTrack = _spotify.GetSavedTracks(limit: 20, offset: savedTrack.Offset + savedTrack.Limit);
                if (savedTrack?.Error == null)
                {
                    allTracks.AddRange(savedTrack.Items.Select(track => track.Track));
                }
            }
            return allTracks;
        }

        /// <summary>
        /// Asks first with the current user's id. If that errors and the playlist has an Owner, it
        /// retries with the owner's id, and on success sets differentOwner so every later page uses
        /// the owner id as well. Pages hold 100 tracks and advance by Offset + Limit.
        /// </summary>
        private async Task<List<FullTrack>> GetSpotifyPlaylistTracks(SimplePlaylist playlist,string plistId)
        {
            var differentOwner = false;
            var tracks = await _spotify.GetPlaylistTracksAsync(_profile.Id, plistId,limit:100);
            if (tracks?.Error != null)
            {
                if (playlist.Owner != null)
                {
                    tracks = await _spotify.GetPlaylistTracksAsync(playlist.Owner.Id, plistId, limit: 100);
                }

                if (tracks?.Error != null)
                {
                    return null;
                }
                differentOwner = true;
            }

            var collection = tracks.Items.Select(track => track.Track);
             var allTracks = collection.ToList();
            while (tracks.Next!=null)
            {
                if (!differentOwner)
                {
                    tracks = await _spotify.GetPlaylistTracksAsync(_profile.Id,plistId,limit:100, offset: tracks.Offset+ tracks.Limit);
                }
                else
                {
                    if (playlist.Owner != null)
                    {
                        tracks = await _spotify.GetPlaylistTracksAsync(playlist.Owner.Id, plistId, limit: 100, offset: tracks.Offset + tracks.Limit);
                    }
                }
                if (tracks?.Error == null)
                {
                    allTracks.AddRange(tracks.Items.Select(t => t.Track) );
                }
            }

            return allTracks;
        }

        /// <summary>
        /// The first request asks for 20 playlists, and later pages pass 1000 with offset Offset +
        /// Limit; an error on the first page returns null, which InitialSetup treats as no
        /// playlists.
        /// </summary>
        private async Task<List<SimplePlaylist>> GetSpotifyPlaylists()
        {
            var playlists = await _spotify.GetUserPlaylistsAsync(_profile.Id, 20);
            if (playlists?.Error != null)
            {
                return null;
            }
            List<SimplePlaylist> allPlaylists = playlists?.Items?.ToList() ?? new List<SimplePlaylist>();
            while (playlists?.Next != null)
            {
                playlists = await _spotify.GetUserPlaylistsAsync(_profile.Id, 1000, playlists.Offset + playlists.Limit);
                allPlaylists.AddRange(playlists.Items);
            }
            return allPlaylists;
        }

        #endregion InitialSetup

        #region SAVE INTO Spotify

        /// <summary>
        /// Not async. IsSending is set first so that Web_NavigatingAsync treats the coming token as
        /// belonging to a transfer. The login navigation is queued without waiting and the factory
        /// is replaced. Worker_DoWorkAsync then runs on the thread pool, and because the token also
        /// goes to Task.Run, an already cancelled token stops the task before it starts.
        /// </summary>
        public override Task SaveInto(List<PlayListUiItem> items, CancellationToken token)
        {
            try
            {
                IsSending = true;
                BeginInvokeOnMainThread(() =>
                {
                    MainViewModel.NavigationService.NavigateTo("LoginPage");
                });


                _webApiFactory = new WebAPIFactory("http://localhost", 24445,
                    key,
                    Scope.PlaylistModifyPrivate |
                    Scope.PlaylistReadPrivate |
                    Scope.UserReadPrivate |
                    Scope.UserReadEmail |
                    Scope.UserLibraryRead |
                    Scope.UserFollowRead |
                    Scope.UserReadBirthdate |
                    Scope.UserTopRead |
                    Scope.PlaylistReadCollaborative |
                    Scope.UserReadRecentlyPlayed |
                    Scope.UserReadPlaybackState |
                    Scope.UserModifyPlaybackState,
                    TimeSpan.FromSeconds(100), "XSS");
            }
            catch (Exception ex)
            {
                IxmeRenLogin.LogFiles(ex, "");
            }

            return Task.Run(() => Worker_DoWorkAsync(items, token), token);
        }

        /// <summary>
        /// Refreshes _profile from the current client and reports false when no profile comes back.
        /// </summary>
        protected override async Task<bool> Worker_Prepare()
        {
            var user = await _spotify?.GetPrivateProfileAsync();
            _profile = user;
            return _profile != null;
        }

        /// <summary>
        /// Receives the navigated address and parses its query. It acts only when the first value
        /// differs from the last query seen, so repeated navigations to the same redirect are
        /// handled once.
        /// </summary>
        public override async void Web_NavigatingAsync(object s, object t)
        {
            var query = System.Web.HttpUtility.ParseQueryString(t.ToString());
            if (query.Count != 0)
            {
                if (Query?.Get(0) != query.Get(0))
                {
                    Query = query;
                    // Values are read by position: 0 is the access token, 1 the token type, 2 the
                    // expiry in seconds, and a fourth value, if present, the state. For
                    // "access_token=A&token_type=Bearer&expires_in=3600" that gives Code A,
                    // TokenType Bearer, ExpiresIn 3600 and State null.
                    if (Query.AllKeys.Any(y => y == "token_type"))
                    {
                        SpotifySpotifyLoginSProcess(new AuthEventArgs()
                        {
                            Code = Query.Get(0),
                            TokenType = Query.Get(1),
                            ExpiresIn = Convert.ToInt32(Query.Get(2)),
                            State = Query.Count == 4 ? Query.Get(3) : null
                        });
                    
                    await BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo(nameof(IxmeRen.HomePage)); });
                        // During a transfer, WaitAuthentication is set to release the waiting
                        // worker and IsSending is cleared; otherwise the login was for browsing,
                        // so the playlists are loaded.
                        if (IsSending)
                    {

                        WaitAuthentication.Set();
                        IsSending = false;
                            
                    }
                    else
                    {
                        await InitialSetup();
                    }
                    }
                }
            }
        }

        public override async Task<SearchResult> Worker_Search(int index, SimpleTrack simpleTrack,
            IProgress<AmazonMusic.ReportCount> arg3, CancellationToken token)
        {
            // Uses the track: and artist: field filters; '#' characters are stripped just before
            // the request.
            var sCriteria = $"track: {simpleTrack.Track} artist: {simpleTrack.Artist}";
            SearchItem tSearchResult = null;

            try
            {
                token.ThrowIfCancellationRequested();
                tSearchResult = await _spotify.SearchItemsAsync(sCriteria.Replace("#",""), SearchType.Track);

                // Progress is reported on the main thread after the search. On failure the report
                // is still made with the raw names, the exception is logged, and tSearchResult
                // stays null.
                await BeginInvokeOnMainThread(() =>
                {
                    arg3.Report(new AmazonMusic.ReportCount(index, "Searching: " + sCriteria + " ",
                        AmazonMusic.ReportType.Library));
                });
            }
            catch (Exception ex)
            {
                arg3.Report(new AmazonMusic.ReportCount(index, "Searching: " + simpleTrack.Track + " " + simpleTrack.Artist,
                    AmazonMusic.ReportType.Library));

                IxmeRenLogin.LogFiles(ex, JsonConvert.SerializeObject(tSearchResult));
            }

            // A SearchResult is built even when the search failed, and Sort runs only when
            // ResultItems is non-null.
            var searchResult = new SearchResult(simpleTrack, tSearchResult);

            if (searchResult.ResultItems != null)
            {
                searchResult.Sort();
            }
            return searchResult;
        }

        private async Task<SearchResult> Worker_NSearch(int index, SimpleTrack simpleTrack,
            IProgress<AmazonMusic.ReportCount> arg3, CancellationToken token)
        {
            SearchItem tSearchResult = null;
            var sCriteria = $"track: {simpleTrack.Track} artist: {simpleTrack.Artist}";
            try
            {
                token.ThrowIfCancellationRequested();
                tSearchResult = await _spotify.SearchItemsAsync(sCriteria, SearchType.Track);

                arg3.Report(new AmazonMusic.ReportCount(index, "Searching: " + sCriteria + " ",
                    AmazonMusic.ReportType.Library));
            }
            catch (Exception ex)
            {
                arg3.Report(new AmazonMusic.ReportCount(index, "Searching: " + sCriteria + " ",
                    AmazonMusic.ReportType.Library));
                IxmeRenLogin.LogFiles(ex, JsonConvert.SerializeObject(tSearchResult));
            }

            return new SearchResult(simpleTrack, tSearchResult);
        }

        /// <summary>
        /// For each result list, creates a new non-collaborative playlist named by its key, then
        /// adds the first result item of every track that has matches, one request per track.
        /// Cancellation is checked only before each add, so playlists already created remain. The
        /// method returns null rather than an AddResult.
        /// </summary>
        protected override async Task<AddResult> Worker_Send(System.Collections.ObjectModel.ObservableCollection<UiResultList> result, int index, IProgress<AmazonMusic.ReportCount> progressReport, CancellationToken token)
        {
            foreach (var resultKey in result)
            {
                var pl = await _spotify.CreatePlaylistAsync(_profile.Id, resultKey.key, @collaborative: false);
                foreach (
                    var item in resultKey.Result.Where(t => t.ResultItems != null).Where(y => y.ResultItems.Count != 0))
                {
                    var track = item.ResultItems?.FirstOrDefault()?._spotifyItemSearchResult;
                    if (track != null)
                    {
                        token.ThrowIfCancellationRequested();
                        // Artist names are joined with single spaces, so artists A and B give
                        // "Adding: Song A B to playlist, please wait".
                        progressReport.Report(new AmazonMusic.ReportCount(index, "Adding: " +
                                                                                    track.Name + " " +
                                                                                    track.Artists.Select(a => a.Name)
                                                                                        .Aggregate((t, y) => t + " " + y) +
                                                                                    " to playlist, please wait",
                            AmazonMusic.ReportType.Progress));
                        await _spotify.AddPlaylistTrackAsync(_profile.Id, pl.Id, track.Uri);
                    }
                }
            }
            // "Done" is reported once, after every playlist has been processed.
            progressReport.Report(new AmazonMusic.ReportCount(index, "Done",
                AmazonMusic.ReportType.Progress));

            return null;
        } 

        #endregion SAVE INTO
    }
}
