/*
 * Wires one music-service section into the app's tab-based transfer UI and drives its login and
 * transfer flow. The constructor sets the section's identity and login page, then builds the
 * playlist, album, track and artist tabs, each with a transfer task, context commands, a reload
 * item and a logout item. Authentication is coordinated through IsAuth, IsSending and
 * WaitAuthentication. IsServiceSelectedAsync sends the user to the login page and waits.
 * Web_NavigatingAsync receives the user data, builds the client and either releases a waiting
 * transfer or reloads the current tab. Log_Out clears every tab and returns to the login page.
 */
using GalaSoft.MvvmLight.Command;
using IxmeRen.Data.Api;
using IxmeRen.Data.Languages;
using IxmeRen.Enum;
using IxmeRen.Lib.MessageBoxData;
using IxmeRen.Lib.YTMusic.Models;
using IxmeRen.Model;
using IxmeRen.Model.MusicService;
using IxmeRen.ViewModel.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public class YMusicAppModel : SectionViewModelBase
    {
        #region Properties
        /// <summary>
        /// Backing field for LogOutRequired; it starts false and only Log_Out sets it to true in
        /// this class.
        /// </summary>
        private bool logOutRequired;

        public bool LogOutRequired
        {
            get => logOutRequired;
            set
            {
                // Skipping equal values means RaisePropertyChanged fires only on a real change, so
                // listeners do not rerun for repeated assignments.
                if (logOutRequired == value)
                {
                    return;
                }

                logOutRequired = value;
                RaisePropertyChanged(nameof(LogOutRequired));
            }
        }
        #endregion
        public YMusicAppModel(MainViewModelBase data) : base(data)
        {
            #region Setup Properties

            // Fixed identity and starting state: the section begins unlogged, and Url is the page
            // the login view opens.
            Title = "YouTube Music";
            RegState = RegistrationState.Unlogged;
            SourceType = DataSource.YoutubeMusic;
            LogoKey = LogoStyleKey.YoutubeMusicLogo;
            CurrentVMType = VmType.Service;
            Model = new YoutubeModel();
            Url = "https://accounts.google.com/ServiceLogin/signinchooser?service=youtube&hl=en&passive=true&ltmpl=music&continue=https%3A%2F%2Fwww.youtube.com%2Fsignin%3Fapp%3Ddesktop%26hl%3Den%26feature%3D__FEATURE__%26action_handle_signin%3Dtrue%26next%3Dhttps%253A%252F%252Fmusic.youtube.com%252F&uilel=3&flowName=GlifWebSignIn&flowEntry=ServiceLogin";

            #endregion

            #region Setup Commands

            // This one track-command list is shared by the playlist, album and track tabs; the
            // artist tab gets null instead.
            var commandTrackCollection = new List<CommandTrack_TaskItem>
            {
                new CommandTrack_TaskItem(
                    "View on YouTube Music",
                    CommandTrack_Open),
            };

            ConfirmDelete = new RelayCommand<object>(ConfirmDelete_Click, false);

            // Playlist context actions; the two built with CommandTaskType.MainMenu and a glyph
            // code go to the main menu, the other two use the constructor defaults.
            var playlistCollection = new List<Command_TaskItem>
            {
                new Command_TaskItem(
                    "Delete",
                    Command_MultiDelete,
                    CommandTaskType.MainMenu,
                    "\uE107"),
                new Command_TaskItem(
                    "Open",
                    Command_OpenPlaylist),
                new Command_TaskItem(
                    "View on YouTube",
                    CommandPlaylist_Open),
                new Command_TaskItem(
                    "Help",
                    Command_Help,
                    CommandTaskType.MainMenu,
                    "\uE11B"),
            };

            var albumCollection = new List<Command_TaskItem>
            {
                new Command_TaskItem(
                    "Open",
                    Command_OpenPlaylist),
            };

            #endregion

            #region Setup Tasks

            #region Playlist Tab

            // Playlist and track transfers share the Transfer_SearchWithAlbums search step but
            // differ in how results are sent.
            var playlistTaskCollection = new List<TaskBase_TaskItem>
            {
                new PlaylistTransfer_TaskItem(
                    "Transfer",
                    SourceType,
                    LwTabStyleKey.ItemStylePlaylists,
                    Transfer_SearchWithAlbums,
                    Transfer_Send),
            };

            var playlistTab = new TabViewModelBase(
                data,
                TabsKey.Playlists,
                LwTabStyleKey.ItemStylePlaylists,
                playlistTaskCollection,
                playlistCollection,
                new Initial_TaskItem(
                    "Reload",
                    Initial_Update_Playlists),
                commandTrackCollection,
                new LogOut_TaskItem(
                    "LogOut",
                    Log_Out));

            #endregion

            #region Albums Tab

            var albumTaskCollection = new List<TaskBase_TaskItem>
            {
                new AlbumTransferTaskItem(
                    "Transfer",
                    SourceType,
                    LwTabStyleKey.ItemStyleAlbum,
                    TransferAlbum_Search,
                    TransferAlbum_Send),
            };

            var albumTab = new TabViewModelBase(
                data,
                TabsKey.Albums,
                LwTabStyleKey.ItemStyleAlbum,
                albumTaskCollection,
                albumCollection,
                new Initial_TaskItem(
                    "Reload",
                    Initial_Update_Album),
                commandTrackCollection,
                new LogOut_TaskItem(
                    "LogOut",
                    Log_Out));

            #endregion

            #region Tracks Tab

            var trackTaskCollection = new List<TaskBase_TaskItem>
            {
                new TrackTransfer_TaskItem(
                    "Transfer",
                    SourceType,
                    LwTabStyleKey.ItemStyleTrack,
                    Transfer_SearchWithAlbums,
                    TransferTrack_Send),
            };

            // The track and artist tabs get an empty item-command list through new(), so their
            // items have no Open or Delete actions.
            var trackTab = new TabViewModelBase(
                data,
                TabsKey.Tracks.ToString(),
                LwTabStyleKey.ItemStyleTrack,
                trackTaskCollection,
                new(),
                new Initial_TaskItem(
                    "Reload",
                    Initial_Update_Tracks),
                commandTrackCollection,
                new LogOut_TaskItem(
                    "LogOut",
                    Log_Out));

            #endregion

            #region Artist Tab

            var artistTaskCollection = new List<TaskBase_TaskItem>
            {
                new ArtistTransfer_TaskItem(
                    "Transfer",
                    SourceType,
                    LwTabStyleKey.ItemStyleArtist,
                    TransferArtist_Search,
                    TransferArtist_Send),
            };

            var artistTab = new TabViewModelBase(
                data,
                TabsKey.Artists.ToString(),
                LwTabStyleKey.ItemStyleArtist,
                artistTaskCollection,
                new(),
                new Initial_TaskItem(
                    "Reload",
                    Initial_Update_Artists),
                null,
                new LogOut_TaskItem(
                    "LogOut",
                    Log_Out));

            #endregion

            #endregion

            // Insertion order sets tab order, so the playlist tab is the one Log_Out reselects
            // through Tabs.FirstOrDefault().
            Tabs.Add(playlistTab);
            Tabs.Add(albumTab);
            Tabs.Add(trackTab);
            Tabs.Add(artistTab);
        }

        #region Private Method
        /// <summary>
        /// Search step for one artist: reports progress with the caller's index arg1 and the artist
        /// title, then returns Model.SearchArtist's task unchanged.
        /// </summary>
        private Task<IxmeRenArtistSearchResult> TransferArtist_Search(int arg1, IxmeRenArtist arg2, IProgress<ReportCount> arg3, CancellationToken arg4)
        {
            arg3.Report(new(arg1, $"Searching: {arg2.Title} ", ReportType.Searching));
            return Model.SearchArtist(arg2);
        }

        public override Task CommandTrack_Open(object arg)
        {
            // arg must be a IxmeRenSimpleTrack; anything else leaves track null and throws on Id.
            var track = arg as IxmeRenSimpleTrack;

            System.Diagnostics.Process.Start($"https://music.youtube.com/watch?v={track.Id}&feature=share");
            return Task.CompletedTask;
        }

        /// <summary>
        /// Runs once login delivers user data; only t is used, and it is cast to UserData both for
        /// the model's User and for the new client.
        /// </summary>
        public override async Task Web_NavigatingAsync(object s, object t)
        {
            (Model as YoutubeModel).User = t as UserData;
            (Model as YoutubeModel).Client = new(t as UserData);
            (Model as YoutubeModel).Client.InvokeOnFault += () =>
            {
                (Model as YoutubeModel).Client.IsFaulted = true;

                // On a client fault the section marks the client faulted and hands the UI over to
                // a YoutubeMusicOfficialViewModel; IsServiceSelectedAsync replays this handler
                // when a faulted client is found.
                MainViewModel.SelectedItem = new YoutubeMusicOfficialViewModel(MainViewModel);
            };

            RegState = RegistrationState.Logged;
            // When a transfer started this login (IsSending), the transfer is already awaiting
            // WaitAuthentication, so it is released instead of reloading the tab.
            if (IsSending)
            {
                WaitAuthentication.Set();
                IsSending = false;
            }
            else
            {
                IsAuth = true;
                await InitialUpdateForCurrentTab(true).ConfigureAwait(false);
            }
        }
        /// <summary>
        /// Logout resets UI and model state; the bool argument is ignored and the result is always
        /// true.
        /// </summary>
        private async Task<bool> Log_Out(bool arg)
        {
            RegState = RegistrationState.Unlogged;

            foreach (var tab in Tabs)
            {
                // Clearing is queued to the main thread, so the lists may still hold items when
                // this method returns.
                BeginInvokeOnMainThread(() => tab.MediaItems.Clear());
            }

            SelectedTab = Tabs.FirstOrDefault();
            LogOutRequired = true;

            (Model as YoutubeModel).User = new UserData();
            // The user data is replaced before navigation, so the next IsServiceSelectedAsync
            // check on SAPISID looks at the new UserData instance, not the logged-out one.
            BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("LoginPage"));

            Initial_Setup();

            return true;
        }

        /// <summary>
        /// Three paths: a faulted client replays the fault handler, a missing user or empty SAPISID
        /// sends the user to login and waits, and otherwise the current tab reloads. The method
        /// always returns false.
        /// </summary>
        public override async Task<bool> IsServiceSelectedAsync()
        {
            OldUserAgentRequired = true;
            MainViewModel.NeedLogin = this;
            BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("HomePage"));

            // The null check must come first, because the fault flag is read from Client, and
            // Client is null until Web_NavigatingAsync has run.
            if ((Model as YoutubeModel).Client != null && (Model as YoutubeModel).Client.IsFaulted)
            {
                (Model as YoutubeModel).Client.InvokeOnFault.Invoke();
            }
            else if ((Model as YoutubeModel).User == null || string.IsNullOrEmpty((Model as YoutubeModel).User.SAPISID))
            {
                IsAuth = true;
                BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("LoginPage"));

                // This waits until Web_NavigatingAsync or Transfer_SaveInTo calls
                // WaitAuthentication.Set().
                await WaitAuthentication.WaitAsync().ConfigureAwait(false);
            }
            else
            {
                await InitialUpdateForCurrentTab(true);
            }

            return false;
        }

        /// <summary>
        /// Trace: with IsAuth false, IsSending is set to true, IsServiceSelectedAsync waits for
        /// login, Web_NavigatingAsync sees IsSending, sets the signal and clears the flag, and the
        /// transfer then runs. Only items[0] is passed on, so items must not be empty.
        /// </summary>
        public override async Task Transfer_SaveInTo(params object[] items)
        {
            IsSending = true;
            if (!IsAuth)
            {
                await IsServiceSelectedAsync().ConfigureAwait(false);
            }
            else
            {
                // Already authenticated: the signal is set here so no waiter stays blocked, and
                // IsSending is cleared because no login will consume it.
                IsAuth = true;
                WaitAuthentication.Set();
                IsSending = false;
            }

            await Transfer_DoWork(items[0], true);
        }

        /// <summary>
        /// Each dictionary key is a playlist name and its list holds the matched tracks. Playlists
        /// are sent one at a time in key order, and progress is reported only after all of them
        /// succeed.
        /// </summary>
        protected async Task Transfer_Send(Dictionary<string, List<IxmeRenTrackSearchResult>> result, int index, IProgress<ReportCount> progressReport, CancellationToken token)
        {
            try
            {
                foreach (var key in result.Keys)
                {
                    // If one send throws, the remaining keys are skipped and control passes to the
                    // catch block below.
                    await Model.SendPlaylist(key, IxmeRenConfig.Description, result[key]).ConfigureAwait(false);
                }

                progressReport.Report(GetPlaylistsReportCount(result));
            }
            catch (Exception ex)
            {
                IxmeRenLogin.LogFiles(ex);

                // The quota case is recognised only by the exception text. Every other failure is
                // logged and shown with its own message, and nothing is rethrown.
                if (ex.Message.Contains("quota"))
                {
                    ShowMessage(Texts.YTQuotaLimit, AmRoMessageBoxIcon.Warning);
                }
                else
                {
                    ShowMessage(ex.Message, AmRoMessageBoxIcon.Warning);
                }

                // After a failure the section goes back to its initial setup, whether or not any
                // playlists were already sent.
                Initial_Setup();
            }
        }

        private async Task CommandPlaylist_Open(object arg)
        {
            var album = arg as IxmeRenPlayList;

            // The first two characters of the Id are dropped, so an Id "XYabc123" opens
            // list=abc123; an Id shorter than two characters makes Substring throw
            // ArgumentOutOfRangeException.
            string link = $"https://music.youtube.com//playlist?list={album.Id.Substring(2)}";
            System.Diagnostics.Process.Start(link);
        }
        #endregion
    }
}
