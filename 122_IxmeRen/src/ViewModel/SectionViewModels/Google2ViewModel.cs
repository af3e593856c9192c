/*
 * Connects a Google Music account to the section. It builds an OAuth sign-in URL and loads the
 * account's playlists, plus a "My Tracks" list, into MediaItems. It then searches the service for
 * each track and creates playlists from the first match of each result. RunAuthentication opens
 * LoginPage when no access token is held, or loads the playlists straight away. Web_Navigated
 * passes its first argument to GMusic.Authorize, then either releases a waiting transfer through
 * WaitAuthentication and IsSending, or runs InitialSetup. SaveInto sets IsSending before checking
 * for a token, which is how Web_Navigated can tell a pending transfer from a fresh sign-in.
 */
using IxmeRen.ViewModel.Base;
using ReportCount = AmazonMusic.ReportCount;
using ReportType = AmazonMusic.ReportType;

namespace IxmeRen.ViewModel.SectionViewModels
{
    using PlayMusic;
    using PlayMusic.Models;
    using PlayMusic.Models.ResponseData;
    using PlayMusic.Models.ResponseModel;
    using PlayMusic.Services;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using IxmeRen.Data.Api;
    using IxmeRen.Enum;
    using IxmeRen.Model;

    /// <seealso cref="IxmeRen.ViewModel.Base.SectionViewModelBase" />
    public sealed class Google2ViewModel : SectionViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Google2ViewModel"/> class.
        /// </summary>
        /// <param name="m">The Main ViewModelbase.</param>
        public Google2ViewModel(MainViewModelBase m) : base(m)
        {
            Title = "Google Music";
            LoadBT = "Login Google";
            SourceType = DataSource.GoogleMusic;
            LogoKey = "PlayMusicLogo";
            // The URL asks for an authorization code with offline access. Web_Navigated later
            // passes its first argument, as a string, to GMusic.Authorize.
            Url = $"https://accounts.google.com/o/oauth2/v2/auth?client_id={GMusicAppModel.ClientID}&redirect_uri={GMusicAppModel.RedirectURI}&scope={GMusicAppModel.Scope}&access_type=offline&response_type=code";
            // "Quick transfer" runs Worker_NSearch, which keeps the results in the order the
            // service returned them; "Normal transfer" runs Worker_Search, which also sorts them.
            SearchMetods.Add(new SimpleSearchTask("Quick transfer", SourceType,
                 Worker_NSearch, true));
            SearchMetods.Add(new SimpleSearchTask("Normal transfer", SourceType,
                 Worker_Search, true));
        }

        /// <summary>
        /// Runs the authentication.
        /// </summary>
        public override async Task<bool> RunAuthentication()
        {

            MainViewModel.NeedLogin = this;

            // HomePage is always shown first, and LoginPage is opened on top of it only when there
            // is no access token yet.
            await BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("HomePage"); });
            if (GMusicAppModel.AuthCredentials.AccessToken == null)
            {

                await BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("LoginPage"); });
            }
            else
            {
                // With an access token already held, the sign-in page is skipped and the playlists
                // are loaded at once.
                await InitialSetup(null);
            }

            // Returns false on every path, whatever InitialSetup returned.
            return false;
        }

        /// <summary>
        /// Initials the setup.
        /// </summary>
        /// <param name="login"></param>
        public override async Task<bool> InitialSetup(object login)
        {

            try
            {
                // The two requests run one after the other; any exception from either one, or from
                // a null response, is caught below and shown as a load error.
                var playlistsResponse = await GMusic.GetPlaylists();
                var musicResponse = await GMusic.GetTracks();

                List<PlayListUiItem> Items = new List<PlayListUiItem>();


                // A null Value list is skipped, so an account without playlists can still show "My
                // Tracks".
                List<PlaylistData> playlists = playlistsResponse.Value;
                List<TrackData> tracks = musicResponse.Value;
                await BeginInvokeOnMainThread(() =>
                {
                    MediaItems.Clear();
                });
                if (playlists != null)
                {
                    foreach (PlaylistData playlist in playlists)
                    {
                        Items.Add(new PlayListUiItem
                        {
                            Name = playlist.Name,
                            Id = playlist.Id,
                            AllTracks = PlayListUiItem.GetSimpleTracks(playlist.Tracks)
                        });
                    }
                }

                if (tracks != null)
                {
                    // The library tracks are added last, as a pseudo-playlist with an empty Id.
                    Items.Add(new PlayListUiItem
                    {
                        Name = "My Tracks",
                        Id = "", //No Id for music tracks
                        AllTracks = PlayListUiItem.GetSimpleTracks(tracks)
                    });
                }
                // The whole collection is replaced on the main thread instead of items being added
                // to the bound one.
                await BeginInvokeOnMainThread(() => { MediaItems = new ObservableCollection<PlayListUiItem>(Items); });
                base.InitialSetup(null);
                // The message appears only when neither playlists nor tracks came back, and the
                // method still returns true.
                if (Items.Count == 0)
                    ShowMessage("No playlists found in this Google Music account");
            }
            catch (Exception e)
            {

                // Unlike the search methods, this catch does not log the exception.
                ShowMessage("Unable to load playlist data, please contact support@ixmeren.example");
                return false;
            }

            return true;

        }

        /// <summary>
        /// saves playlist to mediastore
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="token">The token.</param>
        public override Task SaveInto(List<PlayListUiItem> items, CancellationToken token)
        {
            // IsSending is set before the token check, so if sign-in is needed, Web_Navigated
            // releases the waiting worker instead of reloading playlists.
            IsSending=true;

            if (GMusicAppModel.AuthCredentials.AccessToken == null)
            {
                // Not awaited; the worker below starts while the login page is still opening.
                BeginInvokeOnMainThread(() =>
                {
                    MainViewModel.NavigationService.NavigateTo("LoginPage");
                });
            }
            else
            {
                // With a token present, the worker is released at once and the flag is cleared.
                WaitAuthentication.Set();
                IsSending = false;
            }
            // LongRunning gives the worker its own thread because it may block waiting for
            // sign-in. The returned task finishes once all the work of Worker_DoWorkAsync is done.
            return Task.Factory.StartNew(() => Worker_DoWorkAsync(items, token), TaskCreationOptions.LongRunning).Unwrap();
        }

        protected override async Task<bool> Worker_Prepare()
        {
            return true;
        }

        /// <summary>
        /// Webs the navigated.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <param name="t">The t.</param>
        public override async Task Web_Navigated(object s, object t)
        {
            await BeginInvokeOnMainThread(() =>
            {
                MainViewModel.NavigationService.NavigateTo("HomePage");
            });
            // If authorization fails, the app stays on HomePage and nothing else runs.
            if (await GMusic.Authorize((string)s))
            {
                if (IsSending)
                {
                    WaitAuthentication.Set();
                    IsSending = false;
                }
                else
                {
                    await InitialSetup(s);
                }
            }
        }

        /// <summary>
        /// Workers the search.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="simpleTrack">The simple track.</param>
        /// <param name="arg3">The arg3.</param>
        /// <param name="token">The token.</param>
        public override async Task<SearchResult> Worker_Search(int index, SimpleTrack simpleTrack, IProgress<ReportCount> arg3, CancellationToken token)
        {
            // The query is the track then the artist, separated by a space, e.g. "Yesterday
            // Beatles".
            string sCriteria = string.Empty;
            sCriteria = simpleTrack.Track + " " + simpleTrack.Artist;
            SearchResponse searchResponse = null;
            try
            {
                searchResponse = await HttpService.Search(sCriteria);
                // Progress is reported after the search returns, not before it.
                arg3.Report(new ReportCount
                    ( index,message: "Searching: " + sCriteria + " ") );
                // A null response, or one with no entries, falls through to the null return.
                if (searchResponse?.Entries != null && searchResponse.Entries.Count > 0)
                {
                    SearchResult searchResult = new SearchResult(simpleTrack, searchResponse);
                    if (searchResult.ResultItems != null)
                    {
                        searchResult.Sort();
                    }

                    return searchResult;
                }
            }
            catch (Exception e)
            {
                // The log holds the response serialized as JSON, which is "null" when the search
                // call itself threw.
                IxmeRenLogin.LogFiles(e, Newtonsoft.Json.JsonConvert.SerializeObject(searchResponse));
            }
            return null;
        }

        /// <summary>
        /// Workers the nsearch.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="simpleTrack">The simple track.</param>
        /// <param name="arg3">The arg3.</param>
        /// <param name="token">The token.</param>
        private async Task<SearchResult> Worker_NSearch(int index, SimpleTrack simpleTrack, IProgress<ReportCount> arg3, CancellationToken token)
        {
            string sCriteria = string.Empty;
            sCriteria = simpleTrack.Track + " " + simpleTrack.Artist;
            SearchResponse searchResponse = null;
            try
            {
                searchResponse = await HttpService.Search(sCriteria);
                arg3.Report(new ReportCount
                    (index, message: "Searching: " + sCriteria + " "));
                if (searchResponse?.Entries != null && searchResponse.Entries.Count > 0)
                {
                    // Same as Worker_Search, but without sorting.
                    return new SearchResult(simpleTrack, searchResponse);


                }
            }
            catch (Exception e)
            {
                IxmeRenLogin.LogFiles(e, Newtonsoft.Json.JsonConvert.SerializeObject(searchResponse));
            }
            return null;
        }

        /// <summary>
        /// Workers the send.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="index">The index.</param>
        /// <param name="progressReport">The progress.</param>
        /// <param name="token">The token.</param>
        protected override async Task<AddResult> Worker_Send(ObservableCollection<UiResultList> result, int index, IProgress<ReportCount> progressReport, CancellationToken token)
        {
            // One new playlist is created per UiResultList, named after its key.
            foreach (UiResultList resultKey in result)
            {

                string playlistId = await HttpService.CreatePlaylist(resultKey.key);
                // Null results are skipped, and each remaining one gives the Google track of its
                // first result item; this is null when ResultItems is null or empty.
                List<TrackData> trackDatas =
                    resultKey.Result.Where(p => p != null)
                        .Select(y => y.ResultItems?.FirstOrDefault()?._tgoogleSearchResult)
                        .ToList();

                // Cancellation is checked after the playlist is created, so a cancelled run can
                // leave an empty playlist behind.
                token.ThrowIfCancellationRequested();
                progressReport.Report(new ReportCount
                    (index, message: "Adding tracks to playlist, please wait", type: ReportType.SaveSong));
                await HttpService.AddTracksToPlaylist(playlistId, trackDatas.ToArray());
                progressReport.Report(new ReportCount
                    (index, message: "Done", type: ReportType.SaveSong));
            }

            // Returns null on completion.
            return null;
        }
    }
}
