/*
 * Lets the user browse KKBox playlists once an API client has been handed over after web login.
 * Selecting the service goes to the home page, or to the login page while no client exists.
 * Web_NavigatingAsync stores the client and marks the state as logged in. It then either wakes a
 * waiting sender through WaitAuthentication or loads playlists. Two tabs, Playlists and Featured,
 * share one Open command, and each reloads through its own loader. A loader skips the fetch when
 * the selected tab already has items unless forced, replaces the items on the main thread, and
 * reports empty or failed loads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

using GalaSoft.MvvmLight;

using IxmeRen.Data.Api;
using IxmeRen.Enum;
using IxmeRen.KKBox;
using IxmeRen.KKBox.Entity;
using IxmeRen.Model;
using IxmeRen.ViewModel.Base;

namespace IxmeRen.ViewModel.SectionViewModels
{
	public class KKBoxViewModel : SectionViewModelBase
	{
		#region Private fields

		/// <summary>
		/// Stays null until Web_NavigatingAsync receives a client; IsServiceSelectedAsync uses null
		/// to decide that login is still needed.
		/// </summary>
		private KKBoxApi _kKBoxApi;

		#endregion Private fields

		#region Public Constructors

		public KKBoxViewModel(MainViewModelBase m) : base(m)
		{
			Title = "KKBox";
			RegState = RegistrationState.Unlogged;
			SourceType = DataSource.KKBox;
			LogoKey = LogoStyleKey.KKBoxLogo;
			CurrentVMType = VmType.Service;
			Url =
				"https://account.kkbox.com/login?url=%2Foauth2%2Fauthorize%3Fresponse_type%3Dtoken%26client_id%3DYOUR_KKBOX_CLIENT_ID%26state%3DGSE0V7iasdiGDDiV%26redirect_uri%3Dhttps%253A%252F%252Fconverter-app.example%252F%2523%252F";

			// Both tabs share this one list, so Open acts the same on user and featured playlists.
			var vmCommandItems = new List<Command_TaskItem>
			{
				new Command_TaskItem(
					"Open",
					Command_OpenPlaylist)
			};
			var tabPlaylists = new TabViewModelBase(
				m,
				TabsKey.Playlists,
				LwTabStyleKey.ItemStylePlaylists,
				new List<TaskBase_TaskItem>(),
				vmCommandItems,
				new Initial_TaskItem(
					"Reload",
					Initial_Update_Playlist));
			Tabs.Add(tabPlaylists);

			var tabFeatured = new TabViewModelBase(
				m,
				TabsKey.Featured,
				LwTabStyleKey.ItemStylePlaylists,
				new List<TaskBase_TaskItem>(),
				vmCommandItems,
				new Initial_TaskItem(
					"Reload",
					Initial_Update_Featured_Playlist));
			Tabs.Add(tabFeatured);
		}

		#endregion Public Constructors

		#region Private Methods

		private async Task<bool> Initial_Update_Playlist(bool forceUpdate = false)
		{
			try
			{
				MainViewModel.LoadingText = IxmeRenConfig.PlayListLoading;
				// Keeps the current list and skips the request when the selected tab already has
				// items, unless forceUpdate is true.
				if (SelectedTab.MediaItems.Count != 0 && !forceUpdate)
				{
					return true;
				}

				// The collection is bound to the UI, so clearing it and later replacing it are
				// both queued to the main thread.
				BeginInvokeOnMainThread(() => { SelectedTab.MediaItems.Clear(); });
				((ObservableObject)MainViewModel).RaisePropertyChanged("Initial_Update_Playlist");
				var Items = new List<IxmeRenPlayList>();

				var editorialPlaylistsResponse = await _kKBoxApi.GetChartPlaylistsAsync();
				var editorialPlaylists = editorialPlaylistsResponse?.Content;

				if (editorialPlaylists?.Data != null)
				{
					foreach (var pl in editorialPlaylists.Data)
					{
					}
				}
				BeginInvokeOnMainThread(
					() => { SelectedTab.MediaItems = new ObservableCollection<IxmeRenItemBase>(Items); });
				if (Items.Count == 0)
				{
					NoPlaylistsFound();
				}
			}
			catch (Exception e)
			{
				IxmeRenLogin.LogFiles(e);
				// Logs the failure, reports it to the user, and returns false to tell the caller
				// the load did not finish.
				UnableToLoadPlaylists(e);
				return false;
			}

			return true;
		}

		private async Task<bool> Initial_Update_Featured_Playlist(bool forceUpdate = false)
		{
			try
			{
				// Unlike the playlist loader, this early return also starts Initial_Setup without
				// awaiting it. That reload runs against whatever tab is selected at that moment.
				if (SelectedTab.MediaItems.Count != 0 && !forceUpdate)
				{
					Initial_Setup();
					return true;
				}

				BeginInvokeOnMainThread(() => { SelectedTab.MediaItems.Clear(); });
				((ObservableObject)MainViewModel).RaisePropertyChanged("Initial_Update_Featured_Playlist");
				var Items = new List<IxmeRenPlayList>();

				#region Editorial playlists

				// Because of ConfigureAwait(false), the rest of the method may run off the UI
				// thread, so later collection changes still go through BeginInvokeOnMainThread.
				var editorialPlaylistsResponse = await _kKBoxApi.GetFeaturedPlaylistsAsync().ConfigureAwait(false);
				var editorialPlaylists = editorialPlaylistsResponse?.Content;

				if (editorialPlaylists?.Data != null)
				{
					foreach (var pl in editorialPlaylists.Data)
					{
						// Tracks are fetched one playlist at a time: three featured playlists cost
						// one list request plus three track requests. A playlist whose track data
						// is missing is still added, with an empty song list.
						var response = await _kKBoxApi.GetFeaturedPlaylistsTrackAsync(pl.Id).ConfigureAwait(false);
						var tracks = response?.Content;
						var songs = new List<IxmeRenSimpleTrack>();

						if (tracks?.tracks?.Data != null)
						{
							songs = IxmeRenPlayList.GetIxmeRenSimpleTracks(tracks.tracks.Data);
						}

						var item = IxmeRenPlayList.GetIxmeRenPlayList(pl.Title, pl.Id, songs, DataSource.KKBox,
							pl);
						Items.Add(item);
					}
				}
				#endregion

				BeginInvokeOnMainThread(
					() => { SelectedTab.MediaItems = new ObservableCollection<IxmeRenItemBase>(Items); });
				Initial_Setup();
				if (Items.Count == 0)
				{
					NoFeaturedPlaylistsFound();
				}
			}
			catch (Exception e)
			{
				IxmeRenLogin.LogFiles(e);
				UnableToLoadPlaylists(e);
				return false;
			}
			return true;
		}

		#endregion Private Methods

		#region Public Methods

		public override async Task<bool> IsServiceSelectedAsync()
		{
			try
			{
				MainViewModel.NeedLogin = this;
				BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("HomePage"); });

				// No client means login has not finished, so the user is sent to the login page
				// and the method returns false.
				if (_kKBoxApi == null)
				{
					BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("LoginPage"); }
					);
					return false;
				}

				// Not awaited: true comes back once loading has started, and load errors are
				// handled inside the loader.
				Initial_Setup();
			}
			catch (Exception e)
			{
				IxmeRenLogin.LogFiles(e);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Starts the Playlists loader without forcing a refresh.
		/// </summary>
		public Task<bool> Initial_Setup()
		{
			return Initial_Update_Playlist();
		}

		public override async Task Web_NavigatingAsync(object s, object t)
		{
			if (s != null)
			{
				// The sender is cast to KKBoxApi; any other type throws InvalidCastException.
				_kKBoxApi = (KKBoxApi)s;
				BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("HomePage"); });
				RegState = RegistrationState.Logged;
				// A pending send waiting for authentication is released instead of loading
				// playlists. IsSending is cleared so the next login loads normally.
				if (IsSending)
				{
					WaitAuthentication.Set();
					IsSending = false;
				}
				else
				{
					await Initial_Setup().ConfigureAwait(false);
				}
			}
		}

		#endregion Public Methods
	}
}
