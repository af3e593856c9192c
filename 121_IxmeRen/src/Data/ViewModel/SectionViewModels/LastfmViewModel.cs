/*
 * Shows Last.fm content in a section with two tabs: a TopAlbums tab, whose entries are the user's
 * top albums built into playlists, and a LovedTracks tab. Each tab has a Reload loader. Both
 * loaders rely on the client's UserSession, which Web_NavigatingAsync creates from the credentials
 * it is passed. A loader clears the tab on the main thread, fetches page 1 with up to 20 items,
 * converts the results into app items and swaps in a new collection on the main thread. It then
 * runs the base setup. IsSelected routes the user either to the loaders or to the login page,
 * depending on whether a session exists.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using IF.Lastfm.Core.Api;
using IF.Lastfm.Core.Api.Helpers;
using System.Linq;
using System.Windows;
using IF.Lastfm.Core.Objects;
using System.Collections.Generic;
using IF.Lastfm.Core.Api.Enums;
using IxmeRen.Model;
using System.Collections.ObjectModel;
using System.Threading;
using Debug = System.Diagnostics.Debug;
using IxmeRen.Data.Api;
using IxmeRen.Enum;
using IxmeRen.ViewModel;
using IxmeRen.ViewModel.Base;
using IxmeRen.Lib.Tidl;
using Lang = IxmeRen.Resource.Lang;

namespace IxmeRen.Data.ViewModel.SectionViewModels
{
    public class LastfmViewModel : SectionViewModelBase
    {
        /// <summary>
        /// One client shared by every method here. Its Auth.UserSession stays null until
        /// Web_NavigatingAsync signs in.
        /// </summary>
        LastfmClient client = new LastfmClient("YOUR_LASTFM_API_KEY", "YOUR_LASTFM_API_SECRET");
        public LastfmViewModel(MainViewModelBase m) : base(m)
        {
            Title = "Lastfm";
            LoginPassPageFirstField = "Username";

            SourceType = DataSource.Lastfm;
            LogoKey = (LogoStyleKey)LogoStyleKey.LastfmLogo;
            // Only the TopAlbums tab gets the Open command. LovedTracks gets an empty command
            // list, while both tabs share the same transfer task list.
            var loginTask = new List<Command_TaskItem>
            {
                new Command_TaskItem("Open",Command_Open)
            };

            List<Transfer_TaskItem> transferTask = new List<Transfer_TaskItem>
            {
                new Transfer_TaskItem("Transfer", SourceType, Transfer_Search, Transfer_Send)
            };

            var tabViewModelBase = new TabViewModelBase(m, "TopAlbums", LwTabStyleKey.ItemStylePlaylists, transferTask, loginTask, new Initial_TaskItem("Reload", Initial_Update_Playlist));
            Tabs.Add(tabViewModelBase);

            var loginTask2 = new List<Command_TaskItem>
            {
            };

            var tabViewModelBase2 = new TabViewModelBase(m, "LovedTracks", LwTabStyleKey.ItemStyleTrack, transferTask, loginTask2, new Initial_TaskItem("Reload", Initial_Update_Tracks));
            Tabs.Add(tabViewModelBase2);
        }

        private async Task<bool> Initial_Update_Playlist(bool forceUpdate = false)
        {
            try
            {
                // Without a session, IsSelected sends the user to the login page, and this load
                // reports false.
                if (client.Auth.UserSession == null)
                {
                    await IsSelected();
                    return false;
                }



                // Items that are already loaded are reused unless forceUpdate is set, so
                // reselecting the tab does not fetch again.
                if (SelectedTab.MediaItems.Count != 0 && !forceUpdate)
                {
                    await base.Initial_Setup();
                    return true;
                }

                await BeginInvokeOnMainThread(() => { SelectedTab.MediaItems.Clear(); });

                MainViewModel.RaisePropertyChanged("Initial_Update_Playlist");

                var Items = new List<IxmeRenPlayList>();

                // Asks for the user's top albums over the last year, page 1, 20 per page.
                PageResponse<LastAlbum> topArtistsResponse = await client.User.GetTopAlbums(client.User.Auth.UserSession.Username, LastStatsTimeSpan.Year, 1, 20);
                if (topArtistsResponse != null)
                {
                    foreach (var pl in topArtistsResponse.Content)
                    {
                        // Makes one extra request per album to get its track list, one after
                        // another. A page of 20 albums therefore costs 21 requests in all.
                        var trz = await client.Album.GetInfoAsync(pl.ArtistName, pl.Name);
                        // An album with no track list passes null on to the converter.
                        var tracks = trz.Content.Tracks?.ToList() ?? null;

                        var ixmeRenSimpleTracks = IxmeRenPlayList.GetIxmeRenSimpleTracks(tracks);

                        IxmeRenPlayList IxmeRenItem = IxmeRenPlayList.GetIxmeRenPlayList(pl.Name, pl.Id, ixmeRenSimpleTracks, DataSource.Lastfm, pl);

                        Items.Add(IxmeRenItem);
                    }
                }

                await BeginInvokeOnMainThread(() =>
                {
                    // Replaces the whole collection in one step instead of adding items one at a
                    // time to the bound collection.
                    SelectedTab.MediaItems = new ObservableCollection<IxmeRenItemBase>(Items);
                });

                // Calls the base setup, not this class's Initial_Setup override, which would call
                // back into this loader.
                base.Initial_Setup();


                if (Items.Count == 0)
                {
                    ShowMessage("No playlists found in this Lastfm account");
                }
            }
            catch (Exception e)
            {

                // Any failure, including a failed album lookup partway through, is logged. The
                // user sees a message and the load returns false.
                IxmeRenLogin.LogFiles(e);
                ShowMessage("Unable to load playlist data, please contact support@helpdesk.example");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Unlike the playlist loader, this one does not check for a session first. With no
        /// session, reading Username throws, and the catch block logs the error and returns false.
        /// </summary>
        private async Task<bool> Initial_Update_Tracks(bool forceUpdate = false)
        {
            try
            {
                if (SelectedTab.MediaItems.Count != 0 && !forceUpdate)
                {
                    base.Initial_Setup();
                    return true;
                }

                await BeginInvokeOnMainThread(() => { SelectedTab.MediaItems.Clear(); });

                MainViewModel.RaisePropertyChanged("Initial_Update_Tracks");

                var Items = new List<IxmeRenSimpleTrack>();

                PageResponse<LastTrack> topArtistsResponse = await client.User.GetLovedTracks(client.User.Auth.UserSession.Username, 1, 20);

                if (topArtistsResponse != null)
                {
                    // Converts the loved tracks straight into simple tracks, with no lookup per
                    // track.
                    var the = IxmeRenPlayList.GetIxmeRenSimpleTracks(topArtistsResponse.Content.ToList());
                    Items.AddRange(the);
                }

                await BeginInvokeOnMainThread(() =>
                {
                    SelectedTab.MediaItems = new ObservableCollection<IxmeRenItemBase>(Items);
                });

                base.Initial_Setup();


                if (Items.Count == 0)
                {
                    ShowMessage("No playlists found in this Lastfm account");
                }
            }
            catch (Exception e)
            {

                IxmeRenLogin.LogFiles(e);
                ShowMessage("Unable to load playlist data, please contact support@helpdesk.example");
                return false;
            }

            return true;
        }

        public override async Task<bool> IsSelected()
        {
            try
            {
                // Records this section as the one awaiting login before navigating, so the login
                // page can tell which section asked.
                MainViewModel.NeedLogin = this;

                await BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("HomePage"); });

                // The IsSubscriber test can only be true when a session exists, so the branch
                // depends on whether UserSession is non-null. Every path returns false.
                if (client?.Auth?.UserSession?.IsSubscriber is true || client.Auth.UserSession != null)
                {
                    await Initial_Setup();
                }
                else
                {
                    await BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("LoginPassPage"); });
                }

                return false;
            }
            catch (Exception e)
            {
                IxmeRenLogin.LogFiles(e);
                return false;
            }
        }

        /// <summary>
        /// Runs the TopAlbums loader without forceUpdate, so any cached items are kept.
        /// </summary>
        public override async Task<bool> Initial_Setup()
        {
            return await Initial_Update_Playlist();
        }

        public override async Task Transfer_SaveInTo(List<IxmeRenPlayList> items, CancellationToken token)
        {
        }

        public override Task<IxmeRenSearchResult> Transfer_Search(int index, IxmeRenSimpleTrack ixmeRenSimpleTrack, IProgress<ReportCount> arg3, CancellationToken token)
        {
            throw new NotImplementedException();
        }

        protected override Task Transfer_Send(IxmeRenSearchResultDictionary result, int index, IProgress<ReportCount> progressReport, CancellationToken token)
        {
            throw new NotImplementedException();
        }

        public override async Task<bool> Transfer_Prepare()
        {
            return true;
        }

        public override async Task Web_NavigatingAsync(object s, object t)
        {
            // Signs in with the two arguments as text, username then password, which sets
            // client.Auth.UserSession for later loads.
            var tidlAuth = await client.Auth.GetSessionTokenAsync(s.ToString(), t.ToString());
            await BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("HomePage"); });

            // During a send, this signals WaitAuthentication and clears IsSending instead of
            // loading. Otherwise it marks the section authenticated and loads TopAlbums.
            if (IsSending)
            {
                WaitAuthentication.Set();
                IsSending = false;
            }
            else
            {
                IsAuth = true;
                await Initial_Setup();
            }
        }

        public override bool IsAuthentication()
        {

            throw new NotImplementedException();
        }

    }
}
