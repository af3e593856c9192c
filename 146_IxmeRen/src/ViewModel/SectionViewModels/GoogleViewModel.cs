/*
 * Connects the Google Music section to the shared transfer workflow. A login page hands over an
 * authenticated GoogleMusicApi through Web_Navigated, and RunAuthentication or SaveInto route to
 * that page while _googleApi is still null. InitialSetup reads every playlist and all of its
 * entries into MediaItems. The two search tasks look up each source track by title and artist.
 * Worker_Send then creates the target playlists and adds the matched store ids.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GalaSoft.MvvmLight.Threading;
using GoogleMusicAPI;
using GoogleMusicAPI.Objects;
using IxmeRen.Data.Api;
using IxmeRen.Model;
using IxmeRen.ViewModel.Base;
using Newtonsoft.Json;
using AmazonMusic;
using IxmeRen.Enum;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public sealed class GoogleViewModel : SectionViewModelBase
    {
        /// <summary>
        /// Null until Web_Navigated stores the login result, and every method that uses the API
        /// checks it or assumes it is set.
        /// </summary>
        private GoogleMusicApi _googleApi;

        public GoogleViewModel(MainViewModel m) : base(m)
        {
            Title = "Google Music";
            LoadBT = "Login Google";
            SourceType = DataSource.Google;
            LogoKey = "PlayMusicLogo";
            // Both tasks run the same search; the quick one skips sorting the results.
            SearchMetods.Add(new SimpleSearchTask("Quick transfer", SourceType, Worker_NSearch));
            SearchMetods.Add(new SimpleSearchTask("Normal transfer", SourceType, Worker_Search));
        }

        public override async Task<bool> RunAuthentication()
        {
            // Recording this section as the one waiting for login lets the login flow return to
            // it.
            MainViewModel.NeedLogin = this;
            await BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("HomePage"));
            if (_googleApi == null)
                await BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("GoogleLoginPage"));
            else
                await InitialSetup(_googleApi);
            // Always returns false; any loading is reported through InitialSetup and MediaItems
            // instead.
            return false;
        }

        /// <summary>
        /// The login argument is ignored and the stored _googleApi is used. Returns true only when
        /// at least one playlist was loaded, and any exception shows an error box, is logged, and
        /// returns false.
        /// </summary>
        public override async Task<bool> InitialSetup(object login)
        {
            GetPlaylistsResponse playlistsGoogle = null;
            try
            {
                // Clearing first keeps playlists from a previous load from being duplicated.
                await BeginInvokeOnMainThread(() => MediaItems.Clear());

                if (_googleApi == null)
                {
                    IxmeRenLogin.LogFiles(new Exception("_googleApi null"), JsonConvert.SerializeObject(_googleApi));
                    return false;
                }

                playlistsGoogle = _googleApi.GetPlaylists();


                if (playlistsGoogle == null)
                {
                    IxmeRenLogin.LogFiles(new Exception("playlistsGoogle null"), JsonConvert.SerializeObject(_googleApi));
                    MessageBox.Show(new Form {TopMost = true},
                        "Unable to load playlist data, please contact support@helpdesk.example");
                    return false;
                }

                MainViewModel.RaisePropertyChanged("InitialSetup");
                // Entries come a page at a time and are grouped by playlistId below; each reply's
                // nextPageToken asks for the next page, until a reply has none.
                var playlistEntries = _googleApi.GetPlaylistEntries(1000, "");

                if (playlistEntries == null)
                {
                    IxmeRenLogin.LogFiles(new Exception("playlistEntries null"), JsonConvert.SerializeObject(_googleApi));
                    MessageBox.Show(new Form {TopMost = true},
                        "Unable to load playlist entries, please contact support@helpdesk.example");
                    return false;
                }
                // Example: with 2500 entries the first call returns 1000, the loop fetches two
                // more pages of 1000 and 500, and stops when the last reply has an empty token.
                var entries = playlistEntries.data.items.ToList();
                for (var page = playlistEntries; !string.IsNullOrEmpty(page.nextPageToken);)
                {
                    page = _googleApi.GetPlaylistEntries(1000, page.nextPageToken);
                    entries.AddRange(page.data.items);
                }
                foreach (var playlist in playlistsGoogle.data.items)
                {
                    // Each playlist scans the whole entry list, so a playlist with no matching
                    // entries gets an empty track list.
                    var trackslist = entries.Where(s => s.playlistId == playlist.id)
                                                               .Select(v => new SimpleTrack(v)).ToList();
                    await BeginInvokeOnMainThread(() => MediaItems.Add(new PlayListUiItem
                    {
                        Name = playlist.name,
                        Id = playlist.id,
                        AllTracks = new List<SimpleTrack>(trackslist)
                    }));
                }


                base.InitialSetup(null);
                if (MediaItems.Count == 0)
                {
                    MessageBox.Show(new Form() {TopMost = true}, "No playlists found in this Google account");
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    MessageBox.Show(new Form() {TopMost = true},
                        "Unable to load playlist data, please contact support@helpdesk.example");
                });
                IxmeRenLogin.LogFiles(e, JsonConvert.SerializeObject(playlistsGoogle));
                return false;
            }
        }

        public override Task SaveInto(List<PlayListUiItem> items, CancellationToken token)
        {
            // IsSending stays true while the login page is open, which tells Web_Navigated to
            // release the waiting send instead of reloading playlists.
            IsSending = true;
            if (_googleApi == null)
            {
                BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("GoogleLoginPage"));
            }
            else
            {
                WaitAuthentication.Set();
                IsSending = false;
            }
            // Unwrap makes the returned task finish when the async worker finishes, not when it
            // merely starts.
            return Task.Factory.StartNew(() => Worker_DoWorkAsync(items, token), TaskCreationOptions.LongRunning).Unwrap();
        }

        protected override async Task<bool> Worker_Prepare()
        {
            // No extra preparation is needed before sending.
            return true;
        }

        public override void Web_NavigatingAsync(object s, object t)
        {
            throw new NotImplementedException();
        }

        public override async Task Web_Navigated(object s, object t)
        {
            // The sender is the authenticated API object handed over by the login page.
            _googleApi = (GoogleMusicApi)s;
            await BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("HomePage"));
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



        public override async Task<SearchResult> Worker_Search(int index, SimpleTrack simpleTrack, IProgress<ReportCount> arg3, CancellationToken token)
        {


            var searchPhrase = string.Empty;
            
            // Example: track "Don't Stop" by "Queen" becomes the phrase "Don\'t Stop Queen".
            searchPhrase = (simpleTrack.Track + " " + simpleTrack.Artist).Replace("'", "\\'");
            SearchEntry searchRequest = null;
            try
            {
                // Cancellation and search failures are caught and logged, so the method still
                // returns a SearchResult built from a null response.
                token.ThrowIfCancellationRequested();
                searchRequest = _googleApi.Search(searchPhrase, 5);
                
                arg3.Report(new ReportCount(index, "Searching: " + searchPhrase + " ", ReportType.Search));
            }
            catch (Exception e)
            {
                IxmeRenLogin.LogFiles(e, JsonConvert.SerializeObject(searchRequest));
            }

            var sr = new SearchResult(simpleTrack, searchRequest);
            // Sorting happens only when there are results to order.
            if (sr.ResultItems != null)
                sr.Sort();
            return sr;
        }

        private async Task<SearchResult> Worker_NSearch(int index, SimpleTrack simpleTrack, IProgress<ReportCount> arg3, CancellationToken token)
        {
            var searchPhrase = string.Empty;
            searchPhrase = (simpleTrack.Track + " " + simpleTrack.Artist).Replace("'", "\\'");
            SearchEntry searchRequest = null;
            try
            {
                token.ThrowIfCancellationRequested();
                searchRequest = _googleApi.Search(searchPhrase, 5);
                arg3.Report(new ReportCount(index, "Searching: " + searchPhrase + " ", ReportType.Search));
            }
            catch (Exception e)
            {
                IxmeRenLogin.LogFiles(e, JsonConvert.SerializeObject(searchRequest));
            }

            // Unlike Worker_Search, the results are returned unsorted.
            var sr = new SearchResult(simpleTrack, searchRequest);

            return sr;
        }

        protected override async Task<AddResult> Worker_Send(ObservableCollection<UiResultList> result,
            int index,
            IProgress<ReportCount> progressReport, CancellationToken token)
        {
            foreach (UiResultList uiResultList in result)
            {
                // Each result list becomes a new playlist named after its key, and its id is read
                // from the first mutate response below.
                var createPlaylistResult = _googleApi.AddPlaylist(uiResultList.key);

                // Takes the store id of the top-ranked match for each track, skips tracks with no
                // match or no store id, and removes duplicates so each song is added once.
                var ids = uiResultList.Result.Select(y => y.ResultItems?.FirstOrDefault()?._googleSearchResult.storeId)
                    .Where(t => t != null)
                    .Distinct()
                    .ToList();


                // Ids are sent in chunks produced by splitList with a size of 50, and cancellation
                // is checked before each chunk.
                foreach (var itemlist in splitList(ids, 50))
                {
                    token.ThrowIfCancellationRequested();
                    progressReport.Report(new ReportCount(index, "Adding tracks to playlist, please wait",
                        ReportType.Downloading));

                    var addTracksToPlaylist = _googleApi.AddTracksToPlaylist(itemlist.ToArray(),
                        createPlaylistResult.mutate_response[0].id, "",
                        "");

                    progressReport.Report(new ReportCount(index, "Done",
                        ReportType.Downloading));
                }
            }
            // Always null; progress is reported only through progressReport.
            return null;
        }
    }
}
