/*
 * Connects a Napster account to the section. Sign-in delivers a NapsterRepository through
 * Web_NavigatingAsync, which is kept in _napsterRepository and later used to load each playlist
 * and its tracks into MediaItems. RunAuthentication opens LoginPage when that field is still null,
 * or loads the playlists at once. Web_NavigatingAsync either releases a waiting transfer
 * (IsSending, WaitAuthentication) or runs InitialSetup, while Web_Navigated does nothing.
 */
using IxmeRen.ViewModel.Base;
using ReportCount = AmazonMusic.ReportCount;

namespace IxmeRen.ViewModel.SectionViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Threading.Tasks;
    using IxmeRen.Data.Api;
    using IxmeRen.Enum;
    using IxmeRen.Model;
    using IxmeRen.Napster.Common.Config;
    using IxmeRen.Napster.Common.Config.EntityResolvers;
    using IxmeRen.Napster.Common.Helper;
    using IxmeRen.Napster.Repositories;

    /// <summary>
    /// Napster Viewmodel
    /// </summary>
    /// <seealso cref="IxmeRen.ViewModel.Base.SectionViewModelBase" />
    public class NapsterViewModel : SectionViewModelBase
    {
        /// <summary>
        /// Null until Web_NavigatingAsync receives a repository; RunAuthentication treats null as
        /// "not signed in".
        /// </summary>
        private NapsterRepository _napsterRepository;

        /// <summary>
        /// Initializes a new instance of the <see cref="NapsterViewModel"/> class.
        /// </summary>
        /// <param name="m">The Main ViewModelbase.</param>
        public NapsterViewModel(MainViewModelBase m) : base(m)
        {
            Title = nameof(DataSource.Napster);
            LoadBT = "Login Napster";
            SourceType = DataSource.Napster;
            LogoKey = "NapsterLogo";
            // Builds the Napster authorization-code request, which returns to the redirect address
            // given in the query.
            Url =
                $"https://api.napster.com/oauth/authorize?client_id={AccessProperties.ClientId}&redirect_uri=https://ixmeren.example/&amp&response_type=code";
        }

        /// <summary>
        /// Runs the authentication.
        /// </summary>
        public override async Task<bool> RunAuthentication()
        {
            try
            {
                MainViewModel.NeedLogin = this;
               
                await BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("HomePage"); });
                // A repository kept from an earlier sign-in skips the login page.
                if (_napsterRepository == null)
                {
                    await BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("LoginPage"); });

                }
                else
                {
                    await InitialSetup(null);
                }

                // Returns false on every path, including after a successful load.
                return false;
            }
            catch (Exception e)
            {
                IxmeRenLogin.LogFiles(e);
                return false;
            }

        }

        /// <summary>
        /// Initials the setup.
        /// </summary>
        /// <param name="user">The user.</param>
        public override async Task<bool> InitialSetup(object user)
        {
            try
            {
                await BeginInvokeOnMainThread(() =>
                {
                    MediaItems.Clear();
                });
                MainViewModel.RaisePropertyChanged("InitialSetup");
                List<PlayListUiItem> Items = new List<PlayListUiItem>();
                // The Data of the call result is read at once; a null result or null Data leaves
                // the list null, and no playlists are added.
                List<Ixmeren.Entity.Napster.Playlist> playListsAsync = _napsterRepository.GetPlayListsAsync()?.Data;


                if (playListsAsync != null)
                {
                    foreach (Ixmeren.Entity.Napster.Playlist playlist in playListsAsync)
                    {
                        // One tracks request is made per playlist, passing its TrackCount.
                        Items.Add(new PlayListUiItem
                        {
                            Name = playlist.Name,
                            Id = playlist.Id,
                            AllTracks = PlayListUiItem.GetSimpleTracks(_napsterRepository.GetPlayListTracksAsync(playlist.Id,playlist.TrackCount,true)
                                .Data)
                        });
                    }
                }

                await BeginInvokeOnMainThread(() => { MediaItems = new ObservableCollection<PlayListUiItem>(Items); });

                base.InitialSetup(null);
                // Shows the message when no playlists were found, and the method still returns
                // true.
                if (Items.Count==0)
                ShowMessage("No playlists found in this Napster account");
            }
            catch (Exception e)
            {
                IxmeRenLogin.LogFiles(e);

                // The exception is logged first, then the user sees a generic message.
                ShowMessage("Unable to load playlist data, please contact support@ixmeren.example");
                return false;
            }

            return true;
        }

        protected override async Task<bool> Worker_Prepare()
        {
           return true;
        }

        public override async void Web_NavigatingAsync(object s, object t)
        {
            // A null argument is ignored; any other value is cast to NapsterRepository, and a
            // different type throws.
            if (s != null)
            {
                _napsterRepository = (NapsterRepository)s;
                // Not awaited, so loading can start before the navigation finishes.
                BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("HomePage"); });

                if (IsSending)
                {
                    WaitAuthentication.Set();
                    IsSending = false;
                }
                else
                {
                    await InitialSetup(_napsterRepository);
                }
            }
        }

        /// <summary>
        /// Webs the navigated.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <param name="t">The t.</param>
        public override Task Web_Navigated(object s, object t)
        {

            // Sign-in is handled in Web_NavigatingAsync; this returns a completed Task.
            return Task.FromResult(0);
        }
    }
    
}
