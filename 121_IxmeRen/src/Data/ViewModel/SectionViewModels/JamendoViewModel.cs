/*
 * Builds the Jamendo section with a single Playlists tab, whose reload fills the tab with the
 * signed-in user's playlists and their tracks. The constructor registers an Open command, a
 * transfer task and a Reload initializer, then fetches an auth code in the background and stores
 * it in Url. Selecting the section goes to the home page, then either to the login page when there
 * is no access token or straight to loading playlists. After web navigation, a pending send is
 * released through WaitAuthentication, or the playlists are reloaded. Every transfer entry point
 * here throws NotSupportedException.
 */
using GalaSoft.MvvmLight;
using IxmeRen.Core;
using IxmeRen.Data.Api;
using IxmeRen.Lib.JamendoAPI.Repository;
using IxmeRen.Data.Page;
using IxmeRen.Enum;
using IxmeRen.Model;
using IxmeRen.ViewModel;
using IxmeRen.ViewModel.Base;
using System;
using System.Collections.Generic;
using IxmeRen.Core.Conversions;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Lib.JamendoAPI.Models;
using IxmeRen.Data.ApiModel;

namespace IxmeRen.Data.ViewModel.SectionViewModels
{
    public class JamendoViewModel : SectionViewModelBase
    {
        /// <summary>
        /// Passes an empty string to the base constructor.
        /// </summary>
        public JamendoViewModel(MainViewModelBase m) : base(m, "")
        {
            SourceType = DataSource.Jamendo;
            LogoKey = LogoStyleKey.JamendoLogo;
            var CommandList = new List<Command_TaskItem>
            {
                // Playlist Open Command
                new Command_TaskItem(
                    "Open",Command_Open
                    )
            };
            // Both callbacks given to this transfer task, Transfer_Search and Transfer_Send, throw
            // NotSupportedException in this class.
            var TaskList = new List<Transfer_TaskItem>
            {
                // Track Transfer to this data source
                new Transfer_TaskItem(
                "Transfer", SourceType, Transfer_Search, Transfer_Send)
            };

            // Create 'Playlists' tab
            TabViewModelBase t_P = new TabViewModelBase(
                m,
                TabsKey.Playlists,
                LwTabStyleKey.ItemStylePlaylists,
                TaskList,
                CommandList,
                new Initial_TaskItem("Reload", Initial_Update_Playlist));
            Tabs.Add(t_P);
            // Requests the auth code without blocking the constructor; Url is set once the
            // request finishes.
            User_Authentication.GetInstance().GetAuthCode().ContinueWith(p =>
            {
                // A faulted request is only logged, and a cancelled one is ignored; in both cases
                // Url keeps its previous value.
                if (p.IsFaulted)
                    IxmeRenLogin.LogFiles(p.Exception, "");
                else if (!p.IsCanceled)
                    Url = p.Result;
            });
        }

        /// <summary>
        /// Returns true whether playlists were fetched or kept, and false only when an exception
        /// was caught. Tracks are fetched one playlist at a time, so three playlists cost four
        /// awaited requests: the list call plus one per playlist.
        /// </summary>
        private async Task<bool> Initial_Update_Playlist(bool forceUpdate = false)
        {
            try
            {
                // Check for changes
                if (SelectedTab.MediaItems.Count != 0 && !forceUpdate)
                {
                    // Calls the base implementation, not the override below, so finishing setup
                    // does not loop back into this method.
                    base.Initial_Setup();
                    return true;
                }

                // The tab is cleared before fetching, so the list stays empty while the requests
                // run.
                await BeginInvokeOnMainThread(() => SelectedTab.MediaItems.Clear());
                ((ObservableObject)MainViewModel).RaisePropertyChanged(nameof(Initial_Update_Playlist));
                // Create list container
                var Items = new List<IxmeRenPlayList>();

                // Passes 200 with the user's authentication; a null result leaves Items empty.
                var data = await UserPlaylistsRepo.GetUserPlaylists(User_Authentication.GetInstance(), 200);
                if (data != null)
                {
                    foreach (var pl in data)
                    {
                        // Requests each playlist's tracks with 0 as the last argument and converts
                        // them to simple tracks before building the playlist item.
                        var tracks = IxmeRenPlayList.GetIxmeRenSimpleTracks((await UserTracks_Repo.GetUserPlaylistTracks(User_Authentication.GetInstance(), pl.id, 0)).Tracks);
                        var Item = IxmeRenPlayList.GetIxmeRenPlayList(pl.name, pl.id, tracks, DataSource.AppleMusic, pl);
                        Items.Add(Item);
                    }
                }
                // Suspend list update to ui thread
                await BeginInvokeOnMainThread(() =>
                {
                    // Replaces the whole collection on the main thread instead of adding items one
                    // by one.
                    SelectedTab.MediaItems = new ObservableCollection<IxmeRenItemBase>(Items);
                });

                // End initial setup
                base.Initial_Setup();

                // Show messages if no data aviable
                if (Items.Count == 0)
                    ShowMessage("No playlists found in this Jamendo account");
            }
            catch (Exception e)
            {
                // After a failure the tab may stay cleared, since the clear at the start has
                // already run.
                IxmeRenLogin.LogFiles(e, "");
                ShowMessage("Unable to load playlist data, please contact support@vendor.example");
                return false;
            }
            return true;
        }

       

        public override bool IsAuthentication() => User_Authentication.GetInstance().token.Access_Token != null;

        public override async Task<bool> Initial_Setup()
        {
            // Uses the default forceUpdate of false, so a tab that already holds items is not
            // refetched.
            return await Initial_Update_Playlist();
        }

        public override async Task<bool> IsSelected()
        {
            try
            {
                // Records this section in NeedLogin before any navigation; the method returns
                // false on every path.
                MainViewModel.NeedLogin = this;
                await BeginInvokeOnMainThread(() =>
                {
                    MainViewModel.NavigationService.NavigateTo("HomePage");
                });
                // A missing access token sends the user to the login page instead of loading
                // playlists.
                if (User_Authentication.GetInstance().token.Access_Token == null)
                {
                    await BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("LoginPage"));
                    return false;
                }
                await Initial_Setup();
                return false;
            }
            catch (Exception e)
            {
                IxmeRenLogin.LogFiles(e, "");
                return false;
            }
        }

        public override Task Transfer_SaveInTo(List<IxmeRenPlayList> items, CancellationToken token)
        {
            throw new NotSupportedException();
        }

        public override Task<IxmeRenSearchResult> Transfer_Search(
            int index,
            IxmeRenSimpleTrack ixmeRenSimpleTrack,
            IProgress<ReportCount> arg3,
            CancellationToken token)
        {
            throw new NotSupportedException();
        }

        public override async Task Web_NavigatingAsync(object s, object t)
        {
            await BeginInvokeOnMainThread( () => MainViewModel.NavigationService.NavigateTo("HomePage"));
            // While a send is pending, signals WaitAuthentication, clears the flag and skips the
            // reload.
            if (IsSending)
            {
                WaitAuthentication.Set();
                IsSending = false;
                return;
            }
            await Initial_Setup();
        }

        

        protected override Task Transfer_Send(IxmeRenSearchResultDictionary result,
            int index,
            IProgress<ReportCount> progressReport,
            CancellationToken token)
        {
            throw new NotSupportedException();
        }
    }
}
