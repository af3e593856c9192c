/*
 * Two section view models built on the shared section base. The first one logs in through a
 * session object and loads the user's playlists and favorite tracks into MediaItems. It then
 * searches each track through the client and writes the matches into newly created playlists.
 * Login finishes in Web_Navigated, which stores the session and client and then either releases a
 * pending transfer through WaitAuthentication or loads the library through InitialSetup. The
 * second view model only routes to its login page. After navigation it checks the license and
 * shows a purchase message when unlicensed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using AmazonMusic;
using IxmeRen.Model;
using IxmeRen.ViewModel.Base;
using Newtonsoft.Json;
using Tidl.Methods;
using Tidl.Models;
using Tidl.Models.Base;


namespace IxmeRen.ViewModel.SectionViewModels

{

    public class TidalViewModel : SectionViewModelBase

    {
        /// <summary>
        /// Client used by both search methods; in this class it is assigned only in Web_Navigated,
        /// while the session below serves library reads and playlist writes.
        /// </summary>
        public OpenTidlClient Api;
        public OpenTidlSession TidalLogin;

        public TidalViewModel(MainViewModelBase m) : base(m)
        {
            this.Title = "Tidal";
            this.LoadBT = "Login Tidal";
            this.SourceType = Enum.DataSource.Tidal;
            this.LogoKey = "TidalLogo";
            // The quick task uses Worker_NSearch, which returns results in service order; the
            // normal task uses Worker_Search, which also sorts them.
            SearchMetods.Add(new SimpleSearchTask("Quick transfer", SourceType, Worker_NSearch, true));
            SearchMetods.Add(new SimpleSearchTask("Normal transfer", SourceType, Worker_Search, true));
        }

        /// <summary>
        /// Marks this section as the one needing login and goes home first. It then opens the login
        /// page when no session exists, or reloads the library with the stored one. Both branches
        /// return false.
        /// </summary>
        public override async Task<bool> RunAuthentication()
        {
            MainViewModel.NeedLogin = this;

            await BeginInvokeOnMainThread(() =>
            {
                MainViewModel.NavigationService.NavigateTo("HomePage");
            });
            if (TidalLogin == null)
            {
                await BeginInvokeOnMainThread(() =>
                {
                    MainViewModel.NavigationService.NavigateTo("TidalLoginPage");
                });
            }
            else
            {
                await InitialSetup(TidalLogin);
            }

            return false;
        }

        /// <summary>
        /// Builds the list from favorite playlists, then user-created playlists, then one favorites
        /// entry with an empty Id. Each request asks for up to 9999 items from offset 0, one track
        /// request per playlist. On any exception it logs the serialized argument and returns
        /// false.
        /// </summary>
        public override async Task<bool> InitialSetup(object user)
        {
            try
            {
                await BeginInvokeOnMainThread(() =>
                {
                    MediaItems.Clear();
                });
                MainViewModel.RaisePropertyChanged("InitialSetup");
                var Items = new List<PlayListUiItem>();

                // The as-cast yields null for a non-session argument, so the next call throws and
                // the catch below returns false.
                TidalLogin = user as OpenTidlSession;
                var allNormalPlaylists = (await TidalLogin.GetFavoritePlaylists(9999)).Items;
                foreach (var oItem in allNormalPlaylists)
                {
                    var me1 = await TidalLogin.GetPlaylistTracks(oItem.Item.Uuid, 0, 9999);
                    // Playlist track entries are wrapped directly, while favorite entries are
                    // unwrapped through Item further down.
                    var Tracks1 = me1.Items.Select(v => new SimpleTrack(v)).ToList();
                    Items.Add(new PlayListUiItem()
                        {

                            Name = oItem.Item.Title,
                            Id = oItem.Item.Uuid,
                            AllTracks = new List<SimpleTrack>(Tracks1),
                        }
                    );
                }

                var allCreatedPlaylists = (await TidalLogin.GetUserPlaylists(9999)).Items;
                foreach (var oItem in allCreatedPlaylists)
                {
                    var me = await TidalLogin.GetPlaylistTracks(oItem.Uuid, 0, 9999);
                    var Tracks = me.Items.Select(v => new SimpleTrack(v)).ToList();

                    Items.Add(new PlayListUiItem()
                        {
                            Name = oItem.Title,
                            Id = oItem.Uuid,
                            AllTracks = new List<SimpleTrack>(Tracks),

                        }
                    );
                }
                var allFavorites = await TidalLogin.GetFavoriteTracks(9999);

                Items.Add(new PlayListUiItem()
                {
                    Name = "TidalFavorites",
                    Id = "",
                    AllTracks = new List<SimpleTrack>(allFavorites.Items.Select(v => new SimpleTrack(v.Item)).ToList()),

                });


                await BeginInvokeOnMainThread(() =>
                {
                    // Replaces the collection in one assignment on the UI thread, so bound views
                    // see one change instead of one per playlist.
                    MediaItems = new ObservableCollection<PlayListUiItem>(Items);
                });
                base.InitialSetup(user);
                if (Items.Count == 0)
                {
                    ShowMessage("No playlists found in this Tidal account");
                }
            }
            catch (Exception e)
            {
                IxmeRen.Data.Api.IxmeRenLogin.LogFiles(e, JsonConvert.SerializeObject(user));
                ShowMessage("Unable to load playlist data, please contact support@vendor.example");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Without a session, it opens the login page and leaves IsSending true, so Web_Navigated
        /// later sets WaitAuthentication. With a session, it sets the signal at once. In both cases
        /// the worker starts immediately. Unwrap hands back the inner task, so awaiting the result
        /// waits for the worker to finish and not just for it to start.
        /// </summary>
        public override Task SaveInto(List<PlayListUiItem> items, CancellationToken token)
        {
            IsSending = true;
            if (TidalLogin == null)
            {
                BeginInvokeOnMainThread(() =>
                {
                    { MainViewModel.NavigationService.NavigateTo("TidalLoginPage"); }
                });
            }
            else
            {
                WaitAuthentication.Set();
                IsSending = false;
            }
            return Task.Factory.StartNew(() => Worker_DoWorkAsync(items, token),
                TaskCreationOptions.LongRunning).Unwrap();
        }

        protected override async Task<bool> Worker_Prepare()
        {
            if (TidalLogin == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Direct casts: s must be the session and t the client, otherwise InvalidCastException is
        /// thrown.
        /// </summary>
        public override async Task Web_Navigated(object s, object t)
        {
            TidalLogin = (OpenTidlSession)s;
            Api = (OpenTidlClient)t;
            await BeginInvokeOnMainThread(() =>
            {
                MainViewModel.NavigationService.NavigateTo("HomePage");
            });

            // IsSending still true means a SaveInto call is waiting on the signal, so the transfer
            // is released instead of the library being reloaded.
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

        /// <summary>
        /// The query is track then artist, e.g. "Hello" and "Adele" give "Hello Adele", asking for
        /// 10 results from offset 0. Cancellation and search errors are both caught and logged, and
        /// no progress is reported for them. The returned result then wraps a null model.
        /// </summary>
        public override async Task<SearchResult> Worker_Search(int index, SimpleTrack simpleTrack, IProgress<ReportCount> arg3, CancellationToken token)
        {
            var sCriteria = string.Empty;

            sCriteria = simpleTrack.Track + " " + simpleTrack.Artist;
            SearchResultModel tSearchResult = null;
            try
            {
                token.ThrowIfCancellationRequested();
                tSearchResult = await Api.Search(sCriteria, SearchType.TRACKS, 0, 10);
                arg3.Report(new ReportCount(index, $"Searching: { sCriteria } ", ReportType.Track ));
            }
            catch (Exception e)
            {
                IxmeRen.Data.Api.IxmeRenLogin.LogFiles(e, JsonConvert.SerializeObject(tSearchResult));
            }

            var res = new SearchResult(simpleTrack, tSearchResult);
            res.Sort();

            return res;
        }

        /// <summary>
        /// Same query and error handling as Worker_Search, but the result is returned without
        /// sorting.
        /// </summary>
        private async Task<SearchResult> Worker_NSearch(int index, SimpleTrack simpleTrack, IProgress<ReportCount> arg3, CancellationToken token)
        {
            var sCriteria = string.Empty;

            sCriteria = simpleTrack.Track + " " + simpleTrack.Artist;
            SearchResultModel tSearchResult = null;
            try
            {
                token.ThrowIfCancellationRequested();
                tSearchResult = await Api.Search(sCriteria, SearchType.TRACKS, 0, 10);
                arg3.Report(new ReportCount(index, $"Searching: { sCriteria } ", ReportType.Track));
            }
            catch (Exception e)
            {
                IxmeRen.Data.Api.IxmeRenLogin.LogFiles(e, JsonConvert.SerializeObject(tSearchResult));
            }

            return new SearchResult(simpleTrack, tSearchResult);
        }

        /// <summary>
        /// For each result list, it creates a playlist named by the list key and skips tracks whose
        /// result list is empty. Null result lists pass this test and are dropped by the inner
        /// filter. The rest are added in batches of 50, each batch using the first match's id; e.g.
        /// 120 tracks go in as 50, 50 and 20.
        /// </summary>
        protected override async Task<AddResult> Worker_Send(ObservableCollection<UiResultList> result, int index, IProgress<ReportCount> progressReport, CancellationToken token)
        {

            foreach (var resultKey in result)
            {
                var pl = await TidalLogin.CreateUserPlaylist(resultKey.key);
                var etag = pl.ETag;
                progressReport.Report(new ReportCount(index, "Adding tracks to playlist, please wait", ReportType.Playlist));
                var splitList = SectionViewModelBase.splitList(resultKey.Result.Where(y => y.ResultItems?.Count != 0).ToList(), 50);

                foreach (var alistToAdd in splitList.ToList())
                {
                    token.ThrowIfCancellationRequested();

                    // Each add passes the ETag returned by the previous call, so the batches must
                    // run in order on the same playlist.
                    etag = (await TidalLogin.AddPlaylistTracks(pl.Uuid, etag, alistToAdd.Where(t => t.ResultItems != null).Select(t => t.ResultItems.FirstOrDefault()._tidlItemSearchResult.Id), 0))
                                .ETag;
                }
            }

            progressReport.Report(new ReportCount(index, "Done", ReportType.Playlist));
            return null;
        }

    }


    /// <summary>
    /// Login-only section: RunAuthentication opens its login page, and Worker_Prepare always
    /// returns false.
    /// </summary>
    public class YandexMusicViewModel : SectionViewModelBase
    {
        public YandexMusicViewModel(MainViewModelBase m) : base(m)
        {
            this.Title = "YandexMusic";
            this.LoadBT = "Login YandexMusic";
            this.SourceType = Enum.DataSource.YandexMusic;
            this.LogoKey = "YandexMusicLogo";
        }

        public override async Task<bool> RunAuthentication()
        {
            try
            {
                MainViewModel.NeedLogin = this;
                await BeginInvokeOnMainThread(() =>
                {
                    { MainViewModel.NavigationService.NavigateTo("YandexMusicLoginPage"); }
                });
                return false;
            }
            catch (Exception e)
            {
                IxmeRen.Data.Api.IxmeRenLogin.LogFiles(e, "");
                return false;
            }
        }

        protected override async Task<bool> Worker_Prepare()
        {
            return false;
        }

        public override Task Web_Navigated(object s, object t)
        {

            // When unlicensed, shows the purchase message and opens the purchase page through the
            // shell. The s and t arguments are not read.
            if (!IxmeRen.Data.Api.IxmeRenLogin.IsLicensed)
            {
                ShowMessage("Thank you for using IxmeRen!" + Environment.NewLine + "Please buy Ultimate edition to unlock this feature");
                Process.Start("https://vendor.example/premium");

            }

            // Returns an already completed task, so a caller that awaits this result continues
            // at once.
            return Task.FromResult(0);
        }

    }

}
