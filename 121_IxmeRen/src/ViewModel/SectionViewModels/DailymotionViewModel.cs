/*
 * Drives the Dailymotion section: the constructor builds one Playlists tab whose "Reload" task and
 * "Open" command point at methods here, and playlists are loaded through the stored API client
 * into that tab. Selecting the service navigates home, then either sends the user to the login
 * page when no client is stored or loads playlists. Web_NavigatingAsync receives the client after
 * login, marks the section logged in, and either releases a waiting operation or loads playlists,
 * so it must run before any load can succeed.
 */
using IxmeRen.Dailymotion;
using IxmeRen.Dailymotion.Entity;
using IxmeRen.Data.Api;
using IxmeRen.Enum;
using IxmeRen.Model;
using IxmeRen.ViewModel.Base;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public class DailymotionViewModel : SectionViewModelBase
    {
        #region Fields (6) 
        /// <summary>
        /// Null until Web_NavigatingAsync stores it; IsServiceSelectedAsync treats null as "login
        /// needed".
        /// </summary>
        private DailymotionApi _dailymotionApi;
        #endregion Fields 

        #region Constructors (1) 

        public DailymotionViewModel(MainViewModelBase m)
            : base(m)
        {
            Title = "Dailymotion";
            RegState = RegistrationState.Unlogged;
            SourceType = DataSource.Dailymotion;
            LogoKey = LogoStyleKey.DailymotionLogo;
            CurrentVMType = VmType.Service;
            Url = "https://www.dailymotion.com/oauth/authorize?response_type=code&client_id=YOUR_CLIENT_ID&redirect_uri=https://auth.example/cl";

            var command_TaskItems = new List<Command_TaskItem>
            {
                new Command_TaskItem("Open", Command_OpenPlaylist),
            };

            // The tab gets no task items, one "Open" command, and "Reload" wired to
            // Initial_Update_Playlist as its initial task; the last two arguments are null.
            var tabViewModelBase = new TabViewModelBase(m,
                                                        TabsKey.Playlists,
                                                        LwTabStyleKey.ItemStylePlaylists,
                                                        new List<TaskBase_TaskItem>(),
                                                        command_TaskItems,
                                                        new Initial_TaskItem("Reload", Initial_Update_Playlist),
                                                        null,
                                                        null);
            Tabs.Add(tabViewModelBase);
        }

        #endregion Constructors 

        #region Methods (6) 

        /// <summary>
        /// Updates the playlists
        /// </summary>
        /// <param name="forceUpdate">Force update</param>
        private async Task<bool> Initial_Update_Playlist(bool forceUpdate = false)
        {
            try
            {
                MainViewModel.LoadingText = IxmeRenConfig.PlayListLoading;

                // Cache check: with, say, 5 items already shown and forceUpdate false, this
                // returns true without fetching.
                if (SelectedTab.MediaItems.Count != 0 && !forceUpdate)
                {
                    return true;
                }

                // The clear and the later swap are queued to the main thread, so the count checks
                // below read whichever collection is current when they run.
                BeginInvokeOnMainThread(() => SelectedTab.MediaItems.Clear());

                MainViewModel.RaisePropertyChanged(nameof(Initial_Update_Playlist));

                var Items = new List<IxmeRenPlayList>();

                // A null _dailymotionApi makes this throw; the catch below logs it, reports the
                // failure and returns false.
                var playlistdailys = await _dailymotionApi.GetPlayListsAsync();

                // A null result is handled like an empty list and ends in NoPlaylistsFound.
                if (playlistdailys != null)
                {
                    foreach (PlaylistDaily item in playlistdailys)
                    {
                        var ixmeRenSimpleTracks = IxmeRenPlayList.GetIxmeRenSimpleTracks(item.TrackDailys);
                        var tmp = IxmeRenPlayList.GetIxmeRenPlayList(item.Title, item.Id, ixmeRenSimpleTracks, DataSource.Dailymotion, item);
                        Items.Add(tmp);
                    }
                }

                BeginInvokeOnMainThread(() => SelectedTab.MediaItems = new System.Collections.ObjectModel.ObservableCollection<IxmeRenItemBase>(Items));

                // Initial_Setup calls this method again without forceUpdate. It is only called
                // when the tab already has items, so that call returns early. Whether the new
                // list has landed depends on when the queued swap runs.
                if (SelectedTab.MediaItems.Count != 0)
                    await Initial_Setup().ConfigureAwait(false);

                // Checks the fetched list rather than the tab, so zero playlists reports "none
                // found" while the queued swap installs an empty collection.
                if (Items.Count == 0)
                {
                    NoPlaylistsFound();
                }
            }
            catch (Exception ex)
            {
                IxmeRenLogin.LogFiles(ex);
                UnableToLoadPlaylists(ex);
                return false;
            }
            return true;
        }

        public override async Task<bool> IsServiceSelectedAsync()
        {
            try
            {
                // Records this section as the one needing login before any navigation is queued.
                MainViewModel.NeedLogin = this;
                BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("HomePage"));
                if (_dailymotionApi == null)
                {
                    BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("LoginPage"));
                }
                else
                    await Initial_Setup().ConfigureAwait(false);

                // Every path, success included, returns false.
                return false;
            }
            catch (Exception ex)
            {
                IxmeRenLogin.LogFiles(ex);
                return false;
            }
        }

        /// <summary>
        /// forceUpdate stays false, so this loads only when the tab is empty.
        /// </summary>
        public Task<bool> Initial_Setup() => Initial_Update_Playlist();

        public override async Task Web_NavigatingAsync(object s, object t)
        {
            if (s != null)
            {
                // The cast throws if s is not a DailymotionApi; t is never read.
                _dailymotionApi = (DailymotionApi)s;
                BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("HomePage"));
                RegState = RegistrationState.Logged;
                // If another operation is waiting on authentication, signal it and clear the flag
                // instead of loading playlists here.
                if (IsSending)
                {
                    WaitAuthentication.Set();
                    IsSending = false;
                }
                else
                    await Initial_Setup().ConfigureAwait(false);
            }
        }
    }

    #endregion Methods 
}
