/*
 * Lets a user sign in to Pandora and turns the account's playlists and stations into playlist
 * items for the section. RunAuthentication only opens the Pandora login page. The signed-in
 * Pandora object then arrives through Web_NavigatingAsync, which stores it in _pandora. From there
 * it either releases a waiting send or calls InitialSetup to load the items.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using PandoraSharp;
using IxmeRen.Enum;
using IxmeRen.Model;
using IxmeRen.ViewModel.Base;
using System.Threading.Tasks;
using AmazonMusic;
using IxmeRen.Data.Api;
using Newtonsoft.Json;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public class PandoraViewModel : SectionViewModelBase
    {
         /// <summary>
         /// Starts as an unauthenticated instance and is replaced by the object passed to
         /// Web_NavigatingAsync, so InitialSetup reads real data only after that call.
         /// </summary>
         private Pandora _pandora = new Pandora();

        public PandoraViewModel(MainViewModelBase m) : base(m)
        {
            Title = "Pandora";
            LoadBT = "Login Pandora";
            SourceType = DataSource.Pandora;
            LogoKey = "PandoraLogo";
        }

        #region Initial Setup

        /// <summary>
        /// Always returns false, because login finishes later through Web_NavigatingAsync rather
        /// than inside this call.
        /// </summary>
        public override async Task<bool> RunAuthentication()
        {
            try
            {
                MainViewModel.NeedLogin = this;
                await BeginInvokeOnMainThread(() =>
                {
                    MainViewModel.NavigationService.NavigateTo("PandoraLoginPage");
                });
                return false;
            }
            catch (Exception e)
            {
                IxmeRenLogin.LogFiles(e, "");
                return false;
            }
        }

        /// <summary>
        /// Collects every item in a local list first and then swaps MediaItems in one step on the
        /// main thread, so bound views never see a half-filled collection.
        /// </summary>
        public override async Task<bool> InitialSetup(object user)
        {
            try
            {
                await BeginInvokeOnMainThread(() => { MediaItems.Clear(); });
                MainViewModel.RaisePropertyChanged("InitialSetup");
                var Items = new List<PlayListUiItem>();

                // load playlists
                var userPlaylists = _pandora.GetPlaylists();
                if (userPlaylists != null)
                    foreach (var userInfoItem in userPlaylists)
                        Items.Add(new PlayListUiItem
                        {
                            Name = userInfoItem.Name,
                            Id =  userInfoItem.PandoraId,
                            AllTracks = PlayListUiItem.GetSimpleTracks(userInfoItem.GetSongs())
                        });

                // load stations
                if (userPlaylists != null)
                    foreach (var userInfoItem in _pandora.Stations.ToList())
                        Items.Add(new PlayListUiItem
                        {
                            Name = userInfoItem.Name,
                            Id =  userInfoItem.ID,
                            AllTracks =
                                PlayListUiItem.GetSimpleTracks(userInfoItem.GetPlaylist())
                        });

                await BeginInvokeOnMainThread(() =>
                {
                    MediaItems =
                        new ObservableCollection<PlayListUiItem>(Items);

                });
                base.InitialSetup(null);

                if (Items.Count == 0)
                    ShowMessage( "No playlists found in this Pandora account");
            }
            catch (Exception e)
            {
                // The argument is serialized into the log entry, and from Web_NavigatingAsync this
                // is the Pandora object itself.
                IxmeRenLogin.LogFiles(e, JsonConvert.SerializeObject(user));
                ShowMessage("Unable to load playlist data, please contact support@example.com");
                return false;
            }
            return true;
        }
        #endregion


        #region Worker
        protected override Task<bool> Worker_Prepare()
        {
            return Task.FromResult(true);
        }
        #endregion

        #region Web Work

        /// <summary>
        /// The s argument must be a Pandora instance, because the cast throws otherwise, and a null
        /// s does nothing.
        /// </summary>
        public override async void Web_NavigatingAsync(object s, object t)
        {
            if (s != null)
            {
                _pandora = (Pandora) s;
                BeginInvokeOnMainThread(() =>
                {
                    MainViewModel.NavigationService.NavigateTo("HomePage");
                });
                
                // During a send, the waiting worker is released through WaitAuthentication instead
                // of reloading playlists.
                if (IsSending)
                {
                    WaitAuthentication.Set();
                    IsSending = false;
                }
                else await InitialSetup(_pandora);
            }
        }

        public override Task Web_Navigated(object s, object t)
        {
            return Task.FromResult(0);
        }
        #endregion
    }
}
