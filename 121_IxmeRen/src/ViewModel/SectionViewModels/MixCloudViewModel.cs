/*
 * Connects the app to MixCloud as a source that needs a login, keeping the authorization data in a
 * MixCloudModel. Two tabs list playlists and tracks, and tracks can be opened through a "View on
 * YouTube" command. Selecting the service either opens the login page or loads playlists.
 * Web_NavigatingAsync completes the login by authorizing and then loading playlists.
 * Transfer_SaveInTo updates the authentication flags and runs Transfer_DoWork on a long-running
 * task, while Transfer_Search reports progress for each searched track.
 */
using IxmeRen.Lib.MixCloud;
using IxmeRen.Lib.MixCloud.Models;
using IxmeRen.Model;
using IxmeRen.Model.MusicService;
using IxmeRen.Props;
using IxmeRen.ViewModel.Base;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public class MixCloudViewModel : SectionViewModelBase
    {
        public MixCloudViewModel(MainViewModelBase m) : base(m)
        {
            Title = "MixCloud";
            RegState = Enum.RegistrationState.Unlogged;
            SourceType = Enum.DataSource.MixCloud;
            LogoKey = Enum.LogoStyleKey.MixCloudLogo;

            Model = new MixCloudModel();

            CurrentVMType = Enum.VmType.Service;
            IsTransferAvailable = true;

            var playlistCommands = new List<Command_TaskItem>
            {
                new Command_TaskItem("Open", Command_OpenPlaylist)
            };

            var trackCommands = new List<CommandTrack_TaskItem>
            {
                new CommandTrack_TaskItem("View on YouTube", CommandTrack_Open)
            };

            Tabs.Add(new TabViewModelBase(m, TabsKey.Playlists.ToString(),
                Enum.LwTabStyleKey.ItemStylePlaylists,
                tasks_: new List<TaskBase_TaskItem>(),
                commands: playlistCommands,
                initial_Task: new Initial_TaskItem("Reload", Initial_Update_Playlists)));

            // The Tracks tab reuses the same playlistCommands list as the Playlists tab and adds
            // the per-track command list.
            Tabs.Add(new TabViewModelBase(m, TabsKey.Tracks.ToString(),
                Enum.LwTabStyleKey.ItemStyleTrack,
                tasks_: new List<TaskBase_TaskItem>(),
                commands: playlistCommands,
                initial_Task: new Initial_TaskItem("Reload", Initial_Update_Tracks), customTrackTasks: trackCommands));
        }



        /// <summary>
        /// Needs at least one item, because items[0] goes to Transfer_DoWork. The work task starts
        /// whether or not the user is already authenticated.
        /// </summary>
        public override Task Transfer_SaveInTo(params object[] items)
        {
            IsSending = true;

            if (!Model.IsAuthenticated())
            {
                BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("LoginPassPage"); });
            }
            else
            {
                BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("HomePage"); });
                IsAuth = true;
                // Only in the authenticated branch is IsAuth set, WaitAuthentication signalled and
                // IsSending cleared; otherwise IsSending stays true.
                WaitAuthentication.Set();
                IsSending = false;
            }
            return MainViewModel.Factory.StartNew
            (() => Transfer_DoWork(items[0]),
                TaskCreationOptions.LongRunning);
        }

        public async Task<IxmeRenTrackSearchResult> Transfer_Search(int index, IxmeRenSimpleTrack simpleTrack, IProgress<ReportCount> arg3, CancellationToken token)
        {
            // For Title Halo and Artist Beyonce, the progress text becomes Searching: "Halo" by
            // "Beyonce" with a trailing space, reported under the track's index.
            var format = "\"" + simpleTrack.Title + "\" by \"" + simpleTrack.Artist + "\"";
            arg3.Report(new ReportCount(index, "Searching: " + format + " ", Enum.ReportType.Searching));


            return await DefaultSearchAsync<object>(simpleTrack, token, Model.SearchTrack);
        }

        public override async Task Web_NavigatingAsync(object s, object t)
        {
            // Both arguments are cast with as, so a non-string reaches Authorize as null. The
            // result is stored on the model before it is checked.
            var authData = new Client().Authorize(s as string, t as string);
            ((MixCloudModel)Model).AuthData = authData;

            if (authData is null || authData.IsError)
            {
                // On a missing or failed authorization, the user stays on the current page and no
                // playlists are loaded.
                ShowMessage("Authorization error", Lib.MessageBoxData.AmRoMessageBoxIcon.Warning); return;
            }

            BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("HomePage"); });
            await Initial_Update_Playlists(false);
        }

        public override async Task<bool> IsServiceSelectedAsync()
        {
            try
            {
                // Registers this view model as the one awaiting login before any navigation
                // happens.
                MainViewModel.NeedLogin = this;

                if (!Model.IsAuthenticated())
                {
                    BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("LoginPassPage"); });
                }
                else
                {
                    BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("HomePage"); });
                    await Initial_Update_Playlists(false).ConfigureAwait(false);
                }

                // False is returned on every path, including after playlists load or an exception
                // is logged.
                return false;
            }
            catch (Exception exc)
            {
                IxmeRen.Data.Api.IxmeRenLogin.LogFiles(exc, "", false);
                return false;
            }
        }
    }
}
